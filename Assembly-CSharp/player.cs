/*
 * Drives the player character: Start reads the equipped weapon, dragon and draco from PlayerPrefs,
 * copies their stats into the scene's gameManger, and fills object pools for shots, bombs and
 * hit-debuff effects. Update then fires on a cooldown by showing the first idle pooled shot, runs
 * the power-up, shield, poison and dark timers, and watches the life gauge for the low-life
 * warning and for death. Trigger callbacks apply pickups and hits, which move the life gauge, the
 * skill gauge and their trailing copies that GageControl animates each frame. Timed states end
 * through Invoke or through coroutines started and stopped by name, so those strings must match
 * the method names.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class player : MonoBehaviour
{
	public bool PowerUP;
	/// <summary>
	/// Static, so every instance and other classes share one power-up state; while true the shoot
	/// animations run at speed 2, and PowerOff or death clears it.
	/// </summary>
	[NonSerialized]
	public static bool PowerUPfx;
	/// <summary>
	/// Static shield flag: while true OnTriggerEnter and OnTriggerStay skip all damage. ShieldOn
	/// sets it; ShieldOff and death clear it.
	/// </summary>
	[NonSerialized]
	public static bool Shieldon;
	/// <summary>
	/// Seconds of shield left; Update counts it down only while Shieldon is true.
	/// </summary>
	public float shieldgage;
	/// <summary>
	/// Names compared against the saved equipweapon value; the matching index becomes WeaponNumber
	/// and the prefab name in WeaponSpawn.
	/// </summary>
	public string[] PlayerWeapon;
	/// <summary>
	/// Pool of shot objects built by WeaponSpawn; Start replaces it with 12 slots for rifle or 5
	/// for throw.
	/// </summary>
	public GameObject[] weaponSpawn;
	public GameObject[] bombSpawn;
	public GameObject[] bombSpawnCollider;
	public GameObject[] bigbombSpawnCollider;
	/// <summary>
	/// Objects whose name is compared with the saved equipdraco value; only the match is activated.
	/// </summary>
	public GameObject[] draco;
	public GameObject powupFx;
	public GameObject Shield;
	public GameObject manafull;
	public GameObject[] WeaponSound;
	public GameObject[] ItemSound;
	public GameObject Bomb;
	public GameObject BombCollider;
	public GameObject bigBombCollider;
	public bool _playerCheck;
	/// <summary>
	/// Anchor points: 0 is where shots are spawned and parked, 1 the bomb muzzle, 2 an object shown
	/// on each rifle shot, 3 where dragon_fire 0 and 3 wait while inactive.
	/// </summary>
	public GameObject[] shootspawn;
	/// <summary>
	/// Skill effects by dragon: 0 and 3 follow shootspawn[3] while idle, 1 and 2 are hidden again
	/// by Dragonbreath and Icebreath.
	/// </summary>
	public GameObject[] dragon_fire;
	public bool dragon_fire_Check;
	/// <summary>
	/// Skill gauge from 0 to 1; DragonFire acts only when it equals 1. The _W bar is a trailing
	/// copy that GageControl moves toward it.
	/// </summary>
	public UIProgressBar dragon_fire_gage;
	public UIProgressBar dragon_fire_gage_W;
	/// <summary>
	/// Life as a fraction of Health: each hit subtracts enemyDamage / Health. player_life_gage_Y is
	/// set 0.05 above it after a hit and sinks back in GageControl.
	/// </summary>
	public UIProgressBar player_life_gage;
	public UIProgressBar player_life_gage_Y;
	public GameObject playerWarning;
	private bool playWarningFlag = true;
	public GameObject uiBomb;
	public GameObject uiDragonFire;
	/// <summary>
	/// Seconds between shots; a powerup pickup sets these to 0.1 and 0.3 and PowerOff restores 0.2
	/// and 0.6.
	/// </summary>
	public float Riflefirelate = 0.2f;
	public float Throwfirelate = 0.6f;
	public float firebomblate = 0.6f;
	public SpriteText bombCountT;
	/// <summary>
	/// Mirror of the saved BombCount, reread every frame in Update.
	/// </summary>
	public int bombCount;
	/// <summary>
	/// Not set in this class: enemyFire scales the delayed fire hit, enemyfrost is the fraction of
	/// speed removed by a frost or slow hit, and the two times are how long poison and dark last.
	/// </summary>
	public float enemyFire;
	public float enemyfrost;
	public float enemyinfecTime;
	public float enemyDarkTime;
	/// <summary>
	/// Loaded from _DragonData[0] in Start and divides every damage value: a Health of 200 turns an
	/// enemyDamage of 20 into a 0.1 drop of the life gauge.
	/// </summary>
	public float Health;
	public float dragondefence;
	/// <summary>
	/// Regeneration rates from _ItemAttri[2] and [3]; GageControl adds rate × 0.001 per second.
	/// </summary>
	public float liferecovery;
	public float Manarecovery;
	public float defencescore;
	/// <summary>
	/// Time.time after which the next shot or bomb may fire.
	/// </summary>
	private float nextfire;
	private float nextfirebomb;
	private int WeaponCount;
	private Vector3 playerPosition;
	/// <summary>
	/// rifle or throw, from the weapontype key; rifle when the key is absent.
	/// </summary>
	private string WeaponType;
	/// <summary>
	/// Coin total read at Start; CoinGet saves it plus the coins of this run.
	/// </summary>
	private int totalcoin;
	private int coinStar;
	public int WeaponNumber;
	/// <summary>
	/// Weapon stats parsed from the saved string: 0 damage, 1 attribute damage, 2 life recovery, 3
	/// mana recovery, 4 grade, 5 attribute, 6 level.
	/// </summary>
	public UnityScript.Lang.Array _ItemAttri = new UnityScript.Lang.Array();
	/// <summary>
	/// Dragon stats: 0 health, 1 defence, 2 damage, 4 level.
	/// </summary>
	public UnityScript.Lang.Array _DragonData = new UnityScript.Lang.Array();
	public SmoothMoves.BoneAnimation aniclipFx;
	/// <summary>
	/// One animator per dragon index; playerNumber picks which one every animation call uses.
	/// </summary>
	public SmoothMoves.BoneAnimation aniclipPlayer;
	public SmoothMoves.BoneAnimation aniclipPlayer01;
	public SmoothMoves.BoneAnimation aniclipPlayer02;
	public SmoothMoves.BoneAnimation aniclipPlayer03;
	public SmoothMoves.BoneAnimation aniclipPlayer04;
	public int playerNumber;
	public GameObject[] mm;
	public bool aniControl;
	private Knight _knigth;
	/// <summary>
	/// Set to 1 by AttriAttack; while 1, Infection drains life every frame.
	/// </summary>
	public int _infection;
	public int _infectionDark;
	private int WeaponAttribute;
	private gameManger functionCall;
	/// <summary>
	/// Hit-effect pool indexed by attribute: 0 poison, 1 frost, 2 fire, 3 dark, 4 slow.
	/// </summary>
	public GameObject[] PDebuff;
	/// <summary>
	/// Needs a Knight component on the same object. Running before Start, it sets PlyerHitOff true,
	/// so PlayerHitOnOff clears playerHit from the first frame and OnTriggerEnter can apply damage.
	/// </summary>
	public virtual void  Awake (){
		_knigth = (Knight)GetComponent("Knight");
		_knigth.KnighON = true;
		_knigth.PlyerHitOff = true;
	}
	
	public virtual void  Start (){
		// Needs a scene object named gameManger carrying a gameManger component; most later steps
		// write stats into it.
		functionCall = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));
		totalcoin = PlayerPrefs.GetInt("bdcoins");
		if (PlayerPrefs.HasKey("weapontype")) {
			WeaponType = PlayerPrefs.GetString("weapontype");
		}
		// Only rifle and throw resize the pool; any other saved value keeps the inspector array.
		if (!PlayerPrefs.HasKey("weapontype")) {
			weaponSpawn = new GameObject[12];
			WeaponType = "rifle";
		} else if (PlayerPrefs.GetString("weapontype") == "throw") {
			weaponSpawn = new GameObject[5];
		} else if (PlayerPrefs.GetString("weapontype") == "rifle") {
			weaponSpawn = new GameObject[12];
		}
		// The bomb arrays must exist before BombSpawn fills them and before WeaponSpawnPosition
		// reads them.
		bombSpawn = new GameObject[5];
		bombSpawnCollider = new GameObject[5];
		bigbombSpawnCollider = new GameObject[1];
		BombSpawn();
		player_life_gage.Value = 1.0f;
		player_life_gage_Y.Value = 1.0f;
		// Both loads must run before the stats below are read; Start indexes _ItemAttri up to 6
		// and _DragonData up to 4, so the saved strings need at least seven and five fields.
		_ItemALoad();
		_DragonLoad();
		liferecovery = ((int) _ItemAttri[2]);
		Manarecovery = ((int) _ItemAttri[3]);
		if (PlayerPrefs.HasKey("equipdraco"))
		{
			for (int i = 0; i < draco.Length ; i++) {
				if (draco[i].name == PlayerPrefs.GetString("equipdraco")) // 저장된 드레곤 이름 
				{
					draco[i].SetActiveRecursively(true);
				}
			}
		}
		if (PlayerPrefs.HasKey("equipweapon")) { // 무기의 넘버식별
			// Only a matching name copies weapon stats into gameManger; with no match those fields
			// keep their previous values.
			for (int i = 0; i < PlayerWeapon.Length ; i++) 
			{ 
				if(PlayerWeapon[i] == PlayerPrefs.GetString("equipweapon"))
				{
					WeaponNumber = i;
					_knigth.weaponNumber = WeaponNumber;
					functionCall.WeaponDamage = ((int) _ItemAttri[0]);
					functionCall.WeaponAttribute = ((int) _ItemAttri[5]);
					functionCall.WeaponAttriDamage = ((int) _ItemAttri[1]);
					functionCall.WeaponLevel = ((int) _ItemAttri[6]);
					functionCall.WeaponGrade = ((int) _ItemAttri[4]);
				}
			}
		}	
		if (PlayerPrefs.HasKey("equipdragon"))
		{
			// The matching index becomes playerNumber, shared with Knight and used to pick the
			// animator and the skill in DragonFire.
			for (int i = 0; i < mm.Length ; i++) {
				if (mm[i].name == PlayerPrefs.GetString("equipdragon")) {
					playerNumber = i;
					_knigth.PlayerNumber = playerNumber;
					mm[i].SetActiveRecursively(true);
					Health = ((int) _DragonData[0]);
					dragondefence = ((int) _DragonData[1]);
					functionCall.DragonDamage = ((int) _DragonData[2]);
					functionCall.DragonLevel = ((int) _DragonData[4]);
				}
			}
		}
		// Derived after the weapon loop: a WeaponDamage of 40 gives a DracoDamage of 10.
		functionCall.DracoDamage =functionCall.WeaponDamage*0.25f;
		// Must be set before WeaponSpawn, which picks the prefab variant by it.
		WeaponAttribute = ((int) _ItemAttri[5]);
		WeaponSpawn();
		// Started after both pools are built so every slot already holds an object.
		StartCoroutine(WeaponSpawnPosition());
		// Runs after dragondefence is loaded; each call lowers gameManger.enemyDamage again.
		DragonDefence();
		PdebuffSetting();
		// Resets power-up effects and animation speeds for the chosen playerNumber, so it must
		// follow the dragon loop.
		PowerOff();
	}
	
	/// <summary>
	/// Slots 0 to 3 load the prefabs named by their index and slot 4 the one named 5; each instance
	/// starts hidden and AttriAttack shows it while its effect lasts.
	/// </summary>
	public virtual void  PdebuffSetting (){
		PDebuff = new GameObject[5];
		for (int i = 0; i < PDebuff.Length-1 ; i++) {
			PDebuff[i] = (GameObject)GameObject.Instantiate(Resources.Load("prefabs/effect/hit_debuff/" + i));
			PDebuff[i].SetActiveRecursively(false);
		}
		PDebuff[4] = (GameObject)GameObject.Instantiate(Resources.Load("prefabs/effect/hit_debuff/5"));
		PDebuff[4].SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Hides every debuff effect at death; all five slots must have been filled by PdebuffSetting.
	/// </summary>
	public virtual void  PDbuffdead (){
		for (int i = 0; i < PDebuff.Length ; i++) {
			PDebuff[i].SetActiveRecursively(false);
			
		}
	}
	
	/// <summary>
	/// Cuts the shared enemy damage by dragondefence tenths of a percent: a defence of 50 gives 5%,
	/// so an enemyDamage of 40 becomes 38.
	/// </summary>
	public virtual void  DragonDefence (){
		float dragondefencep = dragondefence * 0.1f;
		float decreasing;
 
		decreasing = functionCall.enemyDamage * dragondefencep * 0.01f;
		functionCall.enemyDamage = functionCall.enemyDamage - decreasing;
	}
	
	/// <summary>
	/// Two-step lookup: the equipweapon value names a second key whose value is a comma-separated
	/// list. Each field goes through Int32.Parse, which throws on any field that is not an integer.
	/// </summary>
	public virtual void  _ItemALoad (){
		string WeaponKey = PlayerPrefs.GetString("equipweapon");
		string[] WeaponLoad =  (PlayerPrefs.GetString(WeaponKey)).Split(',');
		_ItemAttri = new UnityScript.Lang.Array(WeaponLoad.Length);
		int i = 0;
		foreach(string num in WeaponLoad) {
			_ItemAttri[i] = System.Int32.Parse(num);
			i++;
		}
		
	}
	
	/// <summary>
	/// Same two-step lookup as _ItemALoad, keyed by equipdragon.
	/// </summary>
	public virtual void  _DragonLoad (){
		string DragonKey = PlayerPrefs.GetString("equipdragon");
		string[] DragonLoad =  (PlayerPrefs.GetString(DragonKey)).Split(',');
		_DragonData = new UnityScript.Lang.Array(DragonLoad.Length);
		int i = 0;
		foreach(string num in DragonLoad) {
			_DragonData[i] = System.Int32.Parse(num);
			i++;
		}
		
	}
	
	public virtual void  Update (){
		// Cached for the death effect sent to gameManger below.
		playerPosition = transform.position;
		// Reread each frame so a star pickup adds to the latest saved value.
		coinStar = PlayerPrefs.GetInt("coinstar");
		PlayerHitOnOff();
		// touchCount is never negative, so firing is gated only by the cooldown and aniControl,
		// which DragonFire clears for the one second of the skill animation.
		if (Input.touchCount >= 0)
		{
			if (Time.time > nextfire && aniControl == true)
			{
					
				if (WeaponType == "rifle")
				{
						
					// With the default 0.2 this gives five shots per second, ten after a powerup.
					nextfire = Time.time + Riflefirelate;
					if (playerNumber == 0) aniclipPlayer.CrossFade("shoot");
					else if (playerNumber == 1) aniclipPlayer01.CrossFade("shoot");
					else if (playerNumber == 2) aniclipPlayer02.CrossFade("shoot");
					else if (playerNumber == 3) aniclipPlayer03.CrossFade("shoot");
					else if (playerNumber == 4) aniclipPlayer04.CrossFade("shoot");
					shootspawn[2].SetActiveRecursively(true);
					
					// Speed 2 lets the animation keep up with the halved cooldown; PowerOff sets
					// it back to 1.
					if (PowerUPfx == true)
					{
						if (playerNumber == 0) aniclipPlayer["shoot"].speed = 2.0f;
						else if (playerNumber == 1) aniclipPlayer01["shoot"].speed = 2.0f;
						else if (playerNumber == 2) aniclipPlayer02["shoot"].speed = 2.0f;
						else if (playerNumber == 3) aniclipPlayer03["shoot"].speed = 2.0f;
						else if (playerNumber == 4) aniclipPlayer04["shoot"].speed = 2.0f;
					}
					
				}
				else if (WeaponType == "throw")
				{
					nextfire = Time.time + Throwfirelate;
					if (playerNumber == 0) aniclipPlayer.CrossFade("shoot_throw");
					else if (playerNumber == 1) aniclipPlayer01.CrossFade("shoot_throw");
					else if (playerNumber == 2) aniclipPlayer02.CrossFade("shoot_throw");
					else if (playerNumber == 3) aniclipPlayer03.CrossFade("shoot_throw");
					else if (playerNumber == 4) aniclipPlayer04.CrossFade("shoot_throw");
	
					if (PowerUPfx == true)
					{
						if (playerNumber == 0) aniclipPlayer["shoot_throw"].speed = 2.0f;
						else if (playerNumber == 1) aniclipPlayer01["shoot_throw"].speed = 2.0f;
						else if (playerNumber == 2) aniclipPlayer02["shoot_throw"].speed = 2.0f;
						else if (playerNumber == 3) aniclipPlayer03["shoot_throw"].speed = 2.0f;
						else if (playerNumber == 4) aniclipPlayer04["shoot_throw"].speed = 2.0f;
					}
				}
					
				Fire();
			
			}		
		}
		// Requested by name every frame; this drives regeneration and the trailing bars.
		StartCoroutine("GageControl");
		
		
					
		// PowerUP is a one-shot request from the powerup pickup: it is consumed here, the effect
		// is shown and PowerOff is scheduled 10 seconds later. Each pickup schedules its own
		// PowerOff, so a second pickup inside the window does not extend it.
		if (PowerUP == true)
		{
			powupFx.SetActiveRecursively(true);
			PowerUP = false;
			Invoke("PowerOff", 10.0f);
			PowerUPfx = true;
		}
		// The flag is re-armed only when life rises above 0.2. Each drop below 0.2 therefore shows
		// the warning once, because starting it clears the flag.
		if (player_life_gage.Value <= 0.2f)
			{
				
				
			} else { playWarningFlag = true;}
		if (player_life_gage.Value < 0.2f && playWarningFlag == true)
		{
			playerWarning.SetActiveRecursively(true);
			StartCoroutine("PlayerWarningDel");
			playWarningFlag = false;
			
		}
		// Death threshold. The equipped draco moves to the delitem key and is unequipped, effects
		// and timers are cleared, and the static flags are reset so they do not carry over to a
		// later player. Deactivating the object also ends its coroutines.
		if (player_life_gage.Value < 0.001f)
		{
			if (PlayerPrefs.HasKey("equipdraco"))
			{
				PlayerPrefs.SetString("delitem", PlayerPrefs.GetString("equipdraco"));
				PlayerPrefs.DeleteKey("equipdraco"); 
			}
			playWarningFlag = false;
			playerWarning.SetActiveRecursively(false);
			PDbuffdead();
			StopCoroutine("InfectionDel");
			// Must run before deactivation; it reaches the counter through the scene object.
			CoinGet();
			functionCall.SendMessage("FxdeadSpawn", playerPosition);
			gameObject.SetActiveRecursively(false);
			gameManger.playerCheck = false;
			PowerUPfx = false;
			Shieldon = false;
		}
	
		// A full gauge swaps uiBomb for uiDragonFire; idle swaps them back.
		if (dragon_fire_gage.Value == 1.0f)
		{
			manafull.SetActiveRecursively(true);
			uiBomb.SetActiveRecursively(false);
			uiDragonFire.SetActiveRecursively(true);
		}
		 // Idle effects are parked at shootspawn[3] so they start from there when DragonFire
		 // activates them.
		 if (dragon_fire[0].active == false)
		{
			dragon_fire[0].transform.position = shootspawn[3].transform.position;
		}
		if (dragon_fire[3].active == false)
		{
			dragon_fire[3].transform.position = shootspawn[3].transform.position;
		}
		// The bomb count lives in PlayerPrefs; FireBomb and the addbomb pickup write it and the
		// label catches up here on the next frame.
		bombCount = PlayerPrefs.GetInt("BombCount");
		bombCountT.Text = "" + bombCount;
		// Life as a percentage: a gauge of 0.35 gives 35.
		defencescore = player_life_gage.Value * 100;
		
		if (Shieldon) shieldgage -= Time.deltaTime;
		if (shieldgage <= 0 && gameManger.playerCheck == true)
		{
			StartCoroutine("ShieldOff");
			
		}
		Infection();
		// A new Dragonbreath starts every frame while the breath is active; the first one hides it
		// about five seconds after activation.
		if (dragon_fire[1].active == true) {	
		StartCoroutine("Dragonbreath");
		}
		
		if (dragon_fire[2].active == true) {
			StartCoroutine("Icebreath");	
		}
		
		// Debuff effects follow the player every frame.
		for (int i = 0; i < PDebuff.Length ; i++) {
			PDebuff[i].transform.position = transform.position;
		}
	}
	
	/// <summary>
	/// Plays the warning sound and hides the warning after five seconds; the flag stays false until
	/// life rises above 0.2 again.
	/// </summary>
	public virtual IEnumerator  PlayerWarningDel (){
		((sound_shoot)ItemSound[11].GetComponent(typeof(sound_shoot))).Pangsound_W();
		yield return  new WaitForSeconds (5.0f);
		playWarningFlag = false;
		playerWarning.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Ends the breath skill five seconds after it started; DragonFire stops every pending one by
	/// name before a new breath.
	/// </summary>
	public virtual IEnumerator  Dragonbreath (){
		
		yield return  new WaitForSeconds (5.0f);
		dragon_fire[1].SetActiveRecursively(false);
		
		yield break;
	}
	
	/// <summary>
	/// Clears the static black dragon flag five seconds after DragonFire set it.
	/// </summary>
	public virtual IEnumerator  BlackDragonSkill (){
		
		yield return  new WaitForSeconds (5.0f);
		gameManger.BlackdragonSkill = false;
		
		yield break;
	}
	
	public virtual IEnumerator  Icebreath (){
		
		yield return  new WaitForSeconds (5.0f);
		dragon_fire[2].SetActiveRecursively(false);
		
		yield break;
	}
	
	/// <summary>
	/// The run's coins are saved only when gameManger.BossCheck is true; the saved value is the
	/// Start total plus counter.coin.
	/// </summary>
	public virtual void  CoinGet (){
		counter counter = (counter)GameObject.Find("gameManger").GetComponent(typeof(counter));
		if (gameManger.BossCheck == true) PlayerPrefs.SetInt ("bdcoins", totalcoin + counter.coin );
	}
	
	/// <summary>
	/// Poison and dark each drain 0.1 × enemyDamage / Health of the gauge per second: enemyDamage
	/// 20 and Health 200 lose 0.01 a second. A timer starts every frame, and the earliest one
	/// clears the flag enemyinfecTime or enemyDarkTime after the hit.
	/// </summary>
	public virtual void  Infection (){
		if (_infection == 1)
		{
			player_life_gage.Value -= 0.05f * (functionCall.enemyDamage / Health) * Time.deltaTime *2.0f;
			player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
			StartCoroutine("InfectionDel");
		}
		
		if (_infectionDark == 1)
		{
			player_life_gage.Value -= 0.05f * (functionCall.enemyDamage / Health) * Time.deltaTime *2.0f;
			player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
			StartCoroutine("InfectionDarkDel");
		}
	}
	
	/// <summary>
	/// Undoes the slow from AttriAttack: speed and slowsave return to speedsave.
	/// </summary>
	public virtual void  FlySlow (){
		playermove playermove = (playermove)GameObject.Find("PlayerMove").GetComponent(typeof(playermove));
		playermove.speed = playermove.speedsave;
		playermove.slowsave = playermove.speedsave;
	}
	
	public virtual IEnumerator  InfectionDel (){
	
			yield return new WaitForSeconds(enemyinfecTime);
			_infection = 0;
		
		yield break;
	}
	
	public virtual IEnumerator  InfectionDarkDel (){
	
			yield return new WaitForSeconds(enemyDarkTime);
			_infectionDark = 0;
		
		yield break;
	}
	
	/// <summary>
	/// Shows the fire effect for one second, restarting its timer on repeat hits; half a second
	/// later it removes enemyFire × enemyDamage / health more life, so 0.5, 20 and 200 remove 0.05.
	/// </summary>
	public virtual IEnumerator  fireAttribute ( int _health  ){
		
			StopCoroutine("PfireDel");
			PDebuff[2].SetActiveRecursively(true);
			StartCoroutine("PfireDel");
			yield return new WaitForSeconds(0.5f);
			player_life_gage.Value -= enemyFire * functionCall.enemyDamage/_health;
			player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
		
		yield break;
	}
	
	/// <summary>
	/// Delayed extra hit of 0.05 × enemyDamage / health: 20 and 200 remove 0.005.
	/// </summary>
	public virtual IEnumerator  frostAttribute ( int __health  ){
		
			yield return new WaitForSeconds(0.5f);
			player_life_gage.Value -= 0.05f * (functionCall.enemyDamage / __health);
			player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
		
		yield break;
	}
	
	/// <summary>
	/// Applies the lasting part of an attribute hit; OnTriggerEnter has already taken the direct
	/// damage. Each branch stops its effect timer by name before starting it again, so the effect
	/// lasts from the latest hit.
	/// </summary>
	public virtual void  AttriAttack ( string AttriType , int health  ){
		playermove playermove = (playermove)GameObject.Find("PlayerMove").GetComponent(typeof(playermove));
		if (AttriType == "enemylaserInfection")
		{
			StopCoroutine("PposionDel");
			PDebuff[0].SetActiveRecursively(true);
			StartCoroutine("PposionDel");
			// Stopping pending timers keeps an older one from clearing the new infection early.
			StopCoroutine("InfectionDel");
			_infection = 1;
		}
		else if (AttriType == "enemylaserfrost")
		{
			StopCoroutine("PiceDel");
			PDebuff[1].SetActiveRecursively(true);
			StartCoroutine("PiceDel");
			StartCoroutine(frostAttribute(health));
			// The slow applies only at full speed, so hits do not stack: speed 10 and enemyfrost
			// 0.3 give 7 for two seconds until FlySlow.
			if (playermove.speed == playermove.speedsave)
			{
				playermove.speed = playermove.speed - (playermove.speed * enemyfrost);
				playermove.slowsave = playermove.speed;
				Invoke("FlySlow", 2f);
			}
		}
		else if (AttriType == "enemyslow")
		{
			StopCoroutine("PslowDel");
			PDebuff[4].SetActiveRecursively(true);
			StartCoroutine("PslowDel");
			StartCoroutine(frostAttribute(health));
			if (playermove.speed == playermove.speedsave)
			{
				playermove.speed = playermove.speed - (playermove.speed * enemyfrost);
				playermove.slowsave = playermove.speed;
				Invoke("FlySlow", 2f);
			}
		}
		else if (AttriType == "enemylaserfire")
		{
			StartCoroutine(fireAttribute(health));
				
		}
		else if (AttriType == "enemylaserdark")
		{
			StopCoroutine("PdarkDel");
			PDebuff[3].SetActiveRecursively(true);
			StartCoroutine("PdarkDel");
			StopCoroutine("InfectionDarkDel");
			_infectionDark = 1;
		}
	}
	
	/// <summary>
	/// Effect timers: each hides its PDebuff slot after that effect's duration.
	/// </summary>
	public virtual IEnumerator  PfireDel (){
		yield return new WaitForSeconds(1f);
		PDebuff[2].SetActiveRecursively(false);
	}

	public virtual IEnumerator  PposionDel (){
		yield return new WaitForSeconds(enemyinfecTime);
		PDebuff[0].SetActiveRecursively(false);
	}
	
	public virtual IEnumerator  PdarkDel (){
		yield return new WaitForSeconds(enemyDarkTime);
		PDebuff[3].SetActiveRecursively(false);
	}

	public virtual IEnumerator  PiceDel (){
		yield return new WaitForSeconds(2f);
		PDebuff[1].SetActiveRecursively(false);
	}
	
	public virtual IEnumerator  PslowDel (){
		yield return new WaitForSeconds(2f);
		PDebuff[4].SetActiveRecursively(false);
	}

	
	/// <summary>
	/// Acts only on a full gauge. Clearing dragon_fire_Check makes GageControl drain the gauge and
	/// blank the white bar, and clearing aniControl blocks normal firing; idle, one second later,
	/// empties the gauge and restores both.
	/// </summary>
	public virtual void  DragonFire (){
			if (dragon_fire_gage.Value == 1.0f)
			{
			
				dragon_fire_Check = false;
				aniControl = false;
				if (WeaponType == "rifle")
				{
					if (playerNumber == 0) aniclipPlayer.CrossFade("skill");
					else if (playerNumber == 1) aniclipPlayer01.CrossFade("skill");
					else if (playerNumber == 2) aniclipPlayer02.CrossFade("skill");
					else if (playerNumber == 3) aniclipPlayer03.CrossFade("skill");
					else if (playerNumber == 4) aniclipPlayer04.CrossFade("skill");
				}
				else if (WeaponType == "throw")
				{
					if (playerNumber == 0) aniclipPlayer.CrossFade("skill_throw");
					else if (playerNumber == 1) aniclipPlayer01.CrossFade("skill_throw");
					else if (playerNumber == 2) aniclipPlayer02.CrossFade("skill_throw");
					else if (playerNumber == 3) aniclipPlayer03.CrossFade("skill_throw");
					else if (playerNumber == 4) aniclipPlayer04.CrossFade("skill_throw");
				}
				
				Invoke("idle", 1.0f);
				if (playerNumber == 0) // 기본 드레곤의 불꽃 spawn 기준
				{
					dragon_fire[0].SetActiveRecursively(true);
					((sound_shoot)ItemSound[3].GetComponent(typeof(sound_shoot))).Pangsound_m();
				}
				else if (playerNumber == 1) // 드레곤의 불꽃 spawn 기준
				{
					StopCoroutine("Dragonbreath");
					dragon_fire[1].SetActiveRecursively(true);
					((sound_shoot)ItemSound[3].GetComponent(typeof(sound_shoot))).Pangsound_m();
				}
				else if (playerNumber == 2) // 드레곤의 파이어 spawn 기준
				{
					StopCoroutine("Icebreath");
					dragon_fire[2].SetActiveRecursively(true);
					((sound_shoot)ItemSound[10].GetComponent(typeof(sound_shoot))).Pangsound_m();
				}
				else if (playerNumber == 3) // 드레곤의 보라색불꽃 spawn 기준
				{
					
					dragon_fire[3].SetActiveRecursively(true);
					((sound_shoot)ItemSound[3].GetComponent(typeof(sound_shoot))).Pangsound_m();
				}
				else if (playerNumber == 4)
				{
					// The black dragon's skill is the static gameManger.BlackdragonSkill flag,
					// held five seconds; restarting the timer keeps an older one from ending it
					// early.
					StopCoroutine("BlackDragonSkill");
					StartCoroutine("BlackDragonSkill");
					gameManger.BlackdragonSkill = true;
					((sound_shoot)ItemSound[3].GetComponent(typeof(sound_shoot))).Pangsound_m();
				}
				manafull.SetActiveRecursively(false);
			}
		 // 드래곤 파이어는 레이저 계열이므로 콜라이더는 추가로 붙이지 않았다.
		}
	
	/// <summary>
	/// Takes the first inactive pooled shot; when every slot is active the sound still plays but no
	/// shot appears.
	/// </summary>
	public virtual void  Fire (){
		if (WeaponType == "rifle")
			((sound_shoot)WeaponSound[0].GetComponent(typeof(sound_shoot))).Pangsound_m();
		else if (WeaponType == "throw")
			((sound_shoot)WeaponSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
		for (int i = 0; i < weaponSpawn.Length ; i++) {
			if (weaponSpawn[i].active == false) // 객체가 비활성화 되어있다면 
			{	
				weaponSpawn[i].SetActiveRecursively(true);
				break;
			}  
		}
	}
	
	
	/// <summary>
	/// Builds the shot pool from Resources, only when equipweapon is saved. Attribute 0 loads the
	/// prefab named by WeaponNumber and 1 to 4 add a suffix, so weapon 3 with attribute 2 loads
	/// prefabs/fx/Player_weapon/3_2. Each instance is hidden at once and waits for Fire.
	/// </summary>
	public virtual void  WeaponSpawn (){
		int i;
		GameObject weaponY  = default(GameObject);
		if (PlayerPrefs.HasKey("equipweapon"))
		{	
			for( i = 0; i < weaponSpawn.Length; i++) // 무기의 스폰 갯수를 설정해준다. for문을 강제로 멈추지 않는이상 계속 객체를 만든다.
			{
				if (WeaponAttribute == 0)
				{
					weaponY =  (GameObject)GameObject.Instantiate(Resources.Load("prefabs/fx/Player_weapon/" + WeaponNumber), shootspawn[0].transform.position, shootspawn[0].transform.rotation);
					}
				else if (WeaponAttribute == 1)
				{
						weaponY = (GameObject)GameObject.Instantiate(Resources.Load("prefabs/fx/Player_weapon/" + WeaponNumber + "_1"), shootspawn[0].transform.position, shootspawn[0].transform.rotation);
				}
				else if (WeaponAttribute == 2)
				{
					weaponY = (GameObject)GameObject.Instantiate(Resources.Load("prefabs/fx/Player_weapon/" + WeaponNumber + "_2"), shootspawn[0].transform.position, shootspawn[0].transform.rotation);
				}
				else if (WeaponAttribute == 3)
				{
					weaponY = (GameObject)GameObject.Instantiate(Resources.Load("prefabs/fx/Player_weapon/" + WeaponNumber + "_3"), shootspawn[0].transform.position, shootspawn[0].transform.rotation);
				}
				else if (WeaponAttribute == 4)
				{
					weaponY = (GameObject)GameObject.Instantiate(Resources.Load("prefabs/fx/Player_weapon/" + WeaponNumber + "_4"), shootspawn[0].transform.position, shootspawn[0].transform.rotation);
				}
	
					weaponSpawn[i] = weaponY; // 무기 배열에 객체를 추가해 준다.
					weaponSpawn[i].SetActiveRecursively(false); // 생성된 무기는 다시 비활성화를 시킨다. 
			}
		}
	
	}
	
	/// <summary>
	/// Creates five bombs, five matching colliders and one big collider at the bomb muzzle, all
	/// hidden until used.
	/// </summary>
	public virtual void  BombSpawn (){
		for(int i = 0; i < bombSpawn.Length; i++) // 폭탄의 스폰 갯수를 설정해준다. for문을 강제로 멈추지 않는이상 계속 객체를 만든다.
		{
			GameObject bombY = (GameObject)GameObject.Instantiate(Bomb, shootspawn[1].transform.position, shootspawn[1].transform.rotation); 
			GameObject bombYC = (GameObject)GameObject.Instantiate(BombCollider, shootspawn[1].transform.position, transform.rotation); 
			bombSpawn[i] = bombY; // 미사일 배열에 객체를 추가해 준다.
			bombSpawnCollider[i] = bombYC;
			bombSpawn[i].SetActiveRecursively(false); // 생성된 폭탄은 다시 비활성화를 시킨다. 
			bombSpawnCollider[i].SetActiveRecursively(false);
			
		}
		GameObject bigBombCollider1 = (GameObject)GameObject.Instantiate(bigBombCollider, shootspawn[1].transform.position, transform.rotation); 
		bigbombSpawnCollider[0] = bigBombCollider1;
		bigbombSpawnCollider[0].SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Runs for the object's lifetime: about every 0.01 s it moves each hidden shot and bomb to its
	/// muzzle, so a later activation starts there. The first pass runs before the first wait.
	/// </summary>
	public virtual IEnumerator  WeaponSpawnPosition (){
		for (int i = 0; i < weaponSpawn.Length; i++) {
			if (weaponSpawn[i].active == false) weaponSpawn[i].transform.position = shootspawn[0].transform.position;
		}
		for (int i = 0; i < bombSpawn.Length; i++) {
			if (bombSpawn[i].active == false) bombSpawn[i].transform.position = shootspawn[1].transform.position;
			if (bombSpawnCollider[i].active == false) bombSpawnCollider[i].transform.position = shootspawn[1].transform.position;
		}
		while (true)
		{
			yield return new WaitForSeconds (0.01f);
			for (int i = 0; i < weaponSpawn.Length; i++) {
				if (weaponSpawn[i].active == false) weaponSpawn[i].transform.position = shootspawn[0].transform.position;
			}
			for (int i = 0; i < bombSpawn.Length; i++) {
				if (bombSpawn[i].active == false) bombSpawn[i].transform.position = shootspawn[1].transform.position;
				if (bombSpawnCollider[i].active == false) bombSpawnCollider[i].transform.position = shootspawn[1].transform.position;
			}
		}
	}
	
	/// <summary>
	/// Three gates: the 0.6 s cooldown, a positive bomb count and a live player. The lowered count
	/// is saved, then the first hidden bomb is thrown along shootspawn[1]'s local right axis at
	/// speed 9.
	/// </summary>
	public virtual void  FireBomb (){
		if (Time.time > nextfirebomb) {
			if (bombCount > 0) {
				if (gameManger.playerCheck == true) {
				nextfirebomb = Time.time + firebomblate;
				((sound_shoot)ItemSound[4].GetComponent(typeof(sound_shoot))).Pangsound_m();
				PlayerPrefs.SetInt ("BombCount" , bombCount - 1 );
				for(int i = 0; i < bombSpawn.Length; i++) // 폭탄을 구한다.
				{	
					if (bombSpawn[i].active == false)
					{
						bombSpawn[i].SetActiveRecursively(true);
						bombSpawn[i].rigidbody.velocity = shootspawn[1].transform.TransformDirection(Vector3.right * 9);
	
						break;
					}  
				
				}
			}
			}
		}
	}
	
	/// <summary>
	/// Scheduled by DragonFire one second after the skill: the gauge is emptied and firing and
	/// uiBomb come back.
	/// </summary>
	public virtual void  idle (){
		dragon_fire_gage.Value = 0f;
		dragon_fire_Check = true;
		aniControl = true;
		uiBomb.SetActiveRecursively(true);
		uiDragonFire.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Right of x = -9 the player is pushed down for 0.2 seconds through playermove.playerDown.
	/// </summary>
	public virtual void  PlayerDownCheck (){
		playermove playermove = (playermove)GameObject.Find("PlayerMove").GetComponent(typeof(playermove));
			if (transform.position.x > -9.0f)
			{
				playermove.playerDown = true;
				StartCoroutine("PlayerDownDelay");
			}
			else
			{
				
			}
	
	}
	
	public virtual IEnumerator  PlayerDownDelay (){
		playermove playerMove = (playermove)GameObject.Find("PlayerMove").GetComponent(typeof(playermove));
		yield return new WaitForSeconds(0.2f);
		playerMove.playerDown = false;
	}
	
	/// <summary>
	/// Copies the inverse of Knight.PlyerHitOff into gameManger.playerHit every frame;
	/// OnTriggerEnter applies damage only while playerHit is false.
	/// </summary>
	public virtual void  PlayerHitOnOff (){
		if (_knigth.PlyerHitOff == true) functionCall.playerHit = false;
		if (_knigth.PlyerHitOff == false) functionCall.playerHit = true;
	}
	
	/// <summary>
	/// Pickups are always handled first; the damage branch runs only with no shield, Pnodead false
	/// and playerHit false. Damage is enemyDamage / Health times 1, 2 or 5 by tag, and the yellow
	/// bar is placed 0.05 above the new life to trail down in GageControl.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider col  ){
				counter counter = (counter)GameObject.Find("gameManger").GetComponent(typeof(counter));
		if (col.CompareTag("addgage"))
		{	
			// The white bar snaps to the new gauge value.
			dragon_fire_gage.Value += 0.2f;
			dragon_fire_gage_W.Value = dragon_fire_gage.Value;
			((sound_shoot)ItemSound[5].GetComponent(typeof(sound_shoot))).Pangsound_m();
		}
		else if (col.CompareTag("addbomb"))
		{
			PlayerPrefs.SetInt ("BombCount" , bombCount + 1 );
			((sound_shoot)ItemSound[5].GetComponent(typeof(sound_shoot))).Pangsound_m();
		}
		else if (col.CompareTag("addpotion"))
		{
			if (gameManger.playerCheck == true) {
				((sound_shoot)ItemSound[1].GetComponent(typeof(sound_shoot))).Pangsound_m();
				// Healing sets the yellow bar equal to life, so no trailing gap shows.
				player_life_gage.Value += 0.3f;
				
				player_life_gage_Y.Value = player_life_gage.Value;
			}
		}
		else if (col.CompareTag("addshield"))
		{
			((sound_shoot)ItemSound[5].GetComponent(typeof(sound_shoot))).Pangsound_m();
			StartCoroutine("ShieldOn");
		}
		else if (col.CompareTag("powerup"))
		{
			PowerUP = true; 
			Riflefirelate = 0.1f;
			Throwfirelate = 0.3f;
			((sound_shoot)ItemSound[5].GetComponent(typeof(sound_shoot))).Pangsound_m();
		}
		else if (col.CompareTag("coin"))
		{
			// Coins go to the scene counter and are saved only by CoinGet at death.
			counter.coin += 10;
	
			((sound_shoot)ItemSound[0].GetComponent(typeof(sound_shoot))).Pangsound_m();
		}
		else if (col.CompareTag("sapphire"))
		{
			counter.coin += 100;
	
			((sound_shoot)ItemSound[0].GetComponent(typeof(sound_shoot))).Pangsound_m();
		}
		else if (col.CompareTag("emerald"))
		{
			counter.coin += 200;
			
			((sound_shoot)ItemSound[0].GetComponent(typeof(sound_shoot))).Pangsound_m();
		}
		else if (col.CompareTag("diamond"))
		{
			counter.coin += 300;
			
			((sound_shoot)ItemSound[0].GetComponent(typeof(sound_shoot))).Pangsound_m();
		}
		else if (col.CompareTag("ruby"))
		{
			counter.coin += 500;
			
			((sound_shoot)ItemSound[0].GetComponent(typeof(sound_shoot))).Pangsound_m();
		}
		else if (col.CompareTag("star"))
		{
			// Saved at once, unlike coins.
			PlayerPrefs.SetInt ("coinstar" , coinStar + 1 );
			
			((sound_shoot)ItemSound[0].GetComponent(typeof(sound_shoot))).Pangsound_m();
		}
		
		if ((Shieldon == false) && (gameManger.Pnodead == false) && (functionCall.playerHit == false))
		{
			
			if ((col.CompareTag("enemylaser")) || (col.CompareTag("enemy_01_01")))
			{                              
				player_life_gage.Value -= (functionCall.enemyDamage / Health);
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
				((sound_shoot)ItemSound[6].GetComponent(typeof(sound_shoot))).Pangsound_m();
				functionCall.SendMessage("HitFxSpawn");
				_knigth.PlayerHit();
				PlayerDownCheck();
				
			}
			
			else if(col.CompareTag("enemylaserX2")) 
			{                              
				player_life_gage.Value -= (functionCall.enemyDamage*2) / Health;	
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
				((sound_shoot)ItemSound[6].GetComponent(typeof(sound_shoot))).Pangsound_m();
				functionCall.SendMessage("HitFxSpawn");
				_knigth.PlayerHit();
				PlayerDownCheck();
				
			}
	
			else if  (col.CompareTag("dropmonster"))               
			{
				player_life_gage.Value -= (functionCall.enemyDamage*5) / Health;
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
				((sound_shoot)ItemSound[6].GetComponent(typeof(sound_shoot))).Pangsound_m();
				functionCall.SendMessage("HitFxSpawn");
				_knigth.PlayerHit();
				PlayerDownCheck();
					
			}
			
			else if  (col.CompareTag("adddead"))               
			{
				// Instant death: unlike other hits it skips Knight.PlayerHit and PlayerDownCheck.
				player_life_gage.Value = 0;
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
				((sound_shoot)ItemSound[6].GetComponent(typeof(sound_shoot))).Pangsound_m();
				functionCall.SendMessage("HitFxSpawn");	
	
			}
			
			else if  (col.CompareTag("enemy_bomb"))
			{
				player_life_gage.Value -= (functionCall.enemyDamage*2) / Health;
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
				((sound_shoot)ItemSound[7].GetComponent(typeof(sound_shoot))).Pangsound_m();
				functionCall.SendMessage("HitFxSpawn");
				_knigth.PlayerHit();
				PlayerDownCheck();
			}
				
			else if  (col.CompareTag("enemylaserfire"))
			{
				player_life_gage.Value -= (functionCall.enemyDamage) / Health;
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
				// Health is cast to int for the delayed extra damage.
				AttriAttack("enemylaserfire" , (int)Health);
				((sound_shoot)ItemSound[6].GetComponent(typeof(sound_shoot))).Pangsound_m();
				functionCall.SendMessage("HitFxSpawn");
				_knigth.PlayerHit();
				PlayerDownCheck();
			}
			
			else if  (col.CompareTag("enemylaserfrost"))
			{
				player_life_gage.Value -= (functionCall.enemyDamage) / Health;
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
				AttriAttack("enemylaserfrost" , (int)Health);
				((sound_shoot)ItemSound[6].GetComponent(typeof(sound_shoot))).Pangsound_m();
				functionCall.SendMessage("HitFxSpawn");
				_knigth.PlayerHit();
				PlayerDownCheck();
			}
			
			else if  (col.CompareTag("enemyslow"))
			{
				player_life_gage.Value -= (functionCall.enemyDamage) / Health;
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
				AttriAttack("enemyslow" , (int)Health);
				((sound_shoot)ItemSound[6].GetComponent(typeof(sound_shoot))).Pangsound_m();
				functionCall.SendMessage("HitFxSpawn");
				_knigth.PlayerHit();
				PlayerDownCheck();
			}
			
			else if  (col.CompareTag("enemylaserInfection"))
			{
				player_life_gage.Value -= (functionCall.enemyDamage) / Health;
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
				AttriAttack("enemylaserInfection" , (int)Health);
				((sound_shoot)ItemSound[6].GetComponent(typeof(sound_shoot))).Pangsound_m();
				functionCall.SendMessage("HitFxSpawn");
				_knigth.PlayerHit();
				PlayerDownCheck();
			}
			
			else if  (col.CompareTag("enemylaserdark"))
			{
				player_life_gage.Value -= (functionCall.enemyDamage) / Health;
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
				AttriAttack("enemylaserdark" , (int)Health);
				((sound_shoot)ItemSound[6].GetComponent(typeof(sound_shoot))).Pangsound_m();
				functionCall.SendMessage("HitFxSpawn");
				_knigth.PlayerHit();
				PlayerDownCheck();
			}
			
		}
		
	}
	
	/// <summary>
	/// Runs each physics step while overlapping, so explosion damage adds up at 0.03 × enemyDamage
	/// / Health per step. Unlike OnTriggerEnter it ignores playerHit.
	/// </summary>
	public virtual void  OnTriggerStay ( Collider col  ){
		if ((Shieldon == false) && (gameManger.Pnodead == false))
		{
	
			if (col.CompareTag("Enemy_explosion"))
			{
				player_life_gage.Value -= 0.03f * ((functionCall.enemyDamage) / Health) ;
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
				_knigth.PlayerHit();
			}
			
			else if (col.CompareTag("adddead"))
			{
				player_life_gage.Value = 0;
				player_life_gage_Y.Value = player_life_gage.Value + 0.05f;
			}
		}
	}
	
	/// <summary>
	/// Also called from Start to put fire rates, effects and animation speeds in their base state.
	/// </summary>
	public virtual void  PowerOff (){
		powupFx.SetActiveRecursively(false);
		PowerUPfx = false;
		Riflefirelate = 0.2f;
		if (playerNumber == 0) aniclipPlayer["shoot"].speed = 1.0f;
		else if (playerNumber == 1) aniclipPlayer01["shoot"].speed = 1.0f;
		else if (playerNumber == 2) aniclipPlayer02["shoot"].speed = 1.0f;
		else if (playerNumber == 3) aniclipPlayer03["shoot"].speed = 1.0f;
		else if (playerNumber == 4) aniclipPlayer04["shoot"].speed = 1.0f;
		Throwfirelate = 0.6f;
		if (playerNumber == 0) aniclipPlayer["shoot_throw"].speed = 1.0f;
		else if (playerNumber == 1) aniclipPlayer01["shoot_throw"].speed = 1.0f;
		else if (playerNumber == 2) aniclipPlayer02["shoot_throw"].speed = 1.0f;
		else if (playerNumber == 3) aniclipPlayer03["shoot_throw"].speed = 1.0f;
		else if (playerNumber == 4) aniclipPlayer04["shoot_throw"].speed = 1.0f;
	}
	
	public virtual void  ShieldOn (){
		
		if (gameManger.playerCheck == true)
		{
			((sound_shoot)ItemSound[2].GetComponent(typeof(sound_shoot))).Pangsound_m();
			Shieldon = true;
			// Shield.SetActiveRecursively(true) runs only when a player is alive. Update lowers
			// shieldgage with the time and runs ShieldOff once it is 0 or less: 30 seconds.
			shieldgage = 30;
			Shield.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// Clearing Shieldon stops Update's countdown and lets damage through again.
	/// </summary>
	public virtual void  ShieldOff (){
		shieldgage = 0;
		Shieldon = false;
		Shield.SetActiveRecursively(false);
		
	}
	
	/// <summary>
	/// Takes the first hidden object from gameManger's fxdeadSpawn pool, places it at the player
	/// and shows it; with none hidden nothing is shown.
	/// </summary>
	public virtual void  _FxdeadSpawn (){
		for(int i = 0; i < functionCall.fxdeadSpawn.Length; i++)
		{	
			if (functionCall.fxdeadSpawn[i].active == false)
			{
				functionCall.fxdeadSpawn[i].transform.position = transform.position;
				functionCall.fxdeadSpawn[i].SetActiveRecursively(true);
						
				break;
			}  
				
		}
		
	}
	
	/// <summary>
	/// Mana and life regenerate at rate × 0.001 per second while below 1, so a Manarecovery of 50
	/// adds 0.05 a second. During the skill the gauge falls 1 per second. The yellow life bar sinks
	/// 0.05 per second while at or above life, and the white skill bar climbs 0.05 per second while
	/// the gauge is positive, until it is more than 0.05 above it.
	/// </summary>
	public virtual void  GageControl (){
		if (dragon_fire_gage.Value < 1.0f)dragon_fire_gage.Value += Manarecovery*0.001f*Time.deltaTime;
		if (player_life_gage.Value < 1.0f)player_life_gage.Value += liferecovery*0.001f*Time.deltaTime;
		if (dragon_fire_Check == false)
		{
			dragon_fire_gage_W.Value = 0f;
			dragon_fire_gage.Value -= 1.0f * Time.deltaTime;
		}
		if (player_life_gage.Value <= player_life_gage_Y.Value)
		{
			player_life_gage_Y.Value = player_life_gage_Y.Value - ( 0.01f * Time.deltaTime * 5);
		}
		
		if ((dragon_fire_gage.Value > 0 ) && (dragon_fire_gage.Value + 0.05f) >= dragon_fire_gage_W.Value) 
		{
			dragon_fire_gage_W.Value = dragon_fire_gage_W.Value + ( 0.01f * Time.deltaTime * 5);
		}
	}
	
	public virtual void  Main (){}
}
