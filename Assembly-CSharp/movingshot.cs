using UnityEngine;

public class movingshot : MonoBehaviour 
{
	public float mAngle;
	
	// Update is called once per frame
	void Update ()
	{
		float totalTime = 1.0f; //duration of the lerp 
		float degrees = 80f; //how many degrees we would like to turn
 
		// At 80 degrees per second the angle wraps to 0 after about one second, e.g. 0.016s adds
		// 1.28.
		mAngle = mAngle + degrees / totalTime * Time.deltaTime;
		if(mAngle > degrees)
		{
			mAngle = degrees;
			mAngle = 0;
			transform.Rotate(0f, 0f, mAngle);
		}


		// Absolute rotation each frame overrides any earlier Rotate.
		transform.localRotation = Quaternion.Euler (0f, 0f, mAngle);
	}
}
