/*
 * Runs one enemy's life gauge, hit reactions, elemental debuffs and death. Trigger hits with known
 * tags take damage off enemy_life_gage, which runs from 1 (full) down to 0. The damage is a value
 * from gameManger divided by the divisor that healthType selects. Hits also change the movespeed
 * fields of moveObj's teammove: a hit sets speed to 0, flyStun restores moveslowsave and flySlow
 * restores movespeedsave. Each frame Update runs the damage-over-time ticks and enemyDieCheck,
 * which, once the gauge falls below 0.001, awards score, saves kill counts, spawns drops through
 * SendMessage, then moves the root off-screen and deactivates it. Start must run first, because it
 * finds gameManger and creates the five effect objects that the other methods index.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// AttriAttack and DAttriAttack each check one value: infecImmune blocks attribute 1, frostImmune
/// blocks 2, fireImmune blocks 3 and darkImmune blocks 4.
/// </summary>
public enum EImmune{ none, infecImmune, frostImmune, fireImmune, darkImmune}
/// <summary>
/// Each damage branch maps enemyHealth1_2, enemyHealth3, enemyHealth4, enemybossHealth and
/// enemyBossDraco to a gameManger divisor. dropBoxmonster uses the boss divisor and divides by a
/// further 50. A hit sets a dropBox gauge straight to 0. adddead takes no hit damage and matches
/// neither death branch.
/// </summary>
public enum enemyHealth{ enemyHealth1_2, enemyHealth3, enemyHealth4, enemybossHealth, enemyBossDraco, dropBox, dropBoxmonster, adddead}

[System.Serializable]
public class enemy_01_01 : MonoBehaviour
{

	public enemyHealth healthType; 
	public EImmune EImmuneType;
	/// <summary>
	/// Holds the teammove whose movespeed, moveslowsave and movespeedsave the stun, slow and
	/// restore methods rewrite; death handling uses the teammove on transform.root instead.
	/// </summary>
	public GameObject moveObj;

	/// <summary>
	/// Drop rolls are stored in fields but are only read within the same enemyDieCheck call that
	/// rolls them.
	/// </summary>
	private int DropChance_Monster;
	private int DropChance_Mana;
	private int DropChance_Coin;
	private int DropChance_Ruby;
	private int DropChance_Star;

	/// <summary>
	/// Rolled as 30 to 90 seconds, because the int Random.Range excludes its upper bound, and
	/// written to the drop box's teammove.
	/// </summary>
	private int _respawnTime;

	private float CoinPositionx;
	private float CoinPositiony;
	
	private float StarPositionx;
	private float StarPositiony;
	
	private float RubyPositionx;
	private float RubyPositiony;
	
	private int DropChance_Text;
	
	/// <summary>
	/// Set in Start; every damage value, divisor, drop rate and spawn request goes through this
	/// gameManger, so no member may run before Start.
	/// </summary>
	private gameManger functionCall;
	/// <summary>
	/// Refreshed at the top of each Update and used as the spawn point for death effects and mana
	/// drops; coin, star and ruby drops use the live transform position instead.
	/// </summary>
	private Vector3 enemyPosition;
	private Vector3 enemyCoinPos;
	private Vector3 enemyStarPos;
	
	/// <summary>
	/// Full is 1 and death is below 0.001; each hit removes a damage value divided by this enemy's
	/// divisor, so a larger divisor means more hits to kill.
	/// </summary>
	public UIProgressBar enemy_life_gage;
	/// <summary>
	/// Seconds after a hit before flyStun restores speed; each hit sets movespeed to 0 and
	/// schedules flyStun with this delay.
	/// </summary>
	public float stun = 0.1f;

	/// <summary>
	/// Flags, 0 or 1, for damage over time: infection is set by the player weapon and ticks
	/// WeaponAttriDamage, Dinfection is set by draco and ticks DracoDamage, and each has its own
	/// 2-second clear timer.
	/// </summary>
	private int infection = 0;
	private int Dinfection = 0;

	/// <summary>
	/// Index 0 shows for attribute 1, 1 for frost and ice, 2 for fire, 3 for attribute 4, and 4 is
	/// the popup that AddText plays.
	/// </summary>
	public GameObject[] EDebuff;

	public SmoothMoves.BoneAnimation aniclip;

	public virtual void Start()
	{
		// Looked up by object name; the counter component used in enemyDieCheck is read from the
		// same object.
		functionCall = GameObject.Find("gameManger").GetComponent(typeof(gameManger)) as gameManger;
	
		// Start runs once per component, so this does not refill the gauge when a recycled enemy
		// is reactivated.
		enemy_life_gage.Value = 1;

		EdebuffSetting();
		// Gray is the resting tint; the ColorChange coroutines flash a lighter gray and return to
		// it.
		renderer.material.SetColor("_Color", Color.gray);
	}
	
	public virtual void EdebuffSetting()
	{
		// Each call creates five new instances from Resources paths ending 0 to 4. They are not
		// parented to the enemy, which is why Update moves them every frame.
		EDebuff = new GameObject[5];
		for(int i=0; i<EDebuff.Length; i++)
		{
			EDebuff[i] = Instantiate(Resources.Load("prefabs/effect/hit_debuff/"+i)) as GameObject;
			EDebuff[i].SetActiveRecursively(false);
		}
	}

	public virtual void Update()
	{	
		enemyPosition = transform.position;
		
		// While BossCheck is false, every enemy's gauge is zeroed each frame, so the enemyDieCheck
		// below kills every type except adddead.
		if(!gameManger.BossCheck)
			enemy_life_gage.Value = 0;
		
		// In time-attack mode, a timer below zero zeroes the gauge the same way.
		if(mapmove.timeattack == true && functionCall.Timer_mm < 0)
			enemy_life_gage.Value = 0;
		
		// Runs after the two zeroing checks so that a kill forced by them happens in this same
		// frame.
		enemyDieCheck();
		
		// Damage over time ticks only while playerCheck is true, but the 2-second clear timers
		// keep running regardless.
		if(gameManger.playerCheck == true)
		{
			Infection();
			DInfection();
		}

		// The effects follow transform.parent, not this transform, so the enemy needs a parent.
		for(int i=0; i<EDebuff.Length; i++)
			EDebuff[i].transform.position = transform.parent.position;

		// Only the stage-36 boss animates here, and attackAni is called every frame while this
		// holds.
		if(mapmove.stageLevel == 36 && healthType == enemyHealth.enemybossHealth && gameManger.BossCheck == true)
		{
			attackAni();
		}
 
		ColorCheck();
	}

	/// <summary>
	/// When BossAttack is true, it cross-fades to attack and starts idel; idel returns to fly after
	/// 0.5 seconds and clears BossAttack. Frames that pass before the flag clears start extra idel
	/// copies, and the first one to finish clears the flag. When BossCheck drops, every idel
	/// started by name is stopped.
	/// </summary>
	public virtual void attackAni()
	{
		
		if(!gameManger.BossCheck)
		{
			StopCoroutine("idel");
		}
		else if(gameManger.BossAttack == true && gameManger.BossCheck == true)
		{
			aniclip.CrossFade("attack");
			StartCoroutine("idel");
		}	
	}

	public virtual IEnumerator idel()
	{
		yield return new WaitForSeconds(0.5f);
		aniclip.CrossFade("fly");
		gameManger.BossAttack = false;
	}

	public virtual void ColorCheck()
	{
		// Outside x -11 or y ±8, resets the tint so that a flash cut short off-screen does not
		// stay lit.
		if(transform.position.x < -11 || transform.position.y > 8 || transform.position.y < -8)
		{
			renderer.material.SetColor("_Color", Color.gray);
		}
	}
	
	public virtual void BossDie()
	{
		// Each flag is written only while its key is still 0, and only for an enemybossHealth
		// enemy: the first boss at stage 3, the last at stage 48.
		if(mapmove.stageLevel == 3 && PlayerPrefs.GetInt("firstbosskill") == 0 && healthType == enemyHealth.enemybossHealth)
			PlayerPrefs.SetInt("firstbosskill", 1);
		
		if(mapmove.stageLevel == 48 && PlayerPrefs.GetInt("lastbosskill") == 0 && healthType == enemyHealth.enemybossHealth)
			PlayerPrefs.SetInt("lastbosskill", 1);
	}
				
	public virtual void enemyDieCheck()
	{
		// Built on every call, even when nothing dies, with x 15 and y between -3.5 and 4, and
		// used as the parking spot on death.
		Vector3 recyclePosition = new Vector3(15, Random.Range(-3.5f, 4f), 0);
		counter c = GameObject.Find("gameManger").GetComponent(typeof(counter)) as counter;
		float killTotal;
		
		// Leaving x -11 or y ±9 does not kill. It restores full speed, clears infection but not
		// Dinfection, hides all effects and resets the tint, and repeats every frame while
		// outside.
		if(transform.position.x < -11 || transform.position.y > 9 || transform.position.y < -9)
		{
			flySlow();
			infection = 0;
			Dbuffdead();
			renderer.material.SetColor("_Color", Color.gray);
		}
		// Below 0.001 rather than 0, so float leftovers from repeated subtractions still count as
		// dead; dropBox has its own branch below and adddead never dies here.
		if(enemy_life_gage.Value < 0.001f && healthType != enemyHealth.dropBox && healthType != enemyHealth.adddead)
		{
			ColorCheck();
			renderer.material.SetColor("_Color", Color.gray);
			// Both rolls are 1 to 100, and a drop happens when the roll is at most the gameManger
			// rate, so a rate of 30 gives a 30% chance.
			DropChance_Mana = Random.Range(1, 101);
			DropChance_Coin = Random.Range(1, 101);
			Dbuffdead();
			flySlow();
			StopCoroutine("InfectionDel");
			StopCoroutine("DInfectionDel");
			infection = 0;
			Dinfection = 0;
			// Session counters live on counter, while the lifetime total below is kept in
			// PlayerPrefs.
			c.killmonster += 1;
			
			
			BossDie();
			// Stored as a float and raised by exactly 1 each kill, so the equality checks for 100,
			// 500 and 1000 hit exactly once per threshold.
			killTotal = PlayerPrefs.GetFloat("killmonster") + 1;
			PlayerPrefs.SetFloat("killmonster", killTotal);
			if(killTotal == 100)
				PlayerPrefs.SetInt("killmonster100", 1);
			if(killTotal == 500)
				PlayerPrefs.SetInt("killmonster500", 1);
			if(killTotal == 1000)
				PlayerPrefs.SetInt("killmonster1000", 1);
			
			functionCall.monsterCount += 1;	
			// enemyBossDraco falls into this first branch. At stage 5, a normal kill scores 50 and
			// an enemybossHealth kill scores 5000; dropBoxmonster scores nothing but uses the boss
			// death effect.
			if(healthType != enemyHealth.enemybossHealth && healthType != enemyHealth.dropBoxmonster)
			{
				c.score += 10 * mapmove.stageLevel;
				functionCall.SendMessage("FxdeadSpawn", enemyPosition);
			}
			else if(healthType == enemyHealth.enemybossHealth)
			{
				c.score += 1000 * mapmove.stageLevel;
				functionCall.SendMessage("FxdeadSpawn_B", enemyPosition);
			}
			else if(healthType == enemyHealth.dropBoxmonster)
			{
				functionCall.SendMessage("FxdeadSpawn_B", enemyPosition);
			}
			
			(functionCall.monsterSound[2].GetComponent(typeof(sound_shoot)) as sound_shoot).Pangsound_m();
			
			if(DropChance_Mana <= functionCall.ManaDrop)
			{
				functionCall.SendMessage("AddSpawn", enemyPosition);
			}
			
			if(DropChance_Coin <= functionCall.CoinDrop)
			{
				// Integer division of the same roll that passed the check: a roll of 37 gives 3
				// coins, each offset by up to ±1.5, and a roll below 10 passes but spawns none.
				int coinCount = DropChance_Coin / 10;
				for(int i=0; coinCount > i; i++)
				{
					CoinPositionx = Random.Range(-1.5f, 1.5f);
					CoinPositiony = Random.Range(-1.5f, 1.5f);
					enemyCoinPos = new Vector3(transform.position.x + CoinPositionx, transform.position.y + CoinPositiony, transform.position.z);
					functionCall.SendMessage("CoinSpawn", enemyCoinPos);
				}
			}
			
			// Moves the root before deactivating it, so the recycled object waits at the parking
			// spot; the teammove on the root is then told of the death.
			transform.root.position = recyclePosition;
			transform.root.gameObject.SetActiveRecursively(false);
			(transform.root.gameObject.GetComponent(typeof(teammove)) as teammove)._enemydie();
		}
		
		// The drop box dies on any hit, because the hit branches set its gauge to 0. It gets new
		// loot rolls and no score or kill count, and it stamps the respawn delay onto the
		// gameManger drop box.
		if(enemy_life_gage.Value < 0.001f && healthType == enemyHealth.dropBox)
		{
			_respawnTime = Random.Range(30, 91);
			(functionCall.dropbox.GetComponent(typeof(teammove)) as teammove).respawnTime = _respawnTime;
			ColorCheck();
			renderer.material.SetColor("_Color", Color.gray);
			Dbuffdead();
			flySlow();
			StopCoroutine("InfectionDel");
			StopCoroutine("DInfectionDel");
			infection = 0;
			Dinfection = 0;
			
			// Coins roll 50 to 100, giving 5 to 10 coins; stars roll 2 or 3 and rubies 1 to 5,
			// each spread ±2 on x and ±1.5 on y.
			DropChance_Coin = Random.Range(50, 101);
			DropChance_Star = Random.Range(2,4);
			DropChance_Ruby = Random.Range(1, 6);
			// A roll of 1 to 10 (10%) can turn the loot into a dropboxMonster spawn, but only
			// while none is active and _myTimer is above 20; otherwise the loot spawns.
			DropChance_Monster = Random.Range(1, 101);
			
			(functionCall.monsterSound[2].GetComponent(typeof(sound_shoot)) as sound_shoot).Pangsound_m();
			
			if(DropChance_Monster > 10 || functionCall.dropboxMonster.active == true || functionCall._myTimer < 20)
			{
				int coinCount;
				if(DropChance_Coin <= 100)
				{
					coinCount = DropChance_Coin / 10;
					for(int i=0; coinCount > i; i++)
					{
						CoinPositionx = Random.Range(-2f, 2f);
						CoinPositiony = Random.Range(-1.5f, 1.5f);
						enemyCoinPos = new Vector3(transform.position.x + CoinPositionx, transform.position.y + CoinPositiony, transform.position.z);
						functionCall.SendMessage("CoinSpawn", enemyCoinPos);
					}
				}
				if(DropChance_Star <= 3)
				{
					for(int i=0; DropChance_Star > i; i++)
					{
						StarPositionx = Random.Range(-2f, 2f);
						StarPositiony = Random.Range(-1.5f, 1.5f);
						enemyStarPos = new Vector3(transform.position.x + StarPositionx, transform.position.y + StarPositiony, transform.position.z);
						functionCall.SendMessage("StarSpawn", enemyStarPos);
					}
				}
				if(DropChance_Ruby <= 5)
				{
					for(int i=0; DropChance_Ruby > i; i++)
					{
						RubyPositionx = Random.Range(-2f, 2f);
						RubyPositiony = Random.Range(-1.5f, 1.5f);
						enemyStarPos = new Vector3(transform.position.x + RubyPositionx, transform.position.y + RubyPositiony, transform.position.z);
						functionCall.SendMessage("RubySpawn", enemyStarPos);
					}
				}
			}
			else if(DropChance_Monster < 11 && !functionCall.dropboxMonster.active && functionCall._myTimer > 20)
			{
				// The monster spawns exactly at the box position, with no offset.
				enemyStarPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
				functionCall.SendMessage("DropboxMonster", enemyStarPos);
			}
			
			transform.root.position = recyclePosition;
			transform.root.gameObject.SetActiveRecursively(false);
			(transform.root.gameObject.GetComponent(typeof(teammove)) as teammove)._enemydie();
		}
	}
	
	/// <summary>
	/// While the flag is 1, each frame removes (WeaponAttriDamage / divisor) × deltaTime, a steady
	/// per-second rate: at 0.2 per second, about 2 seconds of infection removes 0.4. dropBox,
	/// dropBoxmonster and adddead have no branch and take no tick.
	/// </summary>
	public virtual void Infection()
	{
		if(infection == 1)
		{
			if(healthType == enemyHealth.enemyHealth1_2)
			{
				enemy_life_gage.Value -= (functionCall.WeaponAttriDamage / functionCall.enemyHealth1_2) * Time.deltaTime;
				// Checking right after the tick lets the tick kill within this frame rather than
				// on the next Update.
				enemyDieCheck();
				// A new timer starts every frame while infected. The first one to finish clears
				// the flag, so poison or dark lasts about 2 seconds from its first tick; a new hit
				// stops the earlier timers, so it lasts 2 seconds from that hit.
				StartCoroutine("InfectionDel");
			}
			else if(healthType == enemyHealth.enemyHealth3)
			{
				// Same rate with the enemyHealth3 divisor; every branch restarts the clear timer
				// in the same way.
				enemy_life_gage.Value -= (functionCall.WeaponAttriDamage / functionCall.enemyHealth3) * Time.deltaTime;
				enemyDieCheck();
				StartCoroutine("InfectionDel");
			}
			else if(healthType == enemyHealth.enemyHealth4)
			{
				enemy_life_gage.Value -= (functionCall.WeaponAttriDamage / functionCall.enemyHealth4) * Time.deltaTime;
				enemyDieCheck();
				StartCoroutine("InfectionDel");
			}
			else if(healthType == enemyHealth.enemybossHealth)
			{
				enemy_life_gage.Value -= (functionCall.WeaponAttriDamage / functionCall.enemyBossHealth) * Time.deltaTime;
				enemyDieCheck();
				StartCoroutine("InfectionDel");
			}
			else if(healthType == enemyHealth.enemyBossDraco)
			{
				enemy_life_gage.Value -= (functionCall.WeaponAttriDamage / functionCall.enemyBossDraco) * Time.deltaTime;
				enemyDieCheck();
				StartCoroutine("InfectionDel");
			}
		}
	}

	/// <summary>
	/// Clears only the player flag; DInfectionDel clears the draco flag separately, so the two
	/// ticks can overlap.
	/// </summary>
	public virtual IEnumerator InfectionDel()
	{
		yield return new WaitForSeconds(2f);
		infection = 0;
	}
	/// <summary>
	/// Mirrors Infection with DracoDamage, the Dinfection flag and the DInfectionDel timer; both
	/// ticks can run in the same frame and stack.
	/// </summary>
	public virtual void DInfection()
	{
		if(Dinfection == 1)
		{
			if(healthType == enemyHealth.enemyHealth1_2)
			{
				enemy_life_gage.Value -= (functionCall.DracoDamage / functionCall.enemyHealth1_2) * Time.deltaTime;
				enemyDieCheck();
				StartCoroutine("DInfectionDel");
			}
			else if(healthType == enemyHealth.enemyHealth3)
			{
				enemy_life_gage.Value -= (functionCall.DracoDamage / functionCall.enemyHealth3) * Time.deltaTime;
				enemyDieCheck();
				StartCoroutine("DInfectionDel");
			}
			else if(healthType == enemyHealth.enemyHealth4)
			{
				enemy_life_gage.Value -= (functionCall.DracoDamage / functionCall.enemyHealth4) * Time.deltaTime;
				enemyDieCheck();
				StartCoroutine("DInfectionDel");
			}
			else if(healthType == enemyHealth.enemybossHealth)
			{
				enemy_life_gage.Value -= (functionCall.DracoDamage / functionCall.enemyBossHealth) * Time.deltaTime;
				enemyDieCheck();
				StartCoroutine("DInfectionDel");
			}
			else if(healthType == enemyHealth.enemyBossDraco)
			{
				enemy_life_gage.Value -= (functionCall.DracoDamage / functionCall.enemyBossDraco) * Time.deltaTime;
				enemyDieCheck();
				StartCoroutine("DInfectionDel");
			}
		}
	}
	
	public virtual IEnumerator DInfectionDel()
	{
		yield return new WaitForSeconds(2f);
		Dinfection = 0;
	}

	/// <summary>
	/// Shows the fire effect at once for 1 second, with repeated hits restarting its timer. After
	/// 0.5 seconds it removes WeaponAttriDamage divided by the divisor that AttriAttack passed
	/// through.
	/// </summary>
	public virtual IEnumerator fireAttribute(int _enemyHealth)
	{
		StopCoroutine("fireDel");
		EDebuff[2].SetActiveRecursively(true);
		StartCoroutine("fireDel");
		yield return new WaitForSeconds(0.5f);
		enemy_life_gage.Value -= functionCall.WeaponAttriDamage / _enemyHealth;
	}

	public virtual IEnumerator fireDel()
	{
		yield return new WaitForSeconds(1f);
		EDebuff[2].SetActiveRecursively(false);
	}

	/// <summary>
	/// Same as fireAttribute but with DracoDamage and its own hide timer; both share EDebuff[2], so
	/// either timer can hide the effect the other showed.
	/// </summary>
	public virtual IEnumerator DfireAttribute(int _enemyHealth)
	{
		StopCoroutine("DfireDel");
		EDebuff[2].SetActiveRecursively(true);
		StartCoroutine("DfireDel");
		yield return new WaitForSeconds(0.5f);
		enemy_life_gage.Value -= functionCall.DracoDamage / _enemyHealth;
	}
	
	public virtual IEnumerator DfireDel()
	{
		yield return new WaitForSeconds(1f);
		EDebuff[2].SetActiveRecursively(false);
	}

	/// <summary>
	/// Draco frost deals delayed DracoDamage and shows the ice effect for 1 second, but unlike
	/// player frost it applies no slow.
	/// </summary>
	public virtual IEnumerator iceAttribute(int _enemyHealth)
	{
		StopCoroutine("DracoiceDel");
		EDebuff[1].SetActiveRecursively(true);
		StartCoroutine("DracoiceDel");
		yield return new WaitForSeconds(0.5f);
		enemy_life_gage.Value -= functionCall.DracoDamage / _enemyHealth;
	}

	public virtual IEnumerator DracoiceDel()
	{
		yield return new WaitForSeconds(1f);
		EDebuff[1].SetActiveRecursively(false);
	}

	/// <summary>
	/// Deals one third of the attribute damage 0.5 seconds after the frost hit.
	/// </summary>
	public virtual IEnumerator frostAttribute(int _enemyHealth)
	{
		yield return new WaitForSeconds(0.5f);
		enemy_life_gage.Value -= functionCall.WeaponAttriDamage / _enemyHealth / 3;
	}
	
	/// <summary>
	/// Picks by dWeaponAttribute: 1 and 4 both start the draco tick and differ only in which effect
	/// shows, while 2 and 3 start delayed hits. Each poison or dark hit stops the pending clear so
	/// the 2 seconds restart from that hit.
	/// </summary>
	public virtual void DAttriAttack(int enemyHealth)
	{
		if(functionCall.dWeaponAttribute == 1 && EImmuneType != EImmune.infecImmune)
		{
			StopCoroutine("posionDel");
			EDebuff[0].SetActiveRecursively(true);
			StartCoroutine("posionDel");
			StopCoroutine("DInfectionDel");
			Dinfection = 1;
		}
		else if(functionCall.dWeaponAttribute == 2 && EImmuneType != EImmune.frostImmune)
		{
			StartCoroutine("iceAttribute", enemyHealth);
		}
		else if(functionCall.dWeaponAttribute == 3 && EImmuneType != EImmune.fireImmune)
		{
			StartCoroutine("DfireAttribute", enemyHealth);
		}
		else if(functionCall.dWeaponAttribute == 4 && EImmuneType != EImmune.darkImmune)
		{
			StopCoroutine("darkDel");
			EDebuff[3].SetActiveRecursively(true);
			StartCoroutine("darkDel");
			StopCoroutine("DInfectionDel");
			Dinfection = 1;
		}
	}
	
	/// <summary>
	/// Picks by WeaponAttribute, skipping any attribute the enemy is immune to, and passes on the
	/// caller's divisor so that delayed fire and frost damage use the same scale as the hit.
	/// </summary>
	public virtual void AttriAttack(int enemyHealth)
	{
		teammove m = moveObj.GetComponent(typeof(teammove)) as teammove;
		
		if(functionCall.WeaponAttribute == 1 && EImmuneType != EImmune.infecImmune)
		{
			StopCoroutine("posionDel");
			EDebuff[0].SetActiveRecursively(true);
			StartCoroutine("posionDel");
			StopCoroutine("InfectionDel");
			infection = 1;
		}
		else if(functionCall.WeaponAttribute == 2 && EImmuneType != EImmune.frostImmune)
		{
			StopCoroutine("iceDel");
			EDebuff[1].SetActiveRecursively(true);
			StartCoroutine("iceDel");
			StartCoroutine("frostAttribute",  enemyHealth);
			// The slow is 3% per weapon grade; grade 5 cuts the saved speed, the one the stun
			// resumes at, by 15%. Repeated hits compound, and the speed is clamped at 0.
			m.movespeed = m.moveslowsave - (m.moveslowsave * (functionCall.WeaponGrade * 0.03f));
			if(m.movespeed < 0)
				m.movespeed = 0;
			m.moveslowsave = m.movespeed;
			// These Invokes are not cancelled, so the first one pending restores full speed 2
			// seconds after its own hit and ends every slow stacked since.
			Invoke("flySlow", 2);
		}
		else if(functionCall.WeaponAttribute == 3 && EImmuneType != EImmune.fireImmune)
		{
			StartCoroutine("fireAttribute", enemyHealth);
		}
		else if(functionCall.WeaponAttribute == 4 && EImmuneType != EImmune.darkImmune)
		{
			StopCoroutine("darkDel");
			EDebuff[3].SetActiveRecursively(true);
			StartCoroutine("darkDel");
			StopCoroutine("InfectionDel");
			infection = 1;
		}
	}

	/// <summary>
	/// Each of these hides one effect after 2 seconds; a new hit stops it by name first, so the
	/// effect stays up for 2 seconds from the latest hit.
	/// </summary>
	public virtual IEnumerator posionDel()
	{
		yield return new WaitForSeconds(2f);
		EDebuff[0].SetActiveRecursively(false);
	}
	
	public virtual IEnumerator darkDel()
	{
		yield return new WaitForSeconds(2f);
		EDebuff[3].SetActiveRecursively(false);
	}

	public virtual IEnumerator iceDel()
	{
		yield return new WaitForSeconds(2f);
		EDebuff[1].SetActiveRecursively(false);
	}
	
	/// <summary>
	/// The dragon ice effect lasts 4 seconds, matching the flySlow that DragonIce schedules.
	/// </summary>
	public virtual IEnumerator DragoniceDel()
	{
		yield return new WaitForSeconds(4f);
		EDebuff[1].SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Hides all five effects, the text popup included; it runs on death and every frame while
	/// off-screen.
	/// </summary>
	public virtual void Dbuffdead()
	{
		for(int i=0; i<EDebuff.Length; i++)
		{
			EDebuff[i].SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Takes 30% off the current speed, so 10 becomes 7, and saves it as the resume speed. If
	/// movespeed is 0 from a stun at that moment, 0 is saved until flySlow runs 4 seconds later.
	/// </summary>
	public virtual void DragonIce()
	{
		teammove m = moveObj.GetComponent(typeof(teammove)) as teammove;
		StopCoroutine("DragoniceDel");
		EDebuff[1].SetActiveRecursively(true);
		StartCoroutine("DragoniceDel");
		
		m.movespeed = m.movespeed - m.movespeed * 0.30f;
		m.moveslowsave = m.movespeed;
		
		Invoke("flySlow", 4);
	}
	
	public virtual IEnumerator ColorChange()
	{
		// One flash of 0.1 seconds. The throw and stay versions flash two and three times, and
		// overlapping copies simply overwrite the color.
		renderer.material.SetColor("_Color", new Color(0.85f, 0.85f, 0.85f, 1f));
		yield return new WaitForSeconds(0.1f);
		renderer.material.SetColor("_Color", Color.gray);
	}
	
	public virtual IEnumerator ColorChangethrow()
	{
		renderer.material.SetColor("_Color", new Color(0.85f, 0.85f, 0.85f, 1f));
		yield return new WaitForSeconds(0.1f);
		renderer.material.SetColor("_Color", Color.gray);
		yield return new WaitForSeconds(0.1f);
		renderer.material.SetColor("_Color", new Color(0.85f, 0.85f, 0.85f, 1f));
		yield return new WaitForSeconds(0.1f);
		renderer.material.SetColor("_Color", Color.gray);
	}
	
	public virtual IEnumerator ColorChangeStay()
	{
		renderer.material.SetColor("_Color", new Color(0.85f, 0.85f, 0.85f, 1f));
		yield return new WaitForSeconds(0.1f);
		renderer.material.SetColor("_Color", Color.gray);
		yield return new WaitForSeconds(0.1f);
		renderer.material.SetColor("_Color", new Color(0.85f, 0.85f, 0.85f, 1f));
		yield return new WaitForSeconds(0.1f);
		renderer.material.SetColor("_Color", Color.gray);
		yield return new WaitForSeconds(0.1f);
		renderer.material.SetColor("_Color", new Color(0.85f, 0.85f, 0.85f, 1f));
		yield return new WaitForSeconds(0.1f);
		renderer.material.SetColor("_Color", Color.gray);
	}

	public virtual void AddText()
	{
		DropChance_Text = Random.Range(1, 101);
		// Rolls 1 to 100, giving an 80% chance, and skips while the popup is already showing;
		// nothing here hides it except Dbuffdead.
		if(DropChance_Text <= 80 && !EDebuff[4].active)
		{
			EDebuff[4].SetActiveRecursively(true);
			EDebuff[4].animation.Play();
		}
	}

	/// <summary>
	/// Each tag block runs on its own check, and only the first three blocks play the hit sound and
	/// spawn HitFx. Every damaging block sets movespeed to 0 and schedules flyStun after stun
	/// seconds.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		teammove m = moveObj.GetComponent(typeof(teammove)) as teammove;
		
		if(col.CompareTag("rifle") || col.CompareTag("Explosion") || col.CompareTag("Throw"))
		{
			if(healthType != enemyHealth.adddead)
				AddText();
			
			StartCoroutine("ColorChange");
			
			if(healthType == enemyHealth.enemyHealth1_2)
			{
				enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyHealth1_2);
				// The same divisor goes to AttriAttack, so any delayed attribute damage is scaled
				// like the hit.
				AttriAttack(functionCall.enemyHealth1_2);
			}
			else if(healthType == enemyHealth.enemyHealth3)
			{
				enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyHealth3);
				AttriAttack(functionCall.enemyHealth3);
			}
			else if(healthType == enemyHealth.enemyHealth4)
			{
				enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyHealth4);
				AttriAttack(functionCall.enemyHealth4);
			}
			else if(healthType == enemyHealth.enemybossHealth)
			{
				enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyBossHealth);
				AttriAttack(functionCall.enemyBossHealth);
			}
			else if(healthType == enemyHealth.dropBoxmonster)
			{
				// A drop-box monster takes WeaponDamage divided by the boss divisor and then by
				// 50; its draco, dragon, contact and stay branches use WeaponDamage in the same
				// way.
				enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyBossHealth)/50f;
				AttriAttack(functionCall.enemyBossHealth);
			}
			else if(healthType == enemyHealth.enemyBossDraco)
			{
				enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyBossDraco);
				AttriAttack(functionCall.enemyBossDraco);
			}
			else if(healthType == enemyHealth.dropBox)
			{
				enemy_life_gage.Value = 0;
			}
			else if(healthType == enemyHealth.adddead)
			{

			}
			
			(functionCall.monsterSound[1].GetComponent(typeof(sound_shoot)) as sound_shoot).Pangsound_m();
			// HitFxSpawn is sent with no position.
			functionCall.SendMessage("HitFxSpawn");
			m.movespeed = 0;
			
			Invoke("flyStun", stun);
		}
		
		if(col.CompareTag("draco_weapon"))
		{
			StartCoroutine("ColorChange");
			
			if(healthType == enemyHealth.enemyHealth1_2)
			{
				enemy_life_gage.Value -= (functionCall.DracoDamage / functionCall.enemyHealth1_2);
				DAttriAttack(functionCall.enemyHealth1_2);
			}
			else if(healthType == enemyHealth.enemyHealth3)
			{
				enemy_life_gage.Value -= (functionCall.DracoDamage / functionCall.enemyHealth3);
				DAttriAttack(functionCall.enemyHealth3);
			}
			else if(healthType == enemyHealth.enemyHealth4)
			{
				enemy_life_gage.Value -= (functionCall.DracoDamage / functionCall.enemyHealth4);
				DAttriAttack(functionCall.enemyHealth4);
			}
			else if(healthType == enemyHealth.enemybossHealth)
			{
				enemy_life_gage.Value -= (functionCall.DracoDamage / functionCall.enemyBossHealth);
				DAttriAttack(functionCall.enemyBossHealth);
			}
			else if(healthType == enemyHealth.dropBoxmonster)
			{
				enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyBossHealth)/50f;
				DAttriAttack(functionCall.enemyBossHealth);
			}
			else if(healthType == enemyHealth.enemyBossDraco)
			{
				enemy_life_gage.Value -= (functionCall.DracoDamage / functionCall.enemyBossDraco);
				DAttriAttack(functionCall.enemyBossDraco);
			}
			else if(healthType == enemyHealth.dropBox)
			{
				enemy_life_gage.Value = 0;
			}
			else if(healthType == enemyHealth.adddead)
			{
				
			}
			
			(functionCall.monsterSound[1].GetComponent(typeof(sound_shoot)) as sound_shoot).Pangsound_m();
			functionCall.SendMessage("HitFxSpawn");
			m.movespeed = 0;
			
			Invoke("flyStun", stun);
		}
		
		// Dragon fire shows the fire effect and the popup, then deals DragonDamage, with no
		// attribute follow-up.
		if(col.CompareTag("dragon_fire_skill"))
		{
			if(healthType != enemyHealth.adddead)
			{
				DragonFiredebuff();
				AddText();
			}
			StartCoroutine("ColorChange");
			
			if(healthType == enemyHealth.enemyHealth1_2)
				enemy_life_gage.Value -= (functionCall.DragonDamage / functionCall.enemyHealth1_2);
			else if(healthType == enemyHealth.enemyHealth3)
				enemy_life_gage.Value -= (functionCall.DragonDamage / functionCall.enemyHealth3);
			else if(healthType == enemyHealth.enemyHealth4)
				enemy_life_gage.Value -= (functionCall.DragonDamage / functionCall.enemyHealth4);
			else if(healthType == enemyHealth.enemybossHealth)
				enemy_life_gage.Value -= (functionCall.DragonDamage / functionCall.enemyBossHealth);
			else if(healthType == enemyHealth.dropBoxmonster)
				enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyBossHealth)/50f;
			else if(healthType == enemyHealth.enemyBossDraco)
				enemy_life_gage.Value -= (functionCall.DragonDamage / functionCall.enemyBossDraco);
			else if(healthType == enemyHealth.dropBox)
			{
				enemy_life_gage.Value = 0;
			}
			else if(healthType == enemyHealth.adddead)
			{
				
			}
			
			(functionCall.monsterSound[1].GetComponent(typeof(sound_shoot)) as sound_shoot).Pangsound_m();
			functionCall.SendMessage("HitFxSpawn");
			m.movespeed = 0;
			
			Invoke("flyStun", stun);
		}
		// On entry the ice bolt only slows; its damage comes from OnTriggerStay while it overlaps.
		if(col.CompareTag("dragon_ice_bolt"))
		{
			if(healthType != enemyHealth.adddead)
			{
				DragonIce();
				AddText();
			}
		}
		if(!player.Shieldon)
		{
			// && binds tighter than ||, so touching Player counts only while playerHit is false,
			// and touching draco always counts; both are skipped while the shield is on.
			if(col.CompareTag("Player") && !functionCall.playerHit || col.CompareTag("draco"))
			{
				StartCoroutine("ColorChange");
				
				if(healthType == enemyHealth.enemyHealth1_2)
					enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyHealth1_2);
				else if(healthType == enemyHealth.enemyHealth3)
					enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyHealth3);
				else if(healthType == enemyHealth.enemyHealth4)
					enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyHealth4);
				else if(healthType == enemyHealth.enemybossHealth)
					enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyBossHealth);
				else if(healthType == enemyHealth.dropBoxmonster)
					enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyBossHealth)/50f;
				else if(healthType == enemyHealth.enemyBossDraco)
					enemy_life_gage.Value -= (functionCall.WeaponDamage / functionCall.enemyBossDraco);
				else if(healthType == enemyHealth.dropBox)
				{
					enemy_life_gage.Value = 0;
				}
				else if(healthType == enemyHealth.adddead)
				{
					
				}
				
				// Records where the contact happened on gameManger.
				functionCall.WeaponPosition = transform.position;
				m.movespeed = 0;
				
				Invoke("flyStun", stun);
			}
		}
	}

	/// <summary>
	/// Runs every physics step while overlapping, removing 1% of the hit value each step:
	/// DragonDamage 100 against a divisor of 50 takes 0.02 per step, 50 steps from full. Each step
	/// sets speed back to 0, so the enemy stays stopped until stun seconds after the overlap ends.
	/// </summary>
	public virtual void OnTriggerStay(Collider col)
	{
		teammove m = moveObj.GetComponent(typeof(teammove)) as teammove;
		
		if(col.CompareTag("ExplosionCollider") || col.CompareTag("dragon_breath_skill"))
		{
			if(healthType != enemyHealth.adddead)
				DragonFiredebuff();
			StartCoroutine("ColorChangeStay");
			
			if(healthType == enemyHealth.enemyHealth1_2)
				enemy_life_gage.Value -= (0.01f * functionCall.DragonDamage / functionCall.enemyHealth1_2);
			else if(healthType == enemyHealth.enemyHealth3)
				enemy_life_gage.Value -= (0.01f * functionCall.DragonDamage / functionCall.enemyHealth3);
			else if(healthType == enemyHealth.enemyHealth4)
				enemy_life_gage.Value -= (0.01f * functionCall.DragonDamage / functionCall.enemyHealth4);
			else if(healthType == enemyHealth.enemybossHealth)
				enemy_life_gage.Value -= (0.01f * functionCall.DragonDamage / functionCall.enemyBossHealth);
			else if(healthType == enemyHealth.dropBoxmonster)
				enemy_life_gage.Value -= (0.01f * functionCall.WeaponDamage / functionCall.enemyBossHealth)/50;
			else if(healthType == enemyHealth.enemyBossDraco)
				enemy_life_gage.Value -= (0.01f * functionCall.DragonDamage / functionCall.enemyBossDraco);
			else if(healthType == enemyHealth.dropBox)
			{
				enemy_life_gage.Value = 0;
			}
			else if(healthType == enemyHealth.adddead)
			{
				
			}
				
			m.movespeed = 0;
		
			Invoke("flyStun", stun);
		}
		
		if(col.CompareTag("dragon_ice_bolt"))
		{
			StartCoroutine("ColorChangeStay");
			
			if(healthType == enemyHealth.enemyHealth1_2)
				enemy_life_gage.Value -= (0.01f * functionCall.DragonDamage / functionCall.enemyHealth1_2);
			else if(healthType == enemyHealth.enemyHealth3)
				enemy_life_gage.Value -= (0.01f * functionCall.DragonDamage / functionCall.enemyHealth3);
			else if(healthType == enemyHealth.enemyHealth4)
				enemy_life_gage.Value -= (0.01f * functionCall.DragonDamage / functionCall.enemyHealth4);
			else if(healthType == enemyHealth.enemybossHealth)
				enemy_life_gage.Value -= (0.01f * functionCall.DragonDamage / functionCall.enemyBossHealth);
			else if(healthType == enemyHealth.dropBoxmonster)
				enemy_life_gage.Value -= (0.01f * functionCall.WeaponDamage / functionCall.enemyBossHealth)/50;
			else if(healthType == enemyHealth.enemyBossDraco)
				enemy_life_gage.Value -= (0.01f * functionCall.DragonDamage / functionCall.enemyBossDraco);
			else if(healthType == enemyHealth.dropBox)
			{
				enemy_life_gage.Value = 0;
			}
			else if(healthType == enemyHealth.adddead)
			{
				
			}

			m.movespeed = 0;
			
			Invoke("flyStun", stun);
		}
		
		// A throw deals its full hit once in OnTriggerEnter, then 1% per step here for as long as
		// it overlaps.
		if(col.CompareTag("Throw"))
		{
			StartCoroutine("ColorChangethrow");
			
			if(healthType == enemyHealth.enemyHealth1_2)
				enemy_life_gage.Value -= (0.01f * functionCall.WeaponDamage / functionCall.enemyHealth1_2);
			else if(healthType == enemyHealth.enemyHealth3)
				enemy_life_gage.Value -= (0.01f * functionCall.WeaponDamage / functionCall.enemyHealth3);
			else if(healthType == enemyHealth.enemyHealth4)
				enemy_life_gage.Value -= (0.01f * functionCall.WeaponDamage / functionCall.enemyHealth4);
			else if(healthType == enemyHealth.enemybossHealth)
				enemy_life_gage.Value -= (0.01f * functionCall.WeaponDamage / functionCall.enemyBossHealth);
			else if(healthType == enemyHealth.dropBoxmonster)
				enemy_life_gage.Value -= (0.01f * functionCall.WeaponDamage / functionCall.enemyBossHealth)/50;
			else if(healthType == enemyHealth.enemyBossDraco)
				enemy_life_gage.Value -= (0.01f * functionCall.WeaponDamage / functionCall.enemyBossDraco);
			else if(healthType == enemyHealth.dropBox)
			{
				enemy_life_gage.Value = 0;
			}
			else if(healthType == enemyHealth.adddead)
			{
				
			}
				
			m.movespeed = 0;
			
			Invoke("flyStun", stun);
		}
	}

	/// <summary>
	/// Shares fireDel with fireAttribute, so whichever fire source comes last sets when the effect
	/// hides.
	/// </summary>
	public virtual void DragonFiredebuff()
	{
		StopCoroutine("fireDel");
		EDebuff[2].SetActiveRecursively(true);
		StartCoroutine("fireDel");
	}	
	
	public virtual void flyStun()
	{
		teammove m = moveObj.GetComponent(typeof(teammove)) as teammove;
		// Resumes at moveslowsave, so a frosted enemy comes out of a stun still slowed.
		m.movespeed = m.moveslowsave;
	}
	
	public virtual void flySlow()
	{
		teammove m = moveObj.GetComponent(typeof(teammove)) as teammove;
		// Restores the base speed to both fields, which ends every stacked slow at once.
		m.movespeed = m.movespeedsave;
		m.moveslowsave = m.movespeedsave;
	}

}
