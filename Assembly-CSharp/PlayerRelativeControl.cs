using UnityEngine;

public class PlayerRelativeControl : MonoBehaviour
{
	// Public references.
	
	public Joystick moveJoystick;
	public float XSpeed=2;
	public float YSpeed=2; 
	
	//  Private Variables
	
	private Transform thisTransform;
	private CharacterController character;
	private Vector3 velocity;
	
	void Start()
	{
		//Cache component lookups at startup instead of doing this every frame
		
		thisTransform = (Transform)GetComponent(typeof(Transform));
		character = (CharacterController)GetComponent(typeof(CharacterController));
	}
	
	void OnEndGame()
	{
		// Disable joystick when the game ends.
		
		moveJoystick.Disable();
		
		enabled = false;
	}
	
	void Update()
	{
		
		// Calculate the movement direction based upon the joystick input, relative to this transform.
		
		Vector3 RelVelocity = thisTransform.TransformDirection(new Vector3(moveJoystick.position.x, moveJoystick.position.y, 0));
		
		// Zeroing z keeps movement in the XY plane after rotating by the transform.
		RelVelocity.z = 0;
		
		// Normalize the direction.
		
		RelVelocity.Normalize();
		
		// Multiple the normalized direction by the speed.
		
		RelVelocity.x *= XSpeed;
		
		// Each speed scales its own axis, e.g. 2 units per second on each.
		RelVelocity.y *= YSpeed;		
		
		// Add the current velocity and apply deltaTime.
		
		RelVelocity += velocity;
		
		// deltaTime turns the per-second velocity into this frame's step, independent of frame
		// rate.
		RelVelocity *= Time.deltaTime;
		
		// Move the controller.
		
		character.Move(RelVelocity);
		
		
	}
	
}
