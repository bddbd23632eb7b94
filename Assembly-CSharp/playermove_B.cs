/*
 * Moves a CharacterController by the screen-pixel drag of each moving touch, scaled by speed and
 * frame time. On screens taller than 480 pixels, speed is forced to 0.5.
 */
using UnityEngine;

public class playermove_B : MonoBehaviour{
	public float speed;
	public float speedsave;
	public float slowsave;
	public float nowPositionX;
	public float nowPositionY;
	
	private CharacterController character;
	private Transform thisTransform;
	
	public void Start () 
	{
		thisTransform = GetComponent( typeof(Transform) ) as Transform ;
		character = GetComponent( typeof(CharacterController) ) as CharacterController ;
		
		
		
		if ( Screen.height > 480 )	speed = 0.5f;
 		speedsave = speed;
 		slowsave = speed;	
	}
	
	public void Update(){
 			for (int i=0; i < Input.touchCount; i++){  
				if(Input.GetTouch(i).phase==TouchPhase.Moved){
				
				Vector2 delta = Input.GetTouch(i).deltaPosition;
				
				// Uses the delta stored from the previous Moved touch, so each move lags one
				// reading behind. With several fingers moving, the character moves once per
				// finger.
				Vector3	movementX = thisTransform.TransformDirection(new Vector3((nowPositionX) * speed *Time.deltaTime,0,0));
				Vector3	movementY = thisTransform.TransformDirection(new Vector3(0,(nowPositionY) * speed *Time.deltaTime,0));
					
				nowPositionX = delta.x;
				nowPositionY = delta.y;
		
				character.Move(movementX) ;
				character.Move(movementY) ;
					}
				}
 	}
}
