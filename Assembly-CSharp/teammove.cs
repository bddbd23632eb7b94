/*
 * Moves one enemy each frame by the pattern in enemyType, and runs stage-specific boss phases
 * keyed on mapmove.stageLevel and the health bar enemy_life_gage[0]. Start randomizes the speed
 * and, for the paired up/down types, picks a side and a spawn point. Update then starts the
 * enemyMove and enemyDie routines by name and calls every phase check, each of which returns
 * without effect unless its stage and type match. Each phase keeps a counter that only steps
 * downward (0, -1, -2, …), so each health threshold fires once. Phases raise flags on gameManger
 * that timed coroutines later clear, while enemyDie and _enemydie handle leaving the screen and
 * being killed.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Movement patterns read by enemyMove. The Re variants are mirror images that reverse() and
/// TopDownreverse() swap between at random, and the phase code rewrites enemyType at runtime, so
/// the inspector value is only the starting pattern.
/// </summary>
public enum EnemyMove{ Rush01, Rush02, TopPass, TopPassRe, TopDown, unitTopDown, unitTopDownRe, unitRandom, BossunitRandom, BossCheck, Norush, follow}

[System.Serializable]
public class teammove : MonoBehaviour
{
    /// <summary>
    /// Current pattern. bossRush, boss36Rushoff and Boss36Rushdelay overwrite it, for example
    /// TopDown to Rush02 and back, or BossunitRandom to Rush02 and back.
    /// </summary>
    public EnemyMove enemyType;
    /// <summary>
    /// Holds 1 or 2. Random.Range with int bounds excludes the upper bound, so Random.Range(1,3)
    /// never returns 3.
    /// </summary>
    int Reverse;
    /// <summary>
    /// Wave counter shared by bossUnitSpawn, bossSpawnDel and the stage 43 skill. It starts at 0
    /// and only decreases, and each value enables the next lower health threshold.
    /// </summary>
    int unitcall;
    /// <summary>
    /// Stage 45 counter, stepped from 0 down to -3 by BossSkillOff.
    /// </summary>
    int BossBomb;
    /// <summary>
    /// Stage 12 rush counter, 0 to -4. It steps only after a rush has carried the boss past x -10.
    /// </summary>
    int BossRush;
    /// <summary>
    /// Stage 21 cast counter, 0 to -5, one step per health band.
    /// </summary>
    int BlizzardCall;
    /// <summary>
    /// Stage 24 cast counter, 0 to -5, with the same banding as BlizzardCall.
    /// </summary>
    int bossSkill24;
    /// <summary>
    /// Records which way the follow child faces. Because it starts true, the child's first flip
    /// happens when the player is to the right of this enemy.
    /// </summary>
    bool rotatebreak = true;
    /// <summary>
    /// The first rush delay in Boss36Rushdelay is 5 s. After one rush has fired this flag is false,
    /// and later delays are 4 s.
    /// </summary>
    bool boss36Rushdelay = true;
    /// <summary>
    /// Wander velocity written by SetVel and SetVelXY. enemyMove applies it scaled by 1.5.
    /// </summary>
    public Vector3 vel;
    /// <summary>
    /// Seconds between random velocity rerolls in the wander patterns.
    /// </summary>
    public float switchDirection = 3;
    /// <summary>
    /// Accumulates Time.deltaTime toward switchDirection. It is zeroed on each reroll and on each
    /// bound hit.
    /// </summary>
    public float curTime;

    /// <summary>
    /// TopDownC and TopDownCC are always set and cleared together. Both false means the first leg,
    /// which is downward for TopDown and unitTopDown and upward for unitTopDownRe. Both true means
    /// the return leg.
    /// </summary>
    public bool TopDownC;
    public bool TopDownCC;
    /// <summary>
    /// False while a TopPass or TopPassRe enemy is entering toward the middle. It turns true once
    /// the enemy crosses y 2 (or -2), after which the enemy heads back out.
    /// </summary>
    public bool TopPassC;
    /// <summary>
    /// False while a unitRandom enemy slides in from the right. It turns true once the enemy
    /// reaches its wander box.
    /// </summary>
    public bool UnitRandomC;
    /// <summary>
    /// The same entry/wander switch as UnitRandomC, used for BossunitRandom.
    /// </summary>
    public bool BossUnitRandomC;
    /// <summary>
    /// Selects the left wander box (x -8 to 2) instead of x 2.5 to 6.5. On stages 25 and 31 it also
    /// makes stage25spawn hold the enemy in place.
    /// </summary>
    public bool RandomUnittwo;
	
	/// <summary>
	/// When true, leaving the left edge does not add to gameManger.monsterCount.
	/// </summary>
	public bool teamMonster	;
	/// <summary>
	/// Set once a BossCheck enemy has passed below x 4.5. From then on BossMove stops its leftward
	/// drift.
	/// </summary>
	public bool bossMinmove;

    /// <summary>
    /// Replaced in Start by a random value between minmovespeed and maxmovespeed, for example
    /// anywhere from 3 to 5.1. The phases later force it to 0, 1, 3 or 10.
    /// </summary>
    public float movespeed = 4;
    public float minmovespeed = 3;
    public float maxmovespeed = 5.1f;
    /// <summary>
    /// Both this field and moveslowsave receive the randomized starting speed in Start.
    /// </summary>
    public float movespeedsave;
    public float moveslowsave;

    public float respawnTime;

    /// <summary>
    /// Only index 0 is read. Its Value is the health fraction (1 is full), compared against every
    /// phase threshold and reset to 1 by respawn.
    /// </summary>
    public UIProgressBar[] enemy_life_gage;
        
    /// <summary>
    /// Order matters here. The speed is drawn first, then reverse and TopDownreverse may move the
    /// enemy, and only afterward do the BossCheck and TopDown lines override speed or position.
    /// </summary>
    public virtual void Start()
    {

        movespeed = Random.Range(minmovespeed,maxmovespeed);
        movespeedsave = movespeed;
        moveslowsave = movespeed;
        reverse();
        TopDownreverse();
        // A BossCheck enemy enters at a fixed slow speed of 1, whatever was drawn above.
        if(enemyType==EnemyMove.BossCheck)
            movespeed=1;
        if(enemyType==EnemyMove.TopDown)
            transform.position = new Vector3(7,7,0);
        // Runs after the general TopDown placement, so on stage 7 the start x becomes 5 instead of
        // 7.
        if(enemyType==EnemyMove.TopDown&&mapmove.stageLevel==7)
            transform.position = new Vector3(5,7,0);
    }
	
	
	/// <summary>
	/// Every call draws a new Reverse, but only TopPass and TopPassRe enemies act on it. A 1 makes
	/// the enemy TopPass at y 8 (above the screen, moving down first). A 2 makes it TopPassRe at y
	/// -8 (below, moving up first). Other types keep their type and position.
	/// </summary>
	public virtual void reverse(){
		Reverse =Random.Range(1,3);
        if((enemyType == EnemyMove.TopPass)||(enemyType == EnemyMove.TopPassRe))            
		 if(Reverse==1)
		{enemyType = EnemyMove.TopPass;                        
			transform.position = new Vector3(4,8,0);
		}
		else if(Reverse==2)
		{enemyType = EnemyMove.TopPassRe;			
		transform.position = new Vector3(4,-8,0);
		}
	}
	
	/// <summary>
	/// The vertical-patrol counterpart of reverse. A 1 makes a unitTopDown enemy at (7,8,0), and a
	/// 2 makes a unitTopDownRe enemy at (7,-8,0). Other types are left as they are.
	/// </summary>
	public virtual void TopDownreverse(){
		Reverse = Random.Range(1,3);
        if((enemyType == EnemyMove.unitTopDown)||(enemyType == EnemyMove.unitTopDownRe))
            if(Reverse==1)
			{enemyType = EnemyMove.unitTopDown;
			transform.position = new Vector3(7,8,0);
			}
            else if(Reverse==2)
			{enemyType = EnemyMove.unitTopDownRe;
			transform.position = new Vector3(7,-8,0);
			}
	}
	
	public virtual void Update(){

		// A fresh enemyMove routine starts every frame, and everything before its first yield runs
		// right away inside this call. Only the Rush02 charge yields, so that branch finishes one
		// second after the frame that started it.
		StartCoroutine("enemyMove");
		StartCoroutine("enemyDie");
        // Add waves are checked only while gameManger.playerCheck is true.
        if (gameManger.playerCheck == true)
            bossUnitSpawn();
        // Unity names an instantiated prefab copy with the "(Clone)" suffix, so the stage 12 rush
        // logic runs only on an object spawned from the prefab named 12_2.
        if (gameObject.name == "12_2(Clone)" && gameObject.active == true)
            bossRush();
        BlizzardSpawn();
        BossSkill24();
        stage25spawn();
        // The rush timer for stages 36/39/48 is driven only while a boss is flagged.
        if (gameManger.BossCheck == true)
            boss36Rush();
        BossSkill43();
	}
	
	/// <summary>
	/// Acts only on RandomUnittwo enemies on stages 25 and 31. The speed is held at 0 until myTimer
	/// reaches BossSpawnTime, and set to 3 between 2 and 3 s after it. Example: with BossSpawnTime
	/// 40, the enemy stays frozen while myTimer &lt; 40. Its speed is left at 0 from 40 to 42, and
	/// becomes 3 once 42 &lt; myTimer &lt; 43. Since SetVel and SetVelXY scale by movespeed, the
	/// wander velocity they produce is zero while the speed is 0.
	/// </summary>
	public virtual void stage25spawn(){
		gameManger gameManger = (gameManger)GameObject.Find ("gameManger").GetComponent (typeof(gameManger));
		if(mapmove.stageLevel==25&&RandomUnittwo==true||mapmove.stageLevel==31&&RandomUnittwo==true)
		{
			if(gameManger.myTimer<mapmove.BossSpawnTime){
			movespeed = 0f;
			}
			if(gameManger.myTimer>mapmove.BossSpawnTime+2f&&gameManger.myTimer<mapmove.BossSpawnTime+3f){
			movespeed = 3f;
			}
		}
	}

    /// <summary>
    /// On stage 12, each band of lost health (below 0.75, 0.5, 0.25, 0.1) triggers one rush. While
    /// a band holds, the boss is Rush02 at speed 10 and Dash is called every frame. Once it passes
    /// x -10, the counter steps and bossRushoff puts it back as TopDown on the right. Example: at
    /// health 0.2 with BossRush 0, the first band fires. After the reset, BossRush is -1 and 0.2
    /// &lt; 0.5, so a second rush follows at once.
    /// </summary>
    public virtual void bossRush()
    {
        targeting targeting = (targeting)GameObject.Find("targetWeapon_12").GetComponent(typeof(targeting));
        // The outer condition covers the whole else-if chain, so the rush continues while the type
        // is Rush02 as well as TopDown.
        if (((enemyType == EnemyMove.TopDown && mapmove.stageLevel == 12) || (enemyType == EnemyMove.Rush02 && mapmove.stageLevel == 12)))
            if (enemy_life_gage[0].Value < 0.75f && BossRush == 0)
            {
                enemyType = EnemyMove.Rush02;
                movespeed = 10;
                targeting.Dash();
                // The counter steps only after the boss has crossed the left edge, so the same
                // band keeps rushing every frame until then.
                if (transform.position.x < -10)
                {
                    BossRush = -1;
                    bossRushoff();
                }
            }
            else if (enemy_life_gage[0].Value < 0.5f && BossRush == -1)
            {
                enemyType = EnemyMove.Rush02;
                movespeed = 10;
                targeting.Dash();
                if (transform.position.x < -10)
                {
                    BossRush = -2;
                    bossRushoff();
                }
            }
            else if (enemy_life_gage[0].Value < 0.25f && BossRush == -2)
            {
                enemyType = EnemyMove.Rush02;
                movespeed = 10;
                targeting.Dash();
                if (transform.position.x < -10)
                {
                    BossRush = -3;
                    bossRushoff();
                }
            }
            else if (enemy_life_gage[0].Value < 0.1f && BossRush == -3)
            {
                enemyType = EnemyMove.Rush02;
                movespeed = 10;
                targeting.Dash();
                if (transform.position.x < -10)
                {
                    BossRush = -4;
                    bossRushoff();
                }
            }
    }

    /// <summary>
    /// Runs on stages 36, 39 and 48. Past x -10, all pending Boss36Rushdelay copies are stopped by
    /// name and the boss is reset. Otherwise a new copy is started each frame while BossCheck
    /// holds, so many copies are waiting at once. The earliest one begins the rush 5 s after the
    /// first start, or 4 s on later cycles.
    /// </summary>
    public virtual void boss36Rush()
    {
        if (((enemyType == EnemyMove.BossunitRandom && mapmove.stageLevel == 36) || (enemyType == EnemyMove.Rush02 && mapmove.stageLevel == 36) || (enemyType == EnemyMove.BossunitRandom && mapmove.stageLevel == 39) || (enemyType == EnemyMove.Rush02 && mapmove.stageLevel == 39) || (enemyType == EnemyMove.BossunitRandom && mapmove.stageLevel == 48) || (enemyType == EnemyMove.Rush02 && mapmove.stageLevel == 48)))
            if (transform.position.x < -10)
            {
                StopCoroutine("Boss36Rushdelay");
                boss36Rushoff();
            }
            else if (transform.position.x > -10) { 
            if (gameManger.BossCheck == false) 
                StopCoroutine("Boss36Rushdelay");
            if (gameManger.BossCheck == true)
                StartCoroutine("Boss36Rushdelay");
            }
    }
    /// <summary>
    /// Ends a rush. The boss is put back at (10,7,0), its weapon returns to the "fly" clip, and it
    /// becomes BossunitRandom at speed 3. gameManger.Boss36Speed mirrors each speed change.
    /// </summary>
    public virtual void boss36Rushoff()
    {
        gameManger gameManger = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));
        targeting _fly = (targeting)GameObject.Find("targetWeapon_dash").GetComponent(typeof(targeting));
        movespeed = 0;
    
        gameManger.Boss36Speed = 0;
        transform.position = new Vector3(10, 7, 0);
        if (GameObject.Find("targetWeapon_dash").active == true)
            _fly.aniclipattack.Play("fly", PlayMode.StopAll);
        enemyType = EnemyMove.BossunitRandom;
        movespeed = 3;
        gameManger.Boss36Speed = 3;
    }
    /// <summary>
    /// Waits, then switches to Rush02 at speed 10 and publishes 10 to Boss36Speed. It clears
    /// boss36Rushdelay so that later cycles wait 4 s.
    /// </summary>
    public virtual IEnumerator Boss36Rushdelay()
    {
        gameManger functionCall = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));
        targeting _fly = (targeting)GameObject.Find("targetWeapon_dash").GetComponent(typeof(targeting));

        if (boss36Rushdelay == true)
            yield return new WaitForSeconds(5f);
        else if (boss36Rushdelay == false)
            yield return new WaitForSeconds(4f);

        enemyType = EnemyMove.Rush02;
        // GameObject.active is the legacy active flag, so Dash is called only while the dash
        // weapon object is enabled.
        if (GameObject.Find("targetWeapon_dash").active == true)
            _fly.Dash();
        movespeed = 10;
        functionCall.Boss36Speed = 10;
        boss36Rushdelay = false;
    }

    /// <summary>
    /// On stage 21, casts the special attack once per health band (below 0.8, 0.6, 0.45, 0.3, 0.1)
    /// and raises gameManger.Blizzard. Example: if one hit takes health from 0.9 to 0.5, the 0.8
    /// band fires this frame and the 0.6 band fires the next frame. The second cast restarts the 7
    /// s timer.
    /// </summary>
    public virtual void BlizzardSpawn()
    {
        if (enemyType == EnemyMove.BossunitRandom && mapmove.stageLevel == 21 && gameManger.BossCheck == true)
        {
            targeting targeting = (targeting)GameObject.Find("targetWeapon_21").GetComponent(typeof(targeting));
            // The else-if chain lets at most one band fire per frame, and the counter must match,
            // so the bands fire strictly in order.
            if (enemy_life_gage[0].Value < 0.8f && BlizzardCall == 0)
            {
                gameManger.Blizzard = true;
                targeting.AttackType = AttackT.special;
                targeting.Attack();
                BlizzardCall = -1;
                // Blizzardoff clears the flag 7 s after the cast; a later cast stops the earlier
                // timer first. BlizzardAnioff returns the weapon to AttackT.none once the special
                // clip has played.
                StartCoroutine("Blizzardoff");
                StartCoroutine("BlizzardAnioff");
            }
            else if (enemy_life_gage[0].Value < 0.6f && BlizzardCall == -1)
            {
                gameManger.Blizzard = true;
                targeting.AttackType = AttackT.special;
                targeting.Attack();
                BlizzardCall = -2;
                StopCoroutine("Blizzardoff");
                StartCoroutine("Blizzardoff");
                StartCoroutine("BlizzardAnioff");
            }
            else if (enemy_life_gage[0].Value < 0.45f && BlizzardCall == -2)
            {
                gameManger.Blizzard = true;
                targeting.AttackType = AttackT.special;
                targeting.Attack();
                BlizzardCall = -3;
                StopCoroutine("Blizzardoff");
                StartCoroutine("Blizzardoff");
                StartCoroutine("BlizzardAnioff");
            }
            else if (enemy_life_gage[0].Value < 0.3f && BlizzardCall == -3)
            {
                gameManger.Blizzard = true;
                targeting.AttackType = AttackT.special;
                targeting.Attack();
                BlizzardCall = -4;
                StopCoroutine("Blizzardoff");
                StartCoroutine("Blizzardoff");
                StartCoroutine("BlizzardAnioff");
            }
            else if (enemy_life_gage[0].Value < 0.1f && BlizzardCall == -4)
            {
                gameManger.Blizzard = true;
                targeting.AttackType = AttackT.special;
                targeting.Attack();
                BlizzardCall = -5;
                StopCoroutine("Blizzardoff");
                StartCoroutine("Blizzardoff");
                StartCoroutine("BlizzardAnioff");
            }
        }
        else if(enemyType == EnemyMove.BossunitRandom && mapmove.stageLevel == 21 && gameManger.BossCheck == false)
            gameManger.Blizzard = false;
    }
    /// <summary>
    /// Waits the length of the weapon's "special" clip before resetting its AttackType.
    /// </summary>
    public virtual IEnumerator BlizzardAnioff()
    {
        targeting functionCall = (targeting)GameObject.Find("targetWeapon_21").GetComponent(typeof(targeting));
        yield return new WaitForSeconds(functionCall.aniclipattack["special"].length);
        functionCall.AttackType = AttackT.none;
    }
    /// <summary>
    /// Clears the shared blizzard flag 7 s after the latest cast.
    /// </summary>
    public virtual IEnumerator Blizzardoff()
    {
        yield return new WaitForSeconds(7f);
        gameManger.Blizzard = false;
    }

    /// <summary>
    /// The stage 24 counterpart of BlizzardSpawn, with the same bands. Here the off-timer is
    /// stopped before the flag is raised again, and each cast keeps Bossskill24 up for 5 s.
    /// </summary>
    public virtual void BossSkill24()
    {
        if (enemyType == EnemyMove.BossunitRandom && mapmove.stageLevel == 24 && gameManger.BossCheck == true)
        {
            targeting targeting = (targeting)GameObject.Find("targetWeapon_24").GetComponent(typeof(targeting));
            if (enemy_life_gage[0].Value < 0.8f && bossSkill24 == 0)
            {
                gameManger.Bossskill24 = true;
                targeting.AttackType = AttackT.special;
                targeting.Attack();
                bossSkill24 = -1;
                StartCoroutine("BossSkill24Off");
                StartCoroutine("BossSkill24Anioff");
            }
            else if (enemy_life_gage[0].Value < 0.6f && bossSkill24 == -1)
            {
                StopCoroutine("BossSkill24Off");
                gameManger.Bossskill24 = true;
                targeting.AttackType = AttackT.special;
                targeting.Attack();
                bossSkill24 = -2;
                StartCoroutine("BossSkill24Off");
                StartCoroutine("BossSkill24Anioff");
            }
            else if (enemy_life_gage[0].Value < 0.45f && bossSkill24 == -2)
            {
                StopCoroutine("BossSkill24Off");
                gameManger.Bossskill24 = true;
                targeting.AttackType = AttackT.special;
                targeting.Attack();
                bossSkill24 = -3;
                StartCoroutine("BossSkill24Off");
                StartCoroutine("BossSkill24Anioff");
            }
            else if (enemy_life_gage[0].Value < 0.3f && bossSkill24 == -3)
            {
                StopCoroutine("BossSkill24Off");
                gameManger.Bossskill24 = true;
                targeting.AttackType = AttackT.special;
                targeting.Attack();
                bossSkill24 = -4;
                StartCoroutine("BossSkill24Off");
                StartCoroutine("BossSkill24Anioff");
            }
            else if (enemy_life_gage[0].Value < 0.1f && bossSkill24 == -4)
            {
                StopCoroutine("BossSkill24Off");
                gameManger.Bossskill24 = true;
                targeting.AttackType = AttackT.special;
                targeting.Attack();
                bossSkill24 = -5;
                StartCoroutine("BossSkill24Off");
                StartCoroutine("BossSkill24Anioff");
            }
        }
        else if (enemyType == EnemyMove.BossunitRandom && mapmove.stageLevel == 24 && gameManger.BossCheck == false)
            gameManger.Bossskill24 = false;
    }

    /// <summary>
    /// After the "special" clip has had time to play, this crossfades the weapon back to "fly",
    /// which BlizzardAnioff does not do, and resets its AttackType.
    /// </summary>
    public virtual IEnumerator BossSkill24Anioff()
    {
        targeting functionCall = (targeting)GameObject.Find("targetWeapon_24").GetComponent(typeof(targeting));
        yield return new WaitForSeconds(functionCall.aniclipattack["special"].length);
        functionCall.aniclipattack.CrossFade("fly");
        functionCall.AttackType = AttackT.none;
    }
    /// <summary>
    /// Clears Bossskill24 5 s after the latest cast.
    /// </summary>
    public virtual IEnumerator BossSkill24Off()
    {
        yield return new WaitForSeconds(5f);
        gameManger.Bossskill24 = false;
    }

    /// <summary>
    /// Acts only once at least one rush has completed (BossRush -1 to -4). It moves the boss to
    /// (10,7,0) as TopDown at speed 1. TopDownC and TopDownCC are not touched, so the patrol
    /// resumes whichever leg it was on.
    /// </summary>
    public virtual void bossRushoff()
    {
        targeting _targeting = (targeting)GameObject.Find("targetWeapon_12").GetComponent(typeof(targeting));
        if (BossRush == -1 || BossRush == -2 || BossRush == -3 || BossRush == -4)
        {
            _targeting.aniclipattack.Play("fly", PlayMode.StopAll);
            movespeed = 0;
            transform.position = new Vector3(10, 7, 0);
            enemyType = EnemyMove.TopDown;
            movespeed = 1;
        }
    }

    /// <summary>
    /// On stage 43, raises Bossskill43 at bands 0.8, 0.7, 0.55, 0.35 and 0.20 keyed to unitcall.
    /// While a band holds and the counter has not stepped, a new BossSkill43Off copy is started
    /// every frame.
    /// </summary>
    public virtual void BossSkill43()
    {

        if (mapmove.stageLevel == 43 && enemyType == EnemyMove.BossunitRandom && unitcall == 0 && enemy_life_gage[0].Value < 0.8f)
        {
            gameManger.Bossskill43 = true;
            StartCoroutine("BossSkill43Off");
        }
        else if (mapmove.stageLevel == 43 && enemyType == EnemyMove.BossunitRandom && unitcall == -1 && enemy_life_gage[0].Value < 0.7f)
        {
            gameManger.Bossskill43 = true;
            StartCoroutine("BossSkill43Off");
        }
	        else if (mapmove.stageLevel == 43 && enemyType == EnemyMove.BossunitRandom && unitcall == -2 && enemy_life_gage[0].Value < 0.55f)
	        {
	            gameManger.Bossskill43 = true;
	            StartCoroutine("BossSkill43Off");
	        }
	        else if (mapmove.stageLevel == 43 && enemyType == EnemyMove.BossunitRandom && unitcall == -3 && enemy_life_gage[0].Value < 0.35f)
	        {
	            gameManger.Bossskill43 = true;
	            StartCoroutine("BossSkill43Off");
	        }
	        else if (mapmove.stageLevel == 43 && enemyType == EnemyMove.BossunitRandom && unitcall == -4 && enemy_life_gage[0].Value < 0.20f)
	        {
	            gameManger.Bossskill43 = true;
	            StartCoroutine("BossSkill43Off");
	        }
    }
    public virtual IEnumerator BossSkill43Off()
    {
        yield return new WaitForSeconds(6f);
        if (gameManger.Bossskill43 == true)
        {
            // unitcall is the same counter that bossUnitSpawn uses. It only steps if the flag is
            // still raised after 6 s, and clearing the flag lets the next band fire. The band's
            // later off-timers are stopped, so the next band gets its own full 6 s.
            switch (unitcall)
            {
                // After unitcall reaches -5, no branch in BossSkill43 matches, so the skill does
                // not fire again.
                case 0:
                    unitcall = -1;
                    gameManger.Bossskill43 = false;
                    break;
                case -1:
                    unitcall = -2;
                    gameManger.Bossskill43 = false;
                    break;
                case -2:
                    unitcall = -3;
                    gameManger.Bossskill43 = false;
                    break;
                case -3:
                    unitcall = -4;
                    gameManger.Bossskill43 = false;
                    break;
                case -4:
                    unitcall = -5;
                    gameManger.Bossskill43 = false;
                    break;
            }
            StopCoroutine("BossSkill43Off");
        }
    }

    /// <summary>
    /// On stage 45, raises Bossskill45 below 0.65, 0.3 and 0.2, keyed to BossBomb values 0, -1 and
    /// -2. BossSkillOff is started by name while a band holds.
    /// </summary>
    public virtual void BossSkill45()
    {
 
        if (mapmove.stageLevel == 45 && enemyType == EnemyMove.BossunitRandom && BossBomb == 0)
        {
            if (enemy_life_gage[0].Value < 0.65f)
            {
                gameManger.Bossskill45 = true;
                StartCoroutine("BossSkillOff");
            }
        }
        else if (mapmove.stageLevel == 45 && enemyType == EnemyMove.BossunitRandom && BossBomb == -1)
        {
            if (enemy_life_gage[0].Value < 0.3f)
            {
                gameManger.Bossskill45 = true;
                StartCoroutine("BossSkillOff");
            }
        }
        else if (mapmove.stageLevel == 45 && enemyType == EnemyMove.BossunitRandom && BossBomb == -2)
        {
            if (enemy_life_gage[0].Value < 0.2f)
            {
                gameManger.Bossskill45 = true;
                StartCoroutine("BossSkillOff");
            }
        }
    }

    /// <summary>
    /// Steps BossBomb 0 → -1 → -2 → -3. At -3, BossSkill45 has no matching branch left.
    /// </summary>
    public virtual void BossSkillOff()
    {
        if (BossBomb == 0)
            BossBomb = -1;
        else if (BossBomb == -1)
            BossBomb = -2;
        else if (BossBomb == -2)
            BossBomb = -3;
    }

    /// <summary>
    /// Schedules up to three add waves as health falls, for TopDown on any stage and for
    /// BossunitRandom on stages 36, 45 and 48. The first wave fires only while BossSpawnTime is 0
    /// and health is below 0.8. Later waves use unitcall -1 with health below 0.5, and -2 with
    /// health below 0.25, pushing BossSpawnTime 10 and 15 s ahead. At -3, with the bar essentially
    /// empty, BossSpawnTime goes back to 0.
    /// </summary>
    public virtual void bossUnitSpawn()
    {
        gameManger gameManger = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));
        if (mapmove.BossSpawnTime == 0 && enemyType == EnemyMove.TopDown || mapmove.BossSpawnTime == 0 && mapmove.stageLevel == 36 && enemyType == EnemyMove.BossunitRandom || mapmove.BossSpawnTime == 0 && mapmove.stageLevel == 45 && enemyType == EnemyMove.BossunitRandom || (mapmove.BossSpawnTime == 0 && mapmove.stageLevel == 48 && enemyType == EnemyMove.BossunitRandom))
        {
            if (enemy_life_gage[0].Value < 0.8f)
            {
                // Truncated to whole seconds. Example: myTimer 63.7 gives 68. Since myTimer + 5 is
                // at least 5, the value is non-zero and the first branch stops matching.
                mapmove.BossSpawnTime = (int)(gameManger.myTimer + 5);
                // With any other unitcall value, the first branch only sets the timer and starts
                // nothing.
                if (unitcall == 0)
                {
                    StartCoroutine("BossSkill45Anion");
                    StartCoroutine("bossSpawnDel");
                    StartCoroutine("BossSkill45Anioff");
                }
            }
        }
        else if (unitcall == -1 && enemyType == EnemyMove.TopDown || (mapmove.stageLevel == 36 && unitcall == -1 && enemyType == EnemyMove.BossunitRandom) || (mapmove.stageLevel == 45 && unitcall == -1 && enemyType == EnemyMove.BossunitRandom) || (mapmove.stageLevel == 48 && unitcall == -1 && enemyType == EnemyMove.BossunitRandom))
        {
            if (enemy_life_gage[0].Value < 0.5f)
            {
                mapmove.BossSpawnTime = (int)(gameManger.myTimer + 10);
                StartCoroutine("BossSkill45Anion");
                StartCoroutine("bossSpawnDel");
                StartCoroutine("BossSkill45Anioff");
            }
        }
        else if (unitcall == -2 && enemyType == EnemyMove.TopDown || (mapmove.stageLevel == 36 && unitcall == -2 && enemyType == EnemyMove.BossunitRandom) || (mapmove.stageLevel == 45 && unitcall == -2 && enemyType == EnemyMove.BossunitRandom) || (mapmove.stageLevel == 48 && unitcall == -2 && enemyType == EnemyMove.BossunitRandom))
        {
            if (enemy_life_gage[0].Value < 0.25f)
            {
                mapmove.BossSpawnTime = (int)(gameManger.myTimer + 15);
                StartCoroutine("BossSkill45Anion");
                StartCoroutine("bossSpawnDel");
                StartCoroutine("BossSkill45Anioff");
            }
        }
        else if (unitcall == -3 && enemyType == EnemyMove.TopDown || (mapmove.stageLevel == 36 && unitcall == -3 && enemyType == EnemyMove.BossunitRandom) || (mapmove.stageLevel == 45 && unitcall == -3 && enemyType == EnemyMove.BossunitRandom) || (mapmove.stageLevel == 48 && unitcall == -3 && enemyType == EnemyMove.BossunitRandom))
            if (enemy_life_gage[0].Value < 0.001f)
                mapmove.BossSpawnTime = 0;
    }

    /// <summary>
    /// Plays the add-wave attack on the cloned weapon: "special_1" on stage 45, "special" on stage
    /// 48.
    /// </summary>
    public virtual void BossSkill45Anion()
    {
        if (mapmove.stageLevel == 45 && enemyType == EnemyMove.BossunitRandom)
        {
            targeting targeting = (targeting)GameObject.Find("targetWeapon_clone").GetComponent(typeof(targeting));
            targeting.AttackType = AttackT.special_1;
            targeting.Attack();
        }
        else if(mapmove.stageLevel == 48 && enemyType == EnemyMove.BossunitRandom)
        {
            targeting targeting = (targeting)GameObject.Find("targetWeapon_clone").GetComponent(typeof(targeting));
            targeting.AttackType = AttackT.special;
            targeting.Attack();
        }
    }

    /// <summary>
    /// Waits the length of whichever clip BossSkill45Anion chose for this stage, then crossfades
    /// back to "fly" and clears the attack type.
    /// </summary>
    public virtual IEnumerator BossSkill45Anioff()
    {
        if (mapmove.stageLevel == 45 && enemyType == EnemyMove.BossunitRandom)
        {
            targeting functionCall = (targeting)GameObject.Find("targetWeapon_clone").GetComponent(typeof(targeting));     
            yield return new WaitForSeconds(functionCall.aniclipattack["special_1"].length);
            functionCall.aniclipattack.CrossFade("fly");
            functionCall.AttackType = AttackT.none;
        }
        else if(mapmove.stageLevel == 48 && enemyType == EnemyMove.BossunitRandom)
        {
            targeting functionCall = (targeting)GameObject.Find("targetWeapon_clone").GetComponent(typeof(targeting));
            yield return new WaitForSeconds(functionCall.aniclipattack["special"].length);
            functionCall.aniclipattack.CrossFade("fly");
            functionCall.AttackType = AttackT.none;
        }
    }

    /// <summary>
    /// Steps unitcall 0 → -1 → -2 → -3. It stops at -3, the value the last bossUnitSpawn branch
    /// waits for.
    /// </summary>
    public virtual void bossSpawnDel()
    {
        if (unitcall == 0)
            unitcall = -1;
        else if (unitcall == -1)
            unitcall = -2;
        else if (unitcall == -2)
            unitcall = -3;
    }

    /// <summary>
    /// Every if and else-if draws a fresh Random.value. So for each axis, the component becomes
    /// positive with chance 1/2, negative with chance 1/4, and otherwise keeps its old value.
    /// Magnitudes run up to movespeed. With speed 4, each axis ends up between -4 and 4.
    /// </summary>
    public virtual void SetVel()
    {
        if (Random.value > 0.5f)
            vel.x = movespeed * Random.value;
        else if (Random.value < 0.5f)
            vel.x = -movespeed * Random.value;
        if (Random.value > 0.5f)
            vel.y = movespeed * Random.value;
        else if (Random.value < 0.5f)
            vel.y = -movespeed * Random.value;
    }
    /// <summary>
    /// Points the velocity back into the box along whichever axis is outside it. The default box is
    /// x 2.5 to 6.5, and RandomUnittwo uses x -8 to 2. The y range is always -4 to 4. An axis that
    /// is inside its range keeps its current component.
    /// </summary>
    public virtual void SetVelXY()
    {
	if (transform.position.x<2.5f && RandomUnittwo==false)
		vel.x = movespeed * Random.value;
        else if (transform.position.x > 6.5f&&RandomUnittwo==false)
            vel.x = -movespeed * Random.value;
        if (transform.position.y < -4)
            vel.y = movespeed * Random.value;
        else if (transform.position.y > 4)
            vel.y = -movespeed * Random.value;
        if (transform.position.x < -8 && RandomUnittwo == true)
            vel.x = movespeed * Random.value;
        else if (transform.position.x > 2 && RandomUnittwo == true)
            vel.x = -movespeed * Random.value;
    }

    public virtual IEnumerator enemyMove()
    {
        // The player is looked up by name every frame. It is used by the Rush02 charge and by
        // follow.
        GameObject playtarget = GameObject.Find("Player");

        // Runs for every type, but moves only BossCheck enemies.
        BossMove();

        if (enemyType == EnemyMove.Rush01)
            transform.Translate(new Vector3(-movespeed, 0, 0) * Time.deltaTime);

        // Rush02 approaches at movespeed until x 7.5. Below that it calls Dash, waits 1 s, then
        // charges left at twice the speed while closing the vertical gap to the player. Because
        // each frame starts a new routine, the charge begins about a second after the enemy
        // crosses 7.5.
        if (enemyType == EnemyMove.Rush02 && gameManger.playerCheck == true)
            if (transform.position.x > 7.5f)
                transform.Translate(new Vector3(-movespeed, 0, 0) * Time.deltaTime);
            else if (transform.position.x < 7.5f)
            {
                if (transform.FindChild("targetWeapon_D"))
                    ((targeting)transform.FindChild("targetWeapon_D").GetComponent(typeof(targeting))).Dash();
                yield return new WaitForSeconds(1);
                // The vertical step is proportional to the gap. Example: with the player 3 units
                // above, the enemy rises 3 units/s, and slows as the gap shrinks.
                transform.Translate(new Vector3(-movespeed*2, playtarget.transform.position.y - transform.position.y, 0) * Time.deltaTime);
            }
        // TopPass dips from y 8 down to below y 2, then turns and climbs back out. enemyDie
        // recycles it above y 9.
        if (TopPassC == true)
        {
            if (enemyType == EnemyMove.TopPass)
                transform.Translate(new Vector3(0, movespeed, 0) * Time.deltaTime);
        }
        else if (TopPassC == false)
        {
            if (enemyType == EnemyMove.TopPass)
                transform.Translate(new Vector3(0, -movespeed, 0) * Time.deltaTime);
            if (enemyType == EnemyMove.TopPass)
                if (transform.position.y < 2)
                    TopPassC = true;
        }
        // TopPassRe is the mirror image. It rises from y -8 to above -2, then descends and is
        // recycled below -9.
        if (TopPassC == true)
        {
            if (enemyType == EnemyMove.TopPassRe)
                transform.Translate(new Vector3(0, -movespeed, 0) * Time.deltaTime);
        }
        else if (TopPassC == false)
        {
            if (enemyType == EnemyMove.TopPassRe)
                transform.Translate(new Vector3(0, movespeed, 0) * Time.deltaTime);
            if (enemyType == EnemyMove.TopPassRe)
                if (transform.position.y > -2)
                    TopPassC = true;
        }
        // TopDown patrols between y -2 and 2. Example: the stage 12 boss, at speed 1, spends about
        // 4 s on each leg.
        if (TopDownC == false && TopDownCC == false)
        {
            if (enemyType == EnemyMove.TopDown)
                transform.Translate(new Vector3(0, -movespeed, 0) * Time.deltaTime);
            if (enemyType == EnemyMove.TopDown)
                if (transform.position.y < -2)
                {
                    TopDownC = true;
                    TopDownCC = true;
                }
        }
        else if (TopDownC == true && TopDownCC == true)
        {
            if (enemyType == EnemyMove.TopDown)
                transform.Translate(new Vector3(0, movespeed, 0) * Time.deltaTime);
            if (enemyType == EnemyMove.TopDown)
                if (transform.position.y > 2)
                {
                    TopDownC = false;
                    TopDownCC = false;
                }
        }
        if (TopDownC == false && TopDownCC == false)
        {
            if (enemyType == EnemyMove.unitTopDown)
                transform.Translate(new Vector3(0, -movespeed, 0) * Time.deltaTime);
            if (enemyType == EnemyMove.unitTopDown)
                if (transform.position.y < -2)
                {
                    TopDownC = true;
                    TopDownCC = true;
                }
        }
        else if (TopDownC == true && TopDownCC == true)
        {
            if (enemyType == EnemyMove.unitTopDown)
                transform.Translate(new Vector3(0, movespeed, 0) * Time.deltaTime);
            if (enemyType == EnemyMove.unitTopDown)
                if (transform.position.y > 2)
                {
                    TopDownC = false;
                    TopDownCC = false;
                }
        }
        // unitTopDownRe runs the same patrol mirrored, going up first.
        if (TopDownC == false && TopDownCC == false)
        {
            if (enemyType == EnemyMove.unitTopDownRe)
                transform.Translate(new Vector3(0, movespeed, 0) * Time.deltaTime);
            if (enemyType == EnemyMove.unitTopDownRe)
                if (transform.position.y > 2)
                {
                    TopDownC = true;
                    TopDownCC = true;
                }
        }
        else if (TopDownC == true && TopDownCC == true)
        {
            if (enemyType == EnemyMove.unitTopDownRe)
                transform.Translate(new Vector3(0, -movespeed, 0) * Time.deltaTime);
            if (enemyType == EnemyMove.unitTopDownRe)
                if (transform.position.y < -2)
                {
                    TopDownC = false;
                    TopDownCC = false;
                }
        }
        // Entry leg: unitRandom slides left until x falls below 6.5, or below 2 for RandomUnittwo,
        // then switches to wandering.
        if (UnitRandomC == false)
        {
            if (enemyType == EnemyMove.unitRandom)
	            {       	
	                if (transform.position.x > 6.5f && RandomUnittwo==false)
	                    transform.Translate(new Vector3(-movespeed, 0, 0) * Time.deltaTime);
	                else if (transform.position.x < 6.5f && RandomUnittwo==false)
	                    UnitRandomC = true;

	                if (transform.position.x > 2f && RandomUnittwo==true)
	                    transform.Translate(new Vector3(-movespeed, 0, 0) * Time.deltaTime);
	                else if (transform.position.x < 2f && RandomUnittwo==true)
	                    UnitRandomC = true;
	            }
        }
        else if (UnitRandomC == true && enemyType == EnemyMove.unitRandom)
        {

            // A new random direction is drawn every switchDirection seconds, which is 3 by
            // default.
            if (curTime < switchDirection)
                curTime += 1 * Time.deltaTime;
            else if (curTime > switchDirection)
            {
                SetVel();
                curTime = 0;
            }
            // These bound checks run after the reroll and also reset the timer. So while the enemy
            // is outside its box, its velocity is re-aimed inward every frame.
            if (transform.position.x < 2.5f && RandomUnittwo==false)
            {
                SetVelXY();
                curTime = 0;
            }
            if (transform.position.x < -8 && RandomUnittwo == true)
            {
                SetVelXY();
                curTime = 0;
            }
            if (transform.position.x > 6.5f && RandomUnittwo == false)
            {
                SetVelXY();
                curTime = 0;
            }
            if (transform.position.x > 2f && RandomUnittwo == true)
            {
                SetVelXY();
                curTime = 0;
            }
            if (transform.position.y > 4)
            {
                SetVelXY();
                curTime = 0;
            }
            if (transform.position.y < -4)
            {
                SetVelXY();
                curTime = 0;
            }
            // The 1.5 factor means each axis can move at up to 1.5 × movespeed.
            transform.Translate(vel * Time.deltaTime * 1.5f);
        }
        // BossunitRandom uses the same entry-then-wander scheme, always with the x 2.5 to 6.5 box.
        // boss36Rushoff and _enemydie rely on BossUnitRandomC being true so that the boss wanders
        // without re-entering.
        if (BossUnitRandomC == false)
        {
            if (enemyType == EnemyMove.BossunitRandom)
                if (transform.position.x > 6.5f)
                    transform.Translate(new Vector3(-movespeed, 0, 0) * Time.deltaTime);
                else if (transform.position.x < 6.5f)
                    BossUnitRandomC = true;
        }
        else if (BossUnitRandomC == true && enemyType == EnemyMove.BossunitRandom)
        {
            if (curTime < switchDirection)
                curTime += 1 * Time.deltaTime;
            else if (curTime > switchDirection)
            {
                SetVel();
                curTime = 0;
            }
            if (transform.position.x < 2.5f)
            {
                SetVelXY();
                curTime = 0;
            }
            if (transform.position.x > 6.5f)
            {
                SetVelXY();
                curTime = 0;
            }
            if (transform.position.y > 4)
            {
                SetVelXY();
                curTime = 0;
            }
            if (transform.position.y < -4)
            {
                SetVelXY();
                curTime = 0;
            }
            transform.Translate(vel * Time.deltaTime * 1.5f);
        }

        if (enemyType == EnemyMove.follow)
        {
            Transform child = gameObject.transform.FindChild("36_1_child");

            if (gameManger.playerCheck == true)
                transform.Translate(new Vector3(playtarget.transform.position.x - transform.position.x, playtarget.transform.position.y - transform.position.y, 0) * Time.deltaTime * movespeed);

            // rotatebreak records the facing, so the child flips 180° only when the player crosses
            // to the other side, and only while the player is alive.
            if (gameManger.playerCheck == true && playtarget.transform.position.x < transform.position.x && rotatebreak == false)
            {
                rotatebreak = true;
                child.Rotate(0, 180, 0);
            }
            else if (gameManger.playerCheck == true && playtarget.transform.position.x > transform.position.x && rotatebreak == true)
            {
                rotatebreak = false;
                child.Rotate(0, 180, 0);
            }
        }

    }
    /// <summary>
    /// A BossCheck enemy slides left at movespeed until x falls below 4.5. After that, each frame
    /// below 4.5 moves it left and then right by the same amount, so it holds just past 4.5. If it
    /// ends up at 4.5 or beyond, only the rightward move applies.
    /// </summary>
    public virtual void BossMove()
    {
        if (enemyType == EnemyMove.BossCheck && bossMinmove == false)
            transform.Translate(new Vector3(-movespeed, 0, 0) * Time.deltaTime);
        if (enemyType == EnemyMove.BossCheck)
            if (transform.position.x < 4.5f)
            {
                bossMinmove = true;
                transform.Translate(new Vector3(-movespeed, 0, 0) * Time.deltaTime);
            }
        if (enemyType == EnemyMove.BossCheck && bossMinmove == true)
            transform.Translate(new Vector3(movespeed, 0, 0) * Time.deltaTime);
    }
	public virtual void enemyDie()
	{
        // The re-entry point is off-screen to the right, at a random height from -3.5 to 4.
        Vector3 point = new Vector3 (15,Random.Range(-3.5f,4f), 0);
        gameManger gameManger = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));

        // Enemies past x -12 are recycled only while BossSpawnTime is above 1 or exactly -1. With
        // 0 or 1, the check does nothing. The enemy is moved before it is deactivated, so when it
        // is re-enabled it starts on the right.
        if (transform.position.x < -12 && mapmove.BossSpawnTime > 1 || transform.position.x < -12 && mapmove.BossSpawnTime == -1)
        {
            transform.position = point;
            gameObject.SetActiveRecursively(false);
            if (!teamMonster)
                gameManger.monsterCount = gameManger.monsterCount + 1;
            respawn();
        }

        // reverse picks a new side and moves the enemy there before it is deactivated. Clearing
        // TopPassC makes the next pass start with the inward leg.
        if (enemyType == EnemyMove.TopPass)
            if (transform.position.y > 9)
            {
                reverse();
                gameObject.SetActiveRecursively(false);
                TopPassC = false;
                respawn();
            }
        // Norush enemies are deactivated once they are beyond y 8 or -8, without being
        // repositioned.
        if (enemyType == EnemyMove.Norush)
            if (transform.position.y > 8)
            {
    
                gameObject.SetActiveRecursively(false);
               
				respawn();
            }
        if (enemyType == EnemyMove.Norush)
            if (transform.position.y < -8)
            {
    
                gameObject.SetActiveRecursively(false);
               
                respawn();
            }
        if (enemyType == EnemyMove.TopPassRe)
            if (transform.position.y < -9)
            {
                reverse();
                gameObject.SetActiveRecursively(false);
                TopPassC = false;
                respawn();
            }
	}
    /// <summary>
    /// Death handling by type. Recyclable types call respawn and reset their direction flags. Boss
    /// types clear gameManger.BossCheck, and the stage 36/39/48 bosses also clear Bossskill36delay.
    /// </summary>
    public virtual void _enemydie()
    {
        gameManger gameManger = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));
        // Rush01 respawns whenever BossSpawnTime is positive. Rush02 does the same on any stage
        // except 12, where its death clears BossCheck instead.
        if (enemyType == EnemyMove.Rush01 && mapmove.BossSpawnTime > 0 || enemyType == EnemyMove.Rush02 && mapmove.BossSpawnTime > 0 && mapmove.stageLevel != 12)
            respawn();
		
        if (enemyType == EnemyMove.Rush02 && mapmove.stageLevel == 12)
            gameManger.BossCheck = false;
        // With BossSpawnTime -1, every type calls respawn, so some types reach it twice in one
        // death. respawn only refills the gauge.
        if (mapmove.BossSpawnTime == -1)
            respawn();

        if (enemyType == EnemyMove.BossCheck)
            gameManger.BossCheck = false;
            
        if (enemyType == EnemyMove.TopPass)
        {
            respawn();
            reverse();
            TopPassC = false;
        }
        if (enemyType == EnemyMove.TopPassRe)
        {
            respawn();
            reverse();
            TopPassC = false;
        }
        if (enemyType == EnemyMove.TopDown)
            gameManger.BossCheck = false;
        // TopDownreverse picks a new side and start point. Clearing both flags restarts the patrol
        // on its first leg.
        if (enemyType == EnemyMove.unitTopDown)
        {
            respawn();
            TopDownreverse();
            TopDownC = false;
            TopDownCC = false;
        }
        if (enemyType == EnemyMove.unitTopDownRe)
        {
            respawn();
            TopDownreverse();
            TopDownC = false;
            TopDownCC = false;
        }
        if (enemyType == EnemyMove.unitRandom)
        {
            respawn();
            UnitRandomC = false;
        }
        // BossUnitRandomC is set to true here, so a reused boss skips the entry slide and wanders
        // at once.
        if (enemyType == EnemyMove.BossunitRandom)
        {
            gameManger.BossCheck = false;
            BossUnitRandomC = true;
            gameManger.Bossskill36delay = false;
        }
        if ((enemyType == EnemyMove.Rush02 && mapmove.stageLevel == 36) || (enemyType == EnemyMove.Rush02 && mapmove.stageLevel == 39) || (enemyType == EnemyMove.Rush02 && mapmove.stageLevel == 48))
        {
            gameManger.BossCheck = false;
            BossUnitRandomC = true;
            gameManger.Bossskill36delay = false;
        }
        // For a stage 21 BossunitRandom, the branch above has already cleared BossCheck. So only
        // deaths of other types while the boss is flagged remove the immunity on the object named
        // 21_2.
        if (mapmove.stageLevel == 21 && gameManger.BossCheck == true)
        {
            enemy_01_01 enemy_01_01 = (enemy_01_01)GameObject.Find("21_2").GetComponent(typeof(enemy_01_01));
            enemy_01_01.EImmuneType = EImmune.none;
        }
    
        
    }
    /// <summary>
    /// Refills the health bar only while a boss is flagged. Example: with BossCheck false, the bar
    /// keeps its value, and this call has no effect.
    /// </summary>
    public virtual void respawn()
    {

        gameManger gameManger = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));
        if (gameManger.BossCheck == true)
            enemy_life_gage[0].Value = 1;
	}
}
