/*
 * Wanders a rigidbody inside the box x 2.5–6.5 and y −4–4. Velocity is set every frame, and a new
 * random direction is picked every switchDirection seconds.
 */
using UnityEngine;

public class randomvel : MonoBehaviour{
	public Vector3 vel;
	public float speed;
	public float switchDirection = 3;
	public float curTime;
	
	public void Start(){
		SetVel();
		
	}
	
	public void SetVel(){
		if( Random.value > 0.5f){
			// Size is speed² times a random fraction, so at speed 2 each axis gets up to 4 units
			// per second. Each test draws a fresh Random.value, so sometimes neither branch runs
			// and that axis keeps its old value.
			vel.x = speed*speed *Random.value;	
		}
		else if( Random.value < 0.5f){
			vel.x = -speed*speed*Random.value;
		
		}
		if( Random.value > 0.5f){
			vel.y = speed*speed *Random.value;	
		}
		else if( Random.value < 0.5f){
			vel.y = -speed*speed*Random.value;
		}
	
		
	}
	
	
	/// <summary>
	/// Changes only the axes that are out of bounds, pointing them back toward the box.
	/// </summary>
	public void SetVelXY(){
		//x
		
		if( transform.position.x < 2.5f){
		vel.x =speed*speed *(Random.value);
		}else if( transform.position.x > 6.5f){
		vel.x = -speed*speed*(Random.value);
		}
		//y
		if( transform.position.y < -4 ){		
		vel.y = speed*speed*(Random.value); 
		}else if( transform.position.y > 4){
		vel.y = -speed*speed*(Random.value);
		}
		
		
		
	}
	
	public void Update () {
		if(curTime < switchDirection){
				curTime += 1 * Time.deltaTime;
			}
		else if(curTime > switchDirection){	
			// 방향 전환.
			SetVel();
			curTime = 0;
		}
		// Each out-of-bounds check also resets the timer, so a random turn cannot override the
		// push back inside within the same interval.
		if( transform.position.x < 2.5f){
			SetVelXY();
			curTime =0 ;
		}
		if(transform.position.x > 6.5f){
			SetVelXY();
			curTime = 0;
		}
		if(transform.position.y > 4){
			SetVelXY();
			curTime = 0;
		}
		if(transform.position.y < -4){
			SetVelXY();
			curTime = 0;
		}
		rigidbody.velocity = vel;
	}		
	
}
