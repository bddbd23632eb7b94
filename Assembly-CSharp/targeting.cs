/*
 * Drives an enemy's weapon: while the player is active, Update starts a firing coroutine each
 * frame, chosen by EWeaponType and the stage number, and that coroutine decides whether a shot is
 * due. All firing routines share nextfirebomb as a time gate, so the copies started frame after
 * frame yield at most one shot each time the gate opens. firebomblate, MachineReload and their
 * saved copies carry burst state from call to call. A shot plays a clip through Attack, waits,
 * asks the scene's gameManger to spawn the projectile by name at the position stored by Update,
 * then plays a sound. The idel coroutines later fade the clip back to fly.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Picks the routine Update starts: Bomb, bolt, Blizzard, draco and knife use FirebombLate;
/// Straight and Missile use FirebombLate or, on some stages, Missile18; Machine and
/// Machine_Straight use MachineLate; Cross uses CrossAttack.
/// </summary>
public enum Eweapon{ Straight, Bomb, bolt, Blizzard, draco, Missile, Machine, knife, Machine_Straight, Cross}
/// <summary>
/// Selects the clip Attack plays before a shot; none plays no clip.
/// </summary>
public enum AttackT{ none, attack, special, special_1, dash}

[System.Serializable]
public class targeting : MonoBehaviour
{
    public Eweapon EWeaponType;
    public AttackT AttackType;

    /// <summary>
    /// Prefab name passed to the gameManger spawn calls; it also picks the sound in WeaponSound,
    /// the flag in BossAttack and, for knife, the pooled object named this plus "(Clone)".
    /// </summary>
    public string WeaponFxName;
    /// <summary>
    /// Name spawned by the finishing cross strike in CrossAttack instead of WeaponFxName.
    /// </summary>
    public string CrossFxName;

    private bool crossCheck;

    /// <summary>
    /// Seconds between shots, measured against nextfirebomb. MachineLate and CrossAttack set it to
    /// Machinelate at the end of a burst and restore it from firebomblateSave afterwards.
    /// </summary>
    public float firebomblate;
    /// <summary>
    /// Longer pause used at the end of a burst; in CrossAttack it also delays the cross strike and
    /// is added to 4 more seconds after it.
    /// </summary>
    public float Machinelate = 1.0f;
    /// <summary>
    /// With either flag set, the normal paths are skipped; FirebombLate then spawns through
    /// DracoSpawn_W or DragonSpawn_W, and with both set nothing fires.
    /// </summary>
    public bool DracoCheck;
    public bool DrgonCheck;

    /// <summary>
    /// Shots left in the current burst for MachineLate and CrossAttack, counted down after each
    /// spawned shot and refilled from MachineReloadSave.
    /// </summary>
    public int MachineReload;
    private float firebomblateSave;
    private int MachineReloadSave;
    /// <summary>
    /// A shot needs Time.time strictly greater than this; starting at 0 the first shot is due at
    /// once. Each routine moves it forward before its first yield, so later copies exit until it
    /// passes.
    /// </summary>
    private float nextfirebomb;
    /// <summary>
    /// Stored by every Update; spawns read them after the wait, so a shot leaves from where the
    /// object was at the latest Update, not where the clip started.
    /// </summary>
    private Vector3 _position;
    private Quaternion _rotation;
    private Quaternion c_rotation;
    private float mAngle;
    /// <summary>
    /// Optional; when null, Attack and AttackCorss play nothing but shots still spawn.
    /// </summary>
    public SmoothMoves.BoneAnimation aniclipattack;
    /// <summary>
    /// Seconds between starting the clip and spawning the projectile in MachineLate, Missile18 and
    /// FirebombLate; CrossAttack uses a fixed 0.5 instead.
    /// </summary>
    public float attackdelay;

    public virtual void Start()
    {
        // Keeps the inspector values so bursts can overwrite firebomblate and MachineReload and
        // still restore them.
        firebomblateSave = firebomblate;
        MachineReloadSave = MachineReload;
        crossCheck = false;
        c_rotation = transform.rotation;
    }

    public virtual void Update()
    {

        // Looked up every frame, but only Missile and Machine use it, for LookAt.
        GameObject player = GameObject.Find("Player");
        _position = transform.position;
        _rotation = transform.rotation;

        // A coroutine is started each frame; most return at once because the gate in nextfirebomb
        // is still closed.
        if (gameManger.playerCheck == true)
        {
            if (EWeaponType == Eweapon.Straight)
            {
                // On these stages Straight switches to Missile18, which holds fire while a special
                // clip plays.
                if (mapmove.stageLevel == 21 || mapmove.stageLevel == 24 || mapmove.stageLevel == 45)
                {
                    StartCoroutine("Missile18");
                }
                else
                    StartCoroutine("FirebombLate");
            }
            else if (EWeaponType == Eweapon.Bomb)
            {
                StartCoroutine("FirebombLate");
            }
            else if (EWeaponType == Eweapon.bolt)
            {
                // Spins about the local x axis at 1000 degrees per second (10 × 100 × deltaTime
                // each frame).
                transform.Rotate(new Vector3(10, 0, 0) * Time.deltaTime * 100);
                StartCoroutine("FirebombLate");
            }
            else if (EWeaponType == Eweapon.Blizzard)
            {
                StartCoroutine("FirebombLate");
            }
            else if (EWeaponType == Eweapon.draco)
            {
                StartCoroutine("FirebombLate");
            }
            else if (EWeaponType == Eweapon.Missile)
            {
                // _rotation was read before this turn, so a shot carries the aim set by the
                // previous frame's LookAt.
                transform.LookAt(player.transform.position);
                if (mapmove.stageLevel == 18 || mapmove.stageLevel == 21 || mapmove.stageLevel == 24)
                {
                    StartCoroutine("Missile18");
                }
                else
                    StartCoroutine("FirebombLate");
            }
            else if (EWeaponType == Eweapon.Machine)
            {
                transform.LookAt(player.transform.position);
                StartCoroutine("MachineLate");
            }
            else if (EWeaponType == Eweapon.knife)
            {
                StartCoroutine("FirebombLate");
            }
            else if (EWeaponType == Eweapon.Machine_Straight)
            {
                // Same burst logic as Machine, but keeps its own facing instead of turning to the
                // player.
                StartCoroutine("MachineLate");
            }
            else if (EWeaponType == Eweapon.Cross)
            {
                StartCoroutine("CrossAttack");
            }
        }

    }

    /// <summary>
    /// Sound comes from the gameManger's monsterSound list: index 3 for "enemy_Rocket", index 0 for
    /// "enemy_bomb_G" and "enemy_mace_36"; any other name plays nothing.
    /// </summary>
    public virtual void WeaponSound()
    {

        gameManger functionCall = (GameObject.Find("gameManger").GetComponent(typeof(gameManger)) as gameManger);

        if (WeaponFxName == "enemy_Rocket")
        {
            ((functionCall.monsterSound[3].GetComponent(typeof(sound_shoot)) as sound_shoot))
            .Pangsound_m();
        }

        else if (WeaponFxName == "enemy_bomb_G" || WeaponFxName == "enemy_mace_36")
        {
            ((functionCall.monsterSound[0].GetComponent(typeof(sound_shoot)) as sound_shoot))
            .Pangsound_m();
        }
    }

    /// <summary>
    /// Raises a static gameManger flag chosen by WeaponFxName; other names leave both flags alone.
    /// FirebombLate calls it only on boss stages.
    /// </summary>
    public virtual void BossAttack()
    {
        if (WeaponFxName == "enemy_mace_36")
        {
            gameManger.BossAttack = true;
        }
        else if (WeaponFxName == "BossAttack")
        {
            gameManger.Bossskill45 = true;
        }

    }

    /// <summary>
    /// Fires bursts of MachineReloadSave shots. With 3 shots, firebomblate 0.2 and Machinelate 1:
    /// shots at 0, 0.2, 0.4 bring the count to 0; the next call sets firebomblate to 1 and refills
    /// without firing; the full-count shot at 0.6 moves the gate to 1.6; then 1.6, 1.8, 2.0, 3.0,
    /// 3.2, 3.4 follow, three shots 0.2 apart, then a one-second pause.
    /// </summary>
    public virtual IEnumerator MachineLate()
    {
        gameManger functionCall = (GameObject.Find("gameManger").GetComponent(typeof(gameManger)) as gameManger);

        if (!DracoCheck && !DrgonCheck)
        {
            // Full count: first shot of a burst, fired at the current firebomblate, which after a
            // refill is Machinelate.
            if (MachineReload == MachineReloadSave)
            {
                if (!(Time.time <= nextfirebomb))
                {
                    nextfirebomb = Time.time + firebomblate;

                    // Fires only inside x in (-9.5, 9.5) and y in (-6, 6); outside, the gate has
                    // already moved, so that shot is lost and the count stays.
                    if (!(transform.position.x >= 9.5f))
                        if (!(transform.position.x <= -9.5f))
                            if (!(transform.position.y >= 6))
                                if (!(transform.position.y <= -6))
                                {
                                    Attack();

                                    yield return new WaitForSeconds(attackdelay);

                                    functionCall.EnemySpawn_W(_position, _rotation, WeaponFxName);

                                    MachineReload--;

                                    WeaponSound();

                                }


                }

            }// end if

            else if (MachineReload < MachineReloadSave && MachineReload > 0)
            {
                // Restores the normal interval after a refill set it to Machinelate.
                firebomblate = firebomblateSave;
                if (!(Time.time <= nextfirebomb))
                {
                    nextfirebomb = Time.time + firebomblate;

                    if (!(transform.position.x >= 9.5f))
                        if (!(transform.position.x <= -9.5f))
                            if (!(transform.position.y >= 6))
                                if (!(transform.position.y <= -6))
                                {
                                    Attack();

                                    yield return new WaitForSeconds(attackdelay);

                                    functionCall.EnemySpawn_W(_position, _rotation, WeaponFxName);

                                    MachineReload--;

                                    WeaponSound();
                                }

                }//end if



            }//end else if 

            else if (MachineReload == 0)
            {
                // No shot here; it only switches to the long interval and refills, and a later
                // call fires through the full-count branch.
                firebomblate = Machinelate;
                MachineReload = MachineReloadSave;
            }

        }//end if

    }//end MachineLate

    /// <summary>
    /// Like MachineLate but with a fixed 0.5-second wind-up and a cross strike closing each burst.
    /// At count 0 it waits until Machinelate past the gate, plays spear_strike, spawns CrossFxName,
    /// refills and sets the gate Machinelate + 4 seconds ahead; with Machinelate 1, a strike at
    /// t=10 means the next normal shot comes after t=15.
    /// </summary>
    public virtual IEnumerator CrossAttack()
    {
        gameManger functionCall = (GameObject.Find("gameManger").GetComponent(typeof(gameManger)) as gameManger);

        if (!DracoCheck && !DrgonCheck)
        {
            if (MachineReload == MachineReloadSave)
            {
                // Unlike MachineLate, the full-count branch restores the normal interval too, so
                // the long pause does not carry into the burst.
                crossCheck = false;
                firebomblate = firebomblateSave;
                if (!(Time.time <= nextfirebomb))
                {
                    nextfirebomb = Time.time + firebomblate;

                    if (!(transform.position.x >= 9.5f))
                        if (!(transform.position.x <= -9.5f))
                            if (!(transform.position.y >= 6))
                                if (!(transform.position.y <= -6))
                                {

                                    Attack();

                                    yield return new WaitForSeconds(0.5f);

                                    functionCall.EnemySpawn_W(_position, _rotation,
                                        WeaponFxName);

                                    MachineReload--;

                                    WeaponSound();

                                }

                }//end if

            }// end if

            else if (MachineReload < MachineReloadSave && MachineReload > 1)
            {
                firebomblate = firebomblateSave;

                if (!(Time.time <= nextfirebomb))
                {
                    nextfirebomb = Time.time + firebomblate;

                    if (!(transform.position.x >= 9.5f))
                        if (!(transform.position.x <= -9.5f))
                            if (!(transform.position.y >= 6))
                                if (!(transform.position.y <= -6))
                                {
                                    Attack();

                                    yield return new WaitForSeconds(0.5f);

                                    functionCall.EnemySpawn_W(_position, _rotation,
                                        WeaponFxName);

                                    MachineReload--;

                                    WeaponSound();
                                }

                }//end if

            }//end else if 

            else if (MachineReload == 1)
            {
                firebomblate = firebomblateSave;

                if (!(Time.time <= nextfirebomb))
                {
                    nextfirebomb = Time.time + firebomblate;

                    if (!(transform.position.x >= 9.5f))
                        if (!(transform.position.x <= -9.5f))
                            if (!(transform.position.y >= 6))
                                if (!(transform.position.y <= -6))
                                {
                                    Attack();

                                    yield return new WaitForSeconds(0.5f);

                                    functionCall.EnemySpawn_W(_position, _rotation,
                                        WeaponFxName);

                                    MachineReload--;

                                    WeaponSound();
                                }

                }//end if

            }//end else if 


            else if (MachineReload == 0)
            {
                firebomblate = Machinelate;
                crossCheck = true;

                // Gate is nextfirebomb plus Machinelate, so the strike waits an extra Machinelate
                // beyond the last normal shot's interval.
                if (!(Time.time <= nextfirebomb + Machinelate))
                {
                    nextfirebomb = Time.time + firebomblate + 4;

                    if (!(transform.position.x >= 9.5f))
                        if (!(transform.position.x <= -9.5f))
                            if (!(transform.position.y >= 6))
                                if (!(transform.position.y <= -6))
                                {
                                    AttackCorss();

                                    yield return new WaitForSeconds(0.5f);

                                    functionCall.EnemySpawn_W(_position, _rotation,
                                        CrossFxName);

                                    // Refill happens only when the strike fires; out of bounds the
                                    // count stays 0 and the strike is tried again after the moved
                                    // gate plus Machinelate.
                                    MachineReload = MachineReloadSave;

                                    WeaponSound();
                                }

                }


            }//end else if 

        }

    }//end CrossAttack

    /// <summary>
    /// Stops the idel and idelBoss timers first so an older timer cannot fade to fly mid-clip, then
    /// starts idel to return to fly when the new clip ends. attack yields to a running special,
    /// dash or special_1; special yields to dash or special_1; special_1 and dash always play.
    /// </summary>
    public virtual void Attack()
    {
        if (aniclipattack != null && AttackType == AttackT.attack)
        {
            // A higher clip is running, so attack is stopped rather than played and no idel is
            // started.
            if (aniclipattack.IsPlaying("special") || aniclipattack.IsPlaying("dash") || aniclipattack.IsPlaying("special_1"))
            {
                StopCoroutine("idel");
                StopCoroutine("idelBoss");
                aniclipattack.Stop("attack");
            }
            else
            {
                StopCoroutine("idel");
                StopCoroutine("idelBoss");
                aniclipattack.CrossFade("attack");
                StartCoroutine("idel");
            }
        }
        else if (aniclipattack != null && AttackType == AttackT.special)
        {
            if (aniclipattack.IsPlaying("dash"))
            {
                StopCoroutine("idel");
                StopCoroutine("idelBoss");
                aniclipattack.Stop("attack");
            }
            else if (aniclipattack.IsPlaying("special_1"))
            {
                StopCoroutine("idel");
                StopCoroutine("idelBoss");
                // special_1 outranks special, so special is stopped.
                aniclipattack.Stop("special");
            }
            else
            {
                StopCoroutine("idel");
                StopCoroutine("idelBoss");
                aniclipattack.CrossFade("special");
                StartCoroutine("idel");
            }

        }
        else if (aniclipattack != null && AttackType == AttackT.special_1)
        {
            {
                StopCoroutine("idel");
                StopCoroutine("idelBoss");
                aniclipattack.CrossFade("special_1");
                StartCoroutine("idel");
            }
        }
        else if (aniclipattack != null && AttackType == AttackT.dash)
        {
            StopCoroutine("idel");
            StopCoroutine("idelBoss");
            aniclipattack.CrossFade("dash");
            StartCoroutine("idel");
        }





    }//end Attack

    /// <summary>
    /// Cross-strike clip; idelBoss returns to fly after a fixed 5.7 seconds rather than a clip
    /// length.
    /// </summary>
    public virtual void AttackCorss()
    {
        if (aniclipattack != null)
        {

            StopCoroutine("idel");
            StopCoroutine("idelBoss");
            aniclipattack.CrossFade("spear_strike");
            StartCoroutine("idelBoss");
        }

    }

    /// <summary>
    /// Waits the length of the clip for AttackType, then fades to fly. Started by name, so the
    /// StopCoroutine("idel") calls can cancel it.
    /// </summary>
    public virtual IEnumerator idel()
    {
        if (AttackType == AttackT.attack)
        {
            yield return new WaitForSeconds(aniclipattack["attack"].length);
            aniclipattack.CrossFade("fly");
        }
        else if (AttackType == AttackT.special)
        {
            yield return new WaitForSeconds(aniclipattack["special"].length);
            aniclipattack.CrossFade("fly");
        }
        else if (AttackType == AttackT.special_1)
        {
            yield return new WaitForSeconds(aniclipattack["special_1"].length);
            aniclipattack.CrossFade("fly");
        }
        else if (AttackType == AttackT.dash)
        {
            yield return new WaitForSeconds(aniclipattack["dash"].length);
            aniclipattack.CrossFade("fly");
        }

    }

    /// <summary>
    /// Started by AttackCorss; its wait does not depend on any clip length.
    /// </summary>
    public virtual IEnumerator idelBoss()
    {

        yield return new WaitForSeconds(5.7f);

        aniclipattack.CrossFade("fly");

    }

    /// <summary>
    /// Starts no idel, so nothing here fades back to fly.
    /// </summary>
    public virtual void Dash()
    {
        if (aniclipattack != null)
            aniclipattack.CrossFade("dash");
    }

    /// <summary>
    /// Single shots on the same gate as FirebombLate, used by Straight and Missile on the stages
    /// picked in Update; no burst count, boss or pool handling.
    /// </summary>
    public virtual IEnumerator Missile18()
    {
        gameManger functionCall = (GameObject.Find("gameManger").GetComponent(typeof(gameManger)) as gameManger);

        if (!DracoCheck && !DrgonCheck)
        {
            if (!(Time.time <= nextfirebomb))
            {
                nextfirebomb = Time.time + firebomblate;

                if (!(transform.position.x >= 9.5f))
                    if (!(transform.position.x <= -9.5f))
                        if (!(transform.position.y >= 6))
                            if (!(transform.position.y <= -6))
                            {
                                // As in Attack, a weapon without aniclipattack skips the clip
                                // checks. While a special clip plays, the shot is skipped, but
                                // the interval is already used up.
                                if (aniclipattack != null && aniclipattack.IsPlaying("special"))
                                {
                                    StopCoroutine("idel");
                                    StopCoroutine("idelBoss");
                                    aniclipattack.Stop("attack");
                                    yield break;
                                }
                                else if (aniclipattack != null && aniclipattack.IsPlaying("special_1"))
                                {
                                    StopCoroutine("idel");
                                    StopCoroutine("idelBoss");
                                    aniclipattack.Stop("attack");
                                    // special_1 outranks special as well, so both lower clips are
                                    // stopped.
                                    aniclipattack.Stop("special");
                                    yield break;
                                }
                                Attack();

                                yield return new WaitForSeconds(attackdelay);

                                functionCall.EnemySpawn_W(_position, _rotation,
                                    WeaponFxName);

                                WeaponSound();
                            }

            }//end if

        }

    }//end Missile18



    /// <summary>
    /// Default path. It plays Attack, then spawns through one of three branches: boss stages 36 and
    /// 48 (only while Boss36Speed is below 5), boss stage 45, or any non-knife weapon elsewhere.
    /// Bomb and knife then add a pooled projectile.
    /// </summary>
    public virtual IEnumerator FirebombLate()
    {
        gameManger functionCall = (GameObject.Find("gameManger").GetComponent(typeof(gameManger)) as gameManger);



        if (!DracoCheck && !DrgonCheck)
        {
            if (!(Time.time <= nextfirebomb))
            {
                nextfirebomb = Time.time + firebomblate;

                if (!(transform.position.x >= 9.5f))
                    if (!(transform.position.x <= -9.5f))
                        if (!(transform.position.y >= 6))
                            if (!(transform.position.y <= -6))
                            {
                                Attack();




                                // && binds tighter than ||, so this reads (stage 36 and boss) or
                                // (stage 48 and boss).
                                if (mapmove.stageLevel == 36 && gameManger.BossCheck == true
                                    || mapmove.stageLevel == 48 && gameManger.BossCheck == true)
                                {
                                    // At Boss36Speed 5 or more no shot spawns, though the gate and
                                    // clip have already run.
                                    if (!(functionCall.Boss36Speed >= 5.0f))
                                    {

                                        BossAttack();


                                        yield return new WaitForSeconds(attackdelay);

                                        functionCall.EnemySpawn_W(_position, _rotation,
                                            WeaponFxName);

                                        WeaponSound();

                                    }
                                }
                                else if (mapmove.stageLevel == 45 && gameManger.BossCheck == true)
                                {

                                    BossAttack();

                                    yield return new WaitForSeconds(attackdelay);

                                    functionCall.EnemySpawn_W(_position, _rotation,
                                        WeaponFxName);
                                    WeaponSound();
                                }
                                else if (!(EWeaponType == Eweapon.knife))
                                {

                                    // Off boss stages a knife skips this spawn and uses only the
                                    // pool below; on boss stages it gets both the boss shot and
                                    // the pooled one.
                                    yield return new WaitForSeconds(attackdelay);

                                    functionCall.EnemySpawn_W(_position, _rotation,
                                        WeaponFxName);

                                    WeaponSound();
                                }

                                // Bomb adds a second projectile after another attackdelay, so the
                                // pooled bomb leaves 2 × attackdelay after the clip starts.
                                if (EWeaponType == Eweapon.Bomb)
                                {
                                    yield return new WaitForSeconds(attackdelay);

                                    // Reuses the first inactive entry in enemySpawn_WB; if all are
                                    // active no bomb is launched. Velocity is 10 units per second
                                    // along this object's forward axis.
                                    for (int i = 0; i < (functionCall.enemySpawn_WB).Length; i++)
                                        if (!(functionCall.enemySpawn_WB[i].active))
                                        {
                                            WeaponSound();

                                            functionCall.enemySpawn_WB[i].transform.position = _position;
                                            functionCall.enemySpawn_WB[i].transform.rotation = _rotation;
                                            functionCall.enemySpawn_WB[i].SetActiveRecursively(true);

                                            functionCall.enemySpawn_WB[i].GetComponent<Rigidbody>().velocity =
                                                transform.TransformDirection(Vector3.forward * 10);


                                            break;
                                        }


                                }//end if

                                // The pooled knife must come from a prefab named WeaponFxName,
                                // since Unity names instantiated copies with a "(Clone)" suffix.
                                if (EWeaponType == Eweapon.knife)
                                {
                                    yield return new WaitForSeconds(attackdelay);

                                    for (int i = 0; i < (functionCall.enemySpawn_W).Length; i++)
                                        if (!(functionCall.enemySpawn_W[i].active)
                                            && functionCall.enemySpawn_W[i].name ==
                                                WeaponFxName + "(Clone)"
                                        )
                                        {

                                            WeaponSound();

                                            functionCall.enemySpawn_W[i].transform.position = _position;
                                            functionCall.enemySpawn_W[i].transform.rotation = _rotation;
                                            functionCall.enemySpawn_W[i].SetActiveRecursively(true);

                                            functionCall.enemySpawn_W[i].GetComponent<Rigidbody>().velocity =
                                                transform.TransformDirection(Vector3.forward * 10);


                                            break;
                                        }

                                }

                            }

            }//end if


        }
        else
        {

            // Draco spawns first and animates afterwards, with no wait and no bounds check; Dragon
            // spawns with no animation at all.
            if (DracoCheck == true && !DrgonCheck)
            {
                if (!(Time.time <= nextfirebomb))
                {
                    nextfirebomb = Time.time + firebomblate;

                    functionCall.DracoSpawn_W(_position, _rotation,
                        WeaponFxName);

                    Attack();

                }

            }
            else if (!DracoCheck && DrgonCheck == true)
            {
                if (!(Time.time <= nextfirebomb))
                {
                    nextfirebomb = Time.time + firebomblate;

                    functionCall.DragonSpawn_W(_position, _rotation,
                        WeaponFxName);
                }

            }

        }//end else


    }//FirebombLate



    public virtual void Main()
    {
    }

}
