/*
 * Moves the object's CharacterController sideways and vertically while any touch is moving,
 * scaling nowPositionX and nowPositionY, set from outside, by speed and frame time.
 */
using UnityEngine;

public class movetest : MonoBehaviour
{
	public float speed;
	public float speedsave;
	public float slowsave;
	
	public float nowPositionX;
	public float nowPositionY;
	private CharacterController character;
	private Transform thisTransform;
	
	// Use this for initialization
	void Start()
	{
		thisTransform = GetComponent(typeof(Transform)) as Transform;
		character = GetComponent(typeof(CharacterController)) as CharacterController;
		speedsave = speed;
		slowsave = speed;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Moving touches for a joystick or similar control
		for (int i = 0;i < Input.touchCount;i++) {
			
			Touch touch = Input.GetTouch(i);
			
			if (touch.phase == TouchPhase.Moved) {
				// Local axes are turned into world space, and each moving touch adds another move,
				// so two moving fingers double the frame's distance.
				var moveDirection = thisTransform.TransformDirection(new Vector3(nowPositionX * speed * Time.deltaTime, 0, 0));
				var moveDirectionUpDown = thisTransform.TransformDirection(new Vector3(0, nowPositionY * speed * Time.deltaTime, 0));
				
				character.Move(moveDirection);
				character.Move(moveDirectionUpDown);
			}
		}
	}
}
