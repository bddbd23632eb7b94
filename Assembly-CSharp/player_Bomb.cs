/*
 * Keeps a dropped bomb alive only while gameManger.playerCheck is true and it has not fallen more
 * than Bomblife below the "shootspawn_B" object. When it touches an "enemy_01_01" or "adddead"
 * collider, it plays the explosion sound, moves a pooled blast collider to its position and
 * switches itself off.
 */
using UnityEngine;

public class player_Bomb : MonoBehaviour {
	public float Bomblife;
	public GameObject bombexplosion;
	private Vector3 bombPosition;
	public void Update () {
		GameObject target = GameObject.Find("shootspawn_B");
		bombPosition = transform.position;
		if(gameManger.playerCheck == true){	
			if( this.transform.position.y < target.transform.position.y - Bomblife){
				this.gameObject.SetActiveRecursively( false);
			}
		}
		else if(!gameManger.playerCheck){
			this.gameObject.SetActiveRecursively( false);
		}
	}
	
	public void OnTriggerEnter( Collider col){
		gameManger gameObj = GameObject.Find( "gameManger").GetComponent<gameManger>();
		if( col.CompareTag("enemy_01_01" ) || col.CompareTag( "adddead") ){
			bombexplosion.GetComponent<sound_shoot>().Pangsound_m();
			ColliderSpawn();
			this.gameObject.SetActiveRecursively( false );
		}
	}
	
	/// <summary>
	/// Takes the first inactive entry of the player's bombSpawnCollider pool, moves it here and
	/// activates it; if every entry is already active, no blast collider appears.
	/// </summary>
	public void ColliderSpawn(){
		player player = GameObject.Find( "Player").GetComponent<player>();
		for( int i = 0; i < player.bombSpawn.Length;i++){
			if( !player.bombSpawnCollider[ i].active){
				player.bombSpawnCollider[ i].transform.position = this.transform.position;
				player.bombSpawnCollider[ i].SetActiveRecursively( true);
				
				break;
			}
		}
	}
	
	
}
