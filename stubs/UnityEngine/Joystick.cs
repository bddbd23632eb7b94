// Stand-in for Unity Standard Assets (Mobile)' Joystick: a touch pad on a screen rectangle that
// the scene gives. It follows a touch that lands on the pad: position is the touch's offset from
// the pad's centre over half the pad's size, each axis kept to -1..1, and zero once it ends.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;
	public Vector2 padCorner, padSize; // the pad's lower-left corner and size, in screen pixels
	int finger = -1;

	void Update()
	{
		foreach (Touch t in Input.touches)
		{
			float x = (t.position.x - padCorner.x) / padSize.x * 2 - 1, y = (t.position.y - padCorner.y) / padSize.y * 2 - 1;
			var kept = new Vector2(Mathf.Clamp(x, -1, 1), Mathf.Clamp(y, -1, 1));
			if (finger < 0 && t.phase == TouchPhase.Began && kept.x == x && kept.y == y) finger = t.fingerId;
			if (t.fingerId != finger) continue;
			if (t.phase == TouchPhase.Ended) Release();
			else position = kept;
		}
	}

	void Release()
	{
		position = Vector2.zero;
		finger = -1;
	}

	public void Disable()
	{
		Release();
		gameObject.active = false;
	}
}
