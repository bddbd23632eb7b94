// Stand-in for Unity Standard Assets (Mobile)' Joystick: a touch pad whose normalised
// position the host sets, and which can be disabled.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;

	public void Disable()
	{
		position = Vector2.zero;
		gameObject.active = false;
	}
}
