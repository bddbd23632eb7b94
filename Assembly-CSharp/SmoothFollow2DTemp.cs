/*
 * Once the game manager's timer exceeds the boss spawn time by three seconds, this object eases
 * toward the object tagged "smoothTarget" each frame, or, if the boss flag is false, deactivates
 * itself and reports its position to the game manager.
 */
using UnityEngine;

[System.Serializable]

public class SmoothFollow2DTemp : MonoBehaviour 
{

	public float _smoothTime = 0.3f;
	private Transform thisTransform;
	/// <summary>
	/// Carries each axis's current speed between frames so SmoothDamp can continue smoothly.
	/// </summary>
	private Vector2 velocity;

	private Vector3 enemyPosition;
	
	public void Start() 
	{
        thisTransform = transform;
    }

	public void Update ()
	
    {

		GameObject target = GameObject.FindWithTag ("smoothTarget");

		gameManger gm = (gameManger)GameObject.Find ("gameManger").GetComponent (typeof(gameManger));
		// Captured before moving, so "FxdeadSpawn" receives this frame's starting position.
		enemyPosition = transform.position;

		if (gm.myTimer > mapmove.BossSpawnTime+3)
			{
				if (gameManger.BossCheck == true) {	
					float posX = Mathf.SmoothDamp (thisTransform.position.x, target.transform.position.x, ref velocity.x, _smoothTime);


					Vector3 movedOnX = thisTransform.position;

					movedOnX.x = posX;

					thisTransform.position = movedOnX;
					float posY = Mathf.SmoothDamp (thisTransform.position.y, target.transform.position.y, ref velocity.y, _smoothTime);
					Vector3 movedOnY = thisTransform.position;
					movedOnY.y = posY;
					thisTransform.position = movedOnY;
				}
				else if(gameManger.BossCheck==false){
					gameObject.SetActiveRecursively (false);
					gm.SendMessage ("FxdeadSpawn", enemyPosition);
				}
			}


    }
}
