/*
 * Moves an enemy projectile according to its WeaponType and retires it by deactivating the object.
 * Nomal, circle, darklaser and spear fly straight. pigeon pauses and then steers toward the
 * Player's height. fllow sits on a tagged target. Update starts the respawn coroutine every frame.
 * That coroutine deactivates the object at once when gameManger.BossCheck is false or a
 * time-attack timer has gone below zero, and otherwise after firedel seconds. OnTriggerEnter
 * picks, per type, which tags end the projectile, and records its position on gameManger for
 * player, shield or draco hits.
 */
using UnityEngine;
using System.Collections;

public enum WeaponType{ Nomal, circle, darklaser, spear, pigeon, fllow, knife}

public class enemy_01_01_W : MonoBehaviour {

	public WeaponType weapontype;
	public float firedel;
	public float WeaponSpeed;
	void Update () {
				gameManger gamemanger = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));
		StartCoroutine("respawn");
		// knife gets no velocity here, so it only moves if something else moves it.
		if(weapontype == WeaponType.Nomal || weapontype == WeaponType.circle || weapontype == WeaponType.darklaser || weapontype==WeaponType.spear)
			rigidbody.velocity = transform.TransformDirection(Vector3.forward*WeaponSpeed);
		// The Pigeon coroutine is started again on every frame while BossCheck holds.
		if(weapontype == WeaponType.pigeon&&gameManger.BossCheck == true)
			StartCoroutine("Pigeon");
		if(weapontype == WeaponType.fllow&&gameManger.BossCheck == true)
		{
			GameObject Fllow_target = GameObject.FindGameObjectWithTag("target43");
			transform.position = Fllow_target.transform.position;
			
		}
	}
	
	IEnumerator Pigeon(){
		GameObject playtarget = GameObject.Find("Player");
		
		if(gameManger.playerCheck == true )
		{
			
			// At exactly x 7.5 neither branch runs and the velocity is left unchanged.
			if(transform.position.x > 7.5f)
				rigidbody.velocity=transform.TransformDirection(Vector3.forward * WeaponSpeed);
			else if(transform.position.x < 7.5f)
			{
				rigidbody.velocity = transform.TransformDirection(Vector3.forward*0);
				yield return new WaitForSeconds(1f);
				
				 // The y part is the height gap to the Player. For example, a player at y 2 and a
				 // projectile at y -1 give y 3, with z set to WeaponSpeed.
				 rigidbody.velocity = transform.TransformDirection(new Vector3(0,playtarget.transform.position.y- transform.position.y,WeaponSpeed));
			}
		}
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		gameManger gamemanger = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));
		// The player counts only while playerHit is false.
		if(weapontype == WeaponType.Nomal ||weapontype == WeaponType.knife)
				if(col.CompareTag("Player")&&!gamemanger.playerHit ||
				col.CompareTag("dragon_breath_skill")||
				col.CompareTag("dragon_ice_bolt")||
				col.CompareTag("ExplosionCollider")||
				col.CompareTag("draco")||
				col.CompareTag("sheild")||
				col.CompareTag("wall"))
						this.gameObject.SetActiveRecursively(false);
	
		// The same tags as Nomal and knife without wall, so spears pass walls.
		if(weapontype == WeaponType.spear)
				if(col.CompareTag("Player")&&!gamemanger.playerHit ||
				col.CompareTag("dragon_breath_skill")||
				col.CompareTag("dragon_ice_bolt")||
				col.CompareTag("ExplosionCollider")||
				col.CompareTag("draco")||
				col.CompareTag("sheild"))
						this.gameObject.SetActiveRecursively(false);
	
		// pigeon ignores the skill, explosion and wall tags.
		if(weapontype == WeaponType.pigeon)
			if(col.CompareTag("Player")&&!gamemanger.playerHit ||
				col.CompareTag("draco")||
				col.CompareTag("sheild"))
						this.gameObject.SetActiveRecursively(false);
	
		if(weapontype == WeaponType.circle && col.CompareTag("wall"))
			this.gameObject.SetActiveRecursively(false);
	
	
		// This runs for every type, whether or not the checks above deactivated the object.
		if(col.CompareTag("Player")&&!gamemanger.playerHit ||
			col.CompareTag("sheild")||
			col.CompareTag("draco")){
			gamemanger.WeaponPosition =(Vector2)transform.position;
		}
	}
	
	IEnumerator respawn(){
		 gameManger gamemanger = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));
		if(!gameManger.BossCheck || (mapmove.timeattack == true && gamemanger.Timer_mm <0))
			this.gameObject.SetActiveRecursively(false);
		// firedel is the lifetime in seconds before the final deactivation.
		yield return new WaitForSeconds(firedel);
	
		this.gameObject.SetActiveRecursively(false);
		
	}
	
}
