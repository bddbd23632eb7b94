/*
 * Records its position each frame. When it touches the player (while playerHit is false), a shield
 * or draco, it asks gameManger to run EnemySpawn_WBC at that last position and then deactivates
 * itself.
 */
using UnityEngine;

public class enemy_bomb : MonoBehaviour {

	
	// Update is called once per frame
	Vector3 bombPosition;
	void Update () {
	bombPosition = transform.position;	
	}
	
	void OnTriggerEnter(Collider col)
	{
		gameManger gamemanger = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));
		if(col.CompareTag("Player")&&!gamemanger.playerHit ||
			col.CompareTag("sheild")||
			col.CompareTag("draco"))
						{
				gamemanger.SendMessage("EnemySpawn_WBC",bombPosition);
				this.gameObject.SetActiveRecursively(false);
			}
	}
}
