/*
 * Drags a CharacterController with one or two fingers: each Moved touch converts the finger's
 * screen position to world space and moves the character by the finger's world-space travel,
 * scaled by speed. A saved "Movespeed" preference chooses speed at start. While playerDown is set,
 * touch input is ignored and the character slides left. Finger 0 and finger 1 are tracked with
 * separate start, end and delta fields, so the two fingers do not disturb each other's deltas.
 */
using UnityEngine;

public class playermove : MonoBehaviour{
	public float speed;
	public float speedsave;
	public float slowsave;

	private Vector3 startPos;
	private Vector3 startPos1;	
	private Vector3 endPos;
	private Vector3 endPos1;	
	private Vector3 targetPos;
	private Vector3 targetPos1;	
	private Vector3 movementX;
	private Vector3 movementY;
	private Vector3 movementX1;
	private Vector3 movementY1;
	private float targetPosX;
	private float targetPosY;
	private float targetPosX1;
	private float targetPosY1;
	
	public Touch curTouch;
	public Touch curTouch1;
	private CharacterController character;
	private Transform thisTransform;
	
 	public bool playerDown;
	
	public void Start () 
	{
		thisTransform = GetComponent( typeof(Transform) ) as Transform ;
		character = GetComponent( typeof(CharacterController) ) as CharacterController ;
		
	 	// With no saved preference, "Nomal" is written and speed 2 used; a saved "Fast" gives 3.
	 	// Any other stored string keeps the speed set in the inspector.
	 	if ( !PlayerPrefs.HasKey( "Movespeed" ) ){
 			PlayerPrefs.SetString( "Movespeed", "Nomal" ) ;
 			speed = 2;
 		}else if ( PlayerPrefs.HasKey( "Movespeed" ) ){
 			if ( PlayerPrefs.GetString( "Movespeed" ) == "Nomal" ){
 				speed = 2;
 			}else if ( PlayerPrefs.GetString( "Movespeed") == "Fast" ){
 				speed = 3;
 			}
 		}
 		speedsave = speed;
 		slowsave = speed;
	}
	
	public void Update(){
		if(playerDown)
 	    {
 	   		// Moves 2 units per second toward negative x in local space, with no collision checks
 	   		// because Translate bypasses the CharacterController.
 	   		transform.Translate(new Vector3(-2,0,0) * Time.deltaTime);
 	   	}
 	   	
 	   	else if( !playerDown)
 	   	{
			if(  Input.touchCount == 1 ||  Input.touchCount == 2	)
			{
				curTouch = Input.touches[0];
				if(curTouch.phase == TouchPhase.Began&&curTouch.fingerId==0){
					startPos = Camera.main.ScreenToWorldPoint(curTouch.position)  ;
				}
				if(curTouch.phase == TouchPhase.Moved&&curTouch.fingerId==0){
					 // The move uses targetPosX/Y from the previous Moved frame, because they are
					 // overwritten only below. For example, a 0.1-unit drag at speed 2 and
					 // deltaTime 0.02 gives 0.1 × 2 × 0.02 × 40 = 0.16 units.
					 movementX = thisTransform.TransformDirection(new Vector3((targetPosX) * speed *Time.deltaTime*40,0,0));
					 movementY = thisTransform.TransformDirection(new Vector3(0,(targetPosY) * speed *Time.deltaTime* 40,0));
					endPos = Camera.main.ScreenToWorldPoint(curTouch.position);
					targetPos = endPos-startPos;
					// Resetting the start to the current point makes each delta cover one frame,
					// not the distance from the start of the touch.
					startPos = endPos;
					targetPosX = targetPos.x;
					targetPosY = targetPos.y;
					character.Move(movementX) ;
					character.Move(movementY) ;
				}
				if(curTouch.phase == TouchPhase.Ended&&curTouch.fingerId==0){
				}
			}
			if(  Input.touchCount == 2 )
			{	
				curTouch1 = Input.touches[1];
				// Only a touch whose fingerId is 1 drives the second set of fields, even when it
				// appears as the second touch.
				if(curTouch1.phase == TouchPhase.Began&&curTouch1.fingerId==1){
					startPos1 = Camera.main.ScreenToWorldPoint(curTouch1.position)  ;
				}
			
				if(curTouch1.phase == TouchPhase.Moved&&curTouch1.fingerId==1){
					 movementX1 = thisTransform.TransformDirection(new Vector3((targetPosX1) * speed *Time.deltaTime*40,0,0));
					 movementY1 = thisTransform.TransformDirection(new Vector3(0,(targetPosY1) * speed *Time.deltaTime* 40,0));
					endPos1 = Camera.main.ScreenToWorldPoint(curTouch1.position);
					targetPos1= endPos1-startPos1;
					startPos1 = endPos1;
					targetPosX1= targetPos1.x;
					targetPosY1 = targetPos1.y;
					character.Move(movementX1) ;
					character.Move(movementY1) ;
				}
				if(curTouch1.phase == TouchPhase.Ended&&curTouch1.fingerId==1){
				}
			}
			
			// When finger 0 lifts and finger 1 stays down, that remaining touch is at index 0.
			// This block keeps it moving the character through the finger-1 fields.
			if(Input.touchCount == 1){	

				curTouch1 = Input.touches[0];
				if(curTouch1.phase == TouchPhase.Began&&curTouch1.fingerId==1){
					startPos1 = Camera.main.ScreenToWorldPoint(curTouch1.position)  ;	
				}
			
				if(curTouch1.phase == TouchPhase.Moved&&curTouch1.fingerId==1){
					 movementX1 = thisTransform.TransformDirection(new Vector3((targetPosX1) * speed *Time.deltaTime*40,0,0));
					 movementY1 = thisTransform.TransformDirection(new Vector3(0,(targetPosY1) * speed *Time.deltaTime* 40,0));
					endPos1 = Camera.main.ScreenToWorldPoint(curTouch1.position);
					targetPos1= endPos1-startPos1;
					startPos1 = endPos1;
					targetPosX1= targetPos1.x;
					targetPosY1 = targetPos1.y;
					character.Move(movementX1) ;
					character.Move(movementY1) ;
				}
				if(curTouch1.phase == TouchPhase.Ended&&curTouch1.fingerId==1){
				}

			}

 		}
 	}				
}
