/*
 * Moves a player projectile right at Speed units per second and switches it off once it passes
 * Bomblife-style range laserlife beyond the "shootspawn" object, or whenever
 * gameManger.playerCheck is false. On trigger contact, WeaponType decides the result. Every type
 * except DragonFire and Throw stops on the first enemy. Enemy hits record the projectile position
 * in gameManger.WeaponPosition, and walls stop all types. DragonBomb also plays the explosion
 * sound and activates the player's single big blast collider.
 */
using UnityEngine;

public enum weapon{ Rifle, Throw, DragonBall ,DragonFire ,DragonBomb}

public class player_Weapon : MonoBehaviour {
	public weapon WeaponType;
	public GameObject bombexplosion;
	public float laserlife;
	public float Speed;
	public SmoothMoves.BoneAnimation aniclip;
	public void Update () {
		// Velocity along x only, so at Speed 5 the projectile moves 5 units per second whatever
		// its facing.
		Vector3 weaponVelocity = new Vector3( Speed, 0,0);
		GameObject target = GameObject.Find("shootspawn");
		if( gameManger.playerCheck == true ){	
			if( this.transform.position.x >= target.transform.position.x + laserlife ){
				this.gameObject.SetActiveRecursively( false);
			}
		}
		else if(!gameManger.playerCheck){
			this.gameObject.SetActiveRecursively( false);
		}
		
		// Runs even in a frame where the object was just deactivated above, so the final step is
		// still applied.
		rigidbody.MovePosition( rigidbody.position + weaponVelocity * Time.deltaTime ) ;
	}
	

	public void OnTriggerEnter( Collider col){
		gameManger gameObj = GameObject.Find( "gameManger").GetComponent<gameManger>();
		//Rifle 
		if( this.WeaponType == weapon.Rifle){
			if( col.CompareTag("enemy_01_01") ){
				this.gameObject.SetActiveRecursively( false);
				gameObj.WeaponPosition = this.transform.position;
			}	
		//enemy 
			else if( col.CompareTag( "adddead")){
				this.gameObject.SetActiveRecursively( false);
				gameObj.WeaponPosition = this.transform.position;
			}
			else if( col.CompareTag( "wall")){
				this.gameObject.SetActiveRecursively( false);
			}
		}
		//throw
		if( this.WeaponType == weapon.Throw){
			//enemy 
			if( col.CompareTag("enemy_01_01")){
				gameObj.WeaponPosition = this.transform.position;
			//enemu_2
			}else if( col.CompareTag( "adddead") ){
				gameObj.WeaponPosition = this.transform.position;
			//wall
			}else if( col.CompareTag( "wall") ){
				this.gameObject.SetActiveRecursively( false);
			}
			
		} //dragon
		if( this.WeaponType == weapon.DragonFire){
			//enemy
			if( col.CompareTag("enemy_01_01") ){
				gameObj.WeaponPosition = this.transform.position;
			//enemu_2
			}else if( col.CompareTag( "adddead") ){
				gameObj.WeaponPosition = this.transform.position;
			//wall
			}else if( col.CompareTag( "wall") ){
				this.gameObject.SetActiveRecursively( false);
			}
			
		}
		if( this.WeaponType == weapon.DragonBomb ){
			if( col.CompareTag("enemy_01_01")){
				gameObj.WeaponPosition = this.transform.position;	
				bombexplosion.GetComponent<sound_shoot>().Pangsound_m();
				ColliderSpawn();
				this.gameObject.SetActiveRecursively( false);
			//enemu_2
			}else if( col.CompareTag( "adddead") ){
				gameObj.WeaponPosition = this.transform.position;	
				bombexplosion.GetComponent<sound_shoot>().Pangsound_m();
				ColliderSpawn();
				this.gameObject.SetActiveRecursively( false);
			//wall
			}else if( col.CompareTag( "wall") ){
				this.gameObject.SetActiveRecursively( false);
			}
		}
	
	}
	
	/// <summary>
	/// Uses only slot 0 of bigbombSpawnCollider, so while a big blast is still active, another
	/// DragonBomb hit plays its sound but adds no new blast.
	/// </summary>
	public void ColliderSpawn(){
		player player = GameObject.Find( "Player").GetComponent<player>();
		
		if( !player.bigbombSpawnCollider[0].active ){
			player.bigbombSpawnCollider[ 0].transform.position = this.transform.position;
			player.bigbombSpawnCollider[ 0].SetActiveRecursively( true);
		}
	}
}
