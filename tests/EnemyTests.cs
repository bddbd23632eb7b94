// Jobs 28-34 and gameManger's stage run (issue 5): enemies, bosses, summons in play, score and
// reward, achievements, effects and the small scripts, all through scene 03_play.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using R = UnityEngine.Random;

/// <summary>
/// Each test plays scene 03_play from the map, driving frames with Host.Step, Host.Hit and Run
/// script lines (tap, hit, touch, wait). It then asserts on the scripts' fields, the pools on
/// gameManger, PlayerPrefs and Social.reports.
/// </summary>
public class EnemyTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this empties the static Social.reports before
	/// every test; the achievement tests count the reports of one run.
	/// </summary>
	public EnemyTests() => Social.reports.Clear();

	/// <summary>Picks the stage on the map, starts it and runs 03_play's first frame.</summary>
	static void Play(int stage)
	{
		Load("02_map");
		// Taps the stage button, for example stage03 for stage 3 (the :00 format pads to two
		// digits), then StartPlay.
		Run($"tap mapmove stage{stage:00}\ntap mapmove StartPlay");
		// The load may finish on a later frame, so up to 60 frames are run until 03_play is the
		// scene. The Step after that gives the new scene's scripts their Start and first Update.
		for (int i = 0; i < 60 && Host.scene != "03_play"; i++) Host.Step();
		Host.Step();
	}

	/// <summary>
	/// The gameManger and counter scripts are both read from the object named gameManger.
	/// </summary>
	static gameManger GM => Get<gameManger>("gameManger");
	static counter Count => Get<counter>("gameManger");
	static bool On(string name) => Find(name) != null;
	/// <summary>
	/// Counts a pool's active members, so a spawn or a removal shows up as a change in this count.
	/// </summary>
	static int Active(GameObject[] pool) => pool.Count(o => o.active);
	static enemy_01_01 Enemy(string body) => Get<enemy_01_01>(body);
	/// <summary>
	/// A full gauge reads 1; the damage theories assert 1 minus the expected loss.
	/// </summary>
	static float Life(string body) => Enemy(body).enemy_life_gage.Value;

	/// <summary>Runs frames until the named object is active (at most the given seconds).</summary>
	static void WaitFor(string name, float seconds = 10)
	{
		// Stops as soon as the object is found, or after seconds times 60 frames. It fails with
		// the object's name if the object never appears, then steps once more so the object has
		// had a frame of its own.
		for (int i = 0; i < seconds * 60 && !On(name); i++) Host.Step();
		Assert.True(On(name), name);
		Host.Step();
	}

	static void Hits(string body, string tag, int n)
	{
		for (int i = 0; i < n; i++) Run($"hit {body} {tag}");
	}

	[Fact]
	public void Job28_StageMonstersComeOneASecondFromMonsterNumber()
	{
		Play(1);
		// The stage's spawn list, as mapmove holds it after StartPlay.
		Assert.Equal("1_1,1_1,1_1,1_2,1_2,1_3,1_4", mapmove.MonsterNumber);
		var seen = new List<string>();
		// Watches 420 frames (7 s). By frame 30 only 1_1 has shown, and by frame 210 1_2 has
		// joined it, so kinds arrive in list order.
		for (int f = 0; f < 60 * 7; f++)
		{
			foreach (string n in new[] { "1_1", "1_2", "1_3", "1_4" })
				if (On(n + "(Clone)") && !seen.Contains(n)) seen.Add(n);
			if (f == 30) Assert.Equal(new[] { "1_1" }, seen);
			if (f == 210) Assert.Equal(new[] { "1_1", "1_2" }, seen);
			Host.Step();
		}
		// 1_4 is in the list but has not shown by the end of the 7 s.
		Assert.Equal(new[] { "1_1", "1_2", "1_3" }, seen);
	}

	[Theory]
	[InlineData(1, "1_1", "rifle", 30 / 60f)]
	[InlineData(1, "1_1", "draco_weapon", 7.5f / 60)]
	[InlineData(7, "7_3", "Throw", 30 / 120f)]
	[InlineData(25, "25_4", "Player", 30 / 180f)]
	[InlineData(3, "3_2", "rifle", 30 / 600f)]
	[InlineData(3, "3_2", "dragon_fire_skill", 100 / 600f)]
	[InlineData(1, "boxmonster", "rifle", 30 / 600f / 50)]
	public void Job28_HitDamageByHealthTypeAndTag(int stage, string body, string tag, float loss)
	{
		Play(stage);
		// The box monster is in no stage list, so it is brought in by tapping DropboxMonster
		// first.
		if (body == "boxmonster") Run("tap gameManger DropboxMonster");
		WaitFor(body);
		Run($"hit {body} {tag}");
		// One hit must take exactly loss off a full gauge, to five places. For example, stage 1's
		// 1_1 with rifle loses 30/60 and reads 0.5.
		Assert.Equal(1 - loss, Life(body), 5);
	}

	[Theory]
	[InlineData(1, 9)]
	[InlineData(2, 18)]
	[InlineData(3, 24)]
	[InlineData(4, 27)]
	public void Job28_ElementEffectsSkipTheImmuneEnemy(int attribute, int stage)
	{
		// The sixth field of the Musket string carries the element under test, and each element is
		// paired with its own stage (1 with 9, up to 4 with 27).
		PlayerPrefs.SetString("Musket", $"30,6,0,0,5,{attribute},1,40000");
		Play(stage);
		string unit = stage + "_1", boss = stage + "_2";
		WaitFor(boss);
		// One rifle hit on the unit and one on the boss, then 0.8 s for the effects to act.
		Run($"hit {unit} rifle\nhit {boss} rifle\nwait 0.8");
		teammove move = Enemy(unit).moveObj.GetComponent<teammove>();
		// The unit lights debuff slot attribute-1 and drops below 0.49. Only element 2 slows it,
		// to 0.85 of movespeedsave.
		Assert.True(Enemy(unit).EDebuff[attribute - 1].active);
		Assert.True(Life(unit) < 0.49f);
		Assert.Equal(move.movespeedsave * (attribute == 2 ? 0.85f : 1), move.movespeed, 3);
		// The boss lights none of the four element slots and loses only the 0.05 of the plain hit.
		Assert.DoesNotContain(Enemy(boss).EDebuff.Take(4), d => d.active);
		Assert.Equal(0.95f, Life(boss), 5);
	}

	[Fact]
	public void Job28_PoisonAgainLastsTwoSecondsFromTheNewHit()
	{
		PlayerPrefs.SetString("Musket", "5,6,0,0,5,1,1,40000");
		Play(3);
		WaitFor("3_1");
		// Hits at 0 s and 1.5 s, then the gauge is read at 2.5 s and at 2.9 s. Expecting a
		// 6/60-per-second drain (0.04 over those 0.4 s) means the second hit's poison must still
		// be running well past 2 s after the first hit.
		Run("hit 3_1 rifle\nwait 1.5\nhit 3_1 rifle\nwait 1");
		float life = Life("3_1");
		Run("wait 0.4");
		Assert.Equal(life - 0.4f * 6 / 60, Life("3_1"), 2);
	}

	[Fact]
	public void Job28_Stage18MissileWithoutBonesStillFires()
	{
		Play(18);
		WaitFor("18_2");
		// Clears the launcher's attack clip; a rocket must still come out of enemySpawn_W within
		// 10 s.
		Enemy("18_2").moveObj.transform.FindChild("targetWeapon").GetComponent<targeting>().aniclipattack = null;
		Until(() => GM.enemySpawn_W.Any(o => o.name == "enemy_Rocket(Clone)" && o.active), 10);
	}

	[Fact]
	public void Job28_FollowUnitsHoldStillOnceThePlayerFalls()
	{
		Play(36);
		WaitFor("36_2");
		Hits("36_2", "rifle", 5);
		WaitFor("36_1");
		// With 36_1 up, the player is made to die, and 36_1's position must not change over the
		// next 0.5 s.
		Run("hit Player adddead");
		Vector3 at = Find("36_1").transform.position;
		Run("wait 0.5");
		Assert.Equal(at, Find("36_1").transform.position);
	}

	[Fact]
	public void Job24_BlastsBreathsAndExplosionsHurtOnEveryFrameOfTheContact()
	{
		Play(3);
		WaitFor("3_2");
		// The loss from one contact frame. For example, a DragonDamage of 50 over an
		// enemyBossHealth of 1000 would give 0.0005.
		float step = 0.01f * GM.DragonDamage / GM.enemyBossHealth;
		// Host keeps sending OnTriggerStay while Time.time is within until+1e-5, which is 30
		// frames for a 0.5 s contact at 60 per second. The gauge is expected 30 steps lower, and
		// the 0.6 s wait lets OnTriggerExit end the contact.
		Run("hit 3_2 ExplosionCollider 0.5\nwait 0.6");
		Assert.Equal(1 - 30 * step, Life("3_2"), 4);
		// A 0.25 s contact adds 15 frames, 45 steps in all.
		Run("hit 3_2 dragon_ice_bolt 0.25\nwait 0.3");
		Assert.Equal(1 - 45 * step, Life("3_2"), 4);
		var p = Get<player>("Player");
		// With the shield up, the same 0.5 s explosion must leave the player's gauge full.
		Run("hit Player addshield\nhit Player Enemy_explosion 0.5\nwait 0.6");
		Assert.Equal(1, p.player_life_gage.Value);
		Run("tap Player ShieldOff\nhit Player Enemy_explosion 0.5\nwait 0.6");
		// Without the shield, the player loses 30 frames of 0.03 times enemyDamage over the
		// player's Health.
		Assert.Equal(1 - 30 * 0.03f * GM.enemyDamage / p.Health, p.player_life_gage.Value, 4);
	}

	[Fact]
	public void Job28_KillCountsScoresAndDropsByRoll()
	{
		// 98 kills are saved beforehand, so the third kill in this test crosses 100.
		PlayerPrefs.SetFloat("killmonster", 98);
		Play(12);
		WaitFor("12_1");
		Hits("12_1", "rifle", 2);
		// Two rifle hits kill 12_1. That is one kill counted, 120 score, one active death effect,
		// and no milestone yet at 99.
		Assert.False(On("12_1(Clone)"));
		Assert.Equal(1, Count.killmonster);
		Assert.Equal(1, GM.monsterCount);
		Assert.Equal(120, Count.score);
		Assert.Equal(1, Active(GM.fxdeadSpawn));
		Assert.Equal(0, PlayerPrefs.GetInt("killmonster100"));

		(int mana, int coin) Roll(int s)
		{
			// Repeats from seed s the draws the test expects enemyDieCheck to make, in this order:
			// one float in -3.5..4, then mana and coin rolls. Range's int upper bound is excluded,
			// so those rolls fall in 1..100.
			R.seed = s;
			R.Range(-3.5f, 4f);
			return (R.Range(1, 101), R.Range(1, 101));
		}
		foreach (bool drop in new[] { true, false })
		{
			// Finds a seed whose mana roll is 30 or less with a coin roll of 10 to 60 for the
			// dropping pass, or a mana roll above 30 with a coin roll over 60 for the other pass.
			int seed = Enumerable.Range(1, 500).First(s => Roll(s) is var r && r.mana <= 30 == drop && (drop ? r.coin is >= 10 and <= 60 : r.coin > 60));
			int coin = Roll(seed).coin;
			WaitFor("12_1");
			enemy_01_01 e = Enemy("12_1");
			Host.Hit(e.gameObject, "rifle");
			Host.Hit(e.gameObject, "rifle");
			int coins = Active(GM.coinSpawn), adds = Active(GM.addSpawn);
			// Reseeding just before enemyDieCheck lines its draws up with the ones Roll found.
			R.seed = seed;
			e.enemyDieCheck();
			// In the dropping pass, a coin roll of 47 adds 4 coins (integer division by 10); the
			// other pass adds none.
			Assert.Equal(drop ? coin / 10 : 0, Active(GM.coinSpawn) - coins);
			Assert.Equal(drop ? 1 : 0, Active(GM.addSpawn) - adds);
			Assert.False(e.gameObject.active);
		}
		// Three kills in all, giving 360 score and killmonster 98+3 = 101. The 100 flag is at 2
		// and its achievement was reported.
		Assert.Equal(3, GM.monsterCount);
		Assert.Equal(360, Count.score);
		Assert.Equal(101f, PlayerPrefs.GetFloat("killmonster"));
		Assert.Equal(2, PlayerPrefs.GetInt("killmonster100"));
		Assert.Contains(("ACHIEVEMENT_ID_KILL_MONSTER_100", 100.0), Social.reports);
	}

	[Fact]
	public void Job28_CrateDropsLootByRollOrItsMonsterAfter20s()
	{
		Play(1);
		// The crate must not be up at 9.8 s but must come within the next 0.5 s.
		Run("wait 9.8");
		Assert.False(On("dropbox"));
		WaitFor("dropbox", 0.5f);
		var box = Enemy("box");
		int[] Roll(int s)
		{
			R.seed = s;
			R.Range(-3.5f, 4f);
			// After the float come five draws: respawn time 30..90, coin 50..100, stars 2..3,
			// rubies 1..5, and a last roll in 1..100 that the second pass depends on.
			return new[] { R.Range(30, 91), R.Range(50, 101), R.Range(2, 4), R.Range(1, 6), R.Range(1, 101) };
		}
		int[] r = Roll(1);
		Host.Hit(box.gameObject, "rifle");
		R.seed = 1;
		box.enemyDieCheck();
		// Seed 1's loot is the coin roll over 10 coins, plus r[2] stars and r[3] rubies. r[0]
		// becomes the crate's respawn time.
		Assert.Equal(new[] { r[1] / 10, r[2], r[3] }, new[] { Active(GM.coinSpawn), Active(GM.starSpawn), Active(GM.rubySpawn) });
		Assert.Equal(r[0], box.moveObj.GetComponent<teammove>().respawnTime);
		Assert.False(On("dropbox") || On("dropboxMonster"));

		// The crate is due back r[0] seconds later: absent 0.3 s before that, up within 0.5 s
		// after.
		Run($"wait {r[0] - 0.3f}");
		Assert.False(On("dropbox"));
		WaitFor("dropbox", 0.5f);
		// A last roll of 10 or less swaps the loot for dropboxMonster, with no coin, star or ruby.
		int seed = Enumerable.Range(1, 500).First(s => Roll(s)[4] <= 10);
		Host.Hit(box.gameObject, "rifle");
		R.seed = seed;
		box.enemyDieCheck();
		Assert.True(On("dropboxMonster"));
		Assert.Equal(0, Active(GM.coinSpawn) + Active(GM.starSpawn) + Active(GM.rubySpawn));
	}

	[Theory]
	[InlineData(1, "1_1", 15)]
	[InlineData(1, "1_2", 15)]
	[InlineData(1, "1_3", 4)]
	[InlineData(7, "7_3", 7)]
	public void Job28_KilledUnitsComeBackRefilledByMoveType(int stage, string body, float x)
	{
		Play(stage);
		WaitFor(body);
		var e = Enemy(body);
		var move = e.moveObj.GetComponent<teammove>();
		// Bodies ending in 3 take four rifle hits to kill, the others two.
		Hits(body, "rifle", body.EndsWith("3") ? 4 : 2);
		Assert.False(move.gameObject.active);
		Assert.Equal(1, e.enemy_life_gage.Value);
		// 1_1 and 1_2 reset to x 15. The others reset to x 4, with y 8 for TopPass or unitTopDown
		// types and -8 otherwise. In every case the gauge is refilled and the three random-move
		// flags are cleared.
		Assert.Equal(x, move.transform.position.x);
		if (x != 15)
			Assert.Equal(move.enemyType == EnemyMove.TopPass || move.enemyType == EnemyMove.unitTopDown ? 8 : -8, move.transform.position.y);
		Assert.False(move.UnitRandomC || move.TopPassC || move.TopDownC);
		// The unit is expected back within 180 frames (3 s).
		for (int i = 0; i < 180 && !move.gameObject.active; i++) Host.Step();
		Assert.True(move.gameObject.active);
	}

	[Theory]
	[InlineData(1, "1_1", true)]
	[InlineData(4, "4_1", true)]
	[InlineData(3, "3_1", false)]
	public void Job28_UnitsPastTheLeftEdgeAreRecycledOnTimedAndEndlessStages(int stage, string body, bool recycled)
	{
		Play(stage);
		WaitFor(body);
		GameObject root = Enemy(body).moveObj;
		// -12.5 is past the left edge. One frame later, stages 1 and 4 put the unit back at x 15
		// and count it, while on stage 3 it stays where it was and nothing is counted.
		root.transform.position = new Vector3(-12.5f, 0, 0);
		Host.Step();
		Assert.Equal(recycled, !root.active);
		Assert.Equal(recycled ? 1 : 0, GM.monsterCount);
		Assert.Equal(recycled ? 15 : -12.5f, root.transform.position.x, 1);
	}

	[Theory]
	[InlineData(3, "3_2", "enemy_bomb")]
	[InlineData(5, "5_2", "enemy_knife(Clone)")]
	public void Job28_EnemiesThrowPooledShotsOnlyOnScreen(int stage, string body, string shot)
	{
		Play(stage);
		WaitFor(body);
		Transform gun = Enemy(body).moveObj.transform.FindChild("targetWeapon");
		GameObject[] Pool() => GM.enemySpawn_WB.Concat(GM.enemySpawn_W).Where(o => o.name == shot).ToArray();
		// While the weapon is at x 9.5 or beyond, no shot of that name may be out.
		while (gun.position.x >= 9.5f)
		{
			Assert.Equal(0, Active(Pool()));
			Host.Step();
		}
		// Then exactly one shot leaves within 200 frames, flying at -10 on x, and the pool holds
		// three shots of that name.
		for (int i = 0; i < 200 && Active(Pool()) == 0; i++) Host.Step();
		GameObject thrown = Pool().Single(o => o.active);
		Assert.Equal(new Vector3(-10, 0, 0), thrown.rigidbody.velocity);
		Assert.Equal(3, Pool().Length);
	}

	[Theory]
	[InlineData("enemy_laser", "Player", false)]
	[InlineData("enemy_laser", "rifle", true)]
	[InlineData("enemy_spear", "wall", true)]
	[InlineData("enemy_spear", "draco", false)]
	[InlineData("enemy_circle", "Player", true)]
	[InlineData("enemy_circle", "wall", false)]
	[InlineData("enemy_pigeon", "sheild", false)]
	[InlineData("enemy_pigeon", "ExplosionCollider", true)]
	[InlineData("enemy_bomb", "draco", false)]
	[InlineData("enemy_bomb", "wall", true)]
	public void Job28_EnemyShotsStopOnHitsByType(string shot, string tag, bool flies)
	{
		Play(1);
		GameObject o = GM.enemySpawn_WB[0];
		// The bomb sits in enemySpawn_WB and is switched on directly. Other shots are spawned
		// through EnemySpawn_W at (5,1,0), turned -90 about y, and the new one is taken as the
		// last entry of enemySpawn_W.
		if (shot == "enemy_bomb") o.SetActiveRecursively(true);
		else
		{
			GM.EnemySpawn_W(new Vector3(5, 1, 0), Quaternion.Euler(0, -90, 0), shot);
			o = GM.enemySpawn_W.Last();
		}
		// A frame passes so the shot has started before it is hit.
		Host.Step();
		Host.Hit(o, tag);
		Assert.Equal(flies, o.active);
		// Only a stopped bomb leaves enemy_explosion behind.
		Assert.Equal(shot == "enemy_bomb" && !flies, On("enemy_explosion"));
		if (tag == "Player" || tag == "sheild" || tag == "draco")
			Assert.Equal((Vector2)o.transform.position, GM.WeaponPosition);
	}

	[Fact]
	public void Job28_EnemyShotsFlyReuseAndVanishOnTimeOrClear()
	{
		Play(1);
		GM.EnemySpawn_W(new Vector3(5, 1, 0), Quaternion.Euler(0, -90, 0), "enemy_laser");
		GameObject shot = GM.enemySpawn_W.Last();
		Run("wait 1");
		// From x 5 the laser is expected near -3 after 1 s (8 units a second) and gone by 3.1 s.
		Assert.Equal(-3, shot.transform.position.x, 0);
		Run("wait 2.1");
		Assert.False(shot.active);
		// A new spawn reuses the same hidden object instead of adding a clone.
		GM.EnemySpawn_W(new Vector3(5, 1, 0), Quaternion.Euler(0, -90, 0), "enemy_laser");
		Assert.True(shot.active);
		Assert.Equal(1, GM.enemySpawn_W.Count(o => o.name == "enemy_laser(Clone)"));
		// Clearing BossCheck hides any shot still out on the next frame.
		gameManger.BossCheck = false;
		Host.Step();
		Assert.False(shot.active);
	}

	static teammove Move(string body) => Enemy(body).moveObj.GetComponent<teammove>();

	/// <summary>Frames until the condition holds (at most the given seconds); the seconds it took.</summary>
	static float Until(Func<bool> done, float seconds)
	{
		// Returns the frames taken over 60, so 300 frames give 5 s; the rush tests compare this
		// with a range.
		int i = 0;
		for (; i < seconds * 60 && !done(); i++) Host.Step();
		Assert.True(done());
		return i / 60f;
	}

	[Fact]
	public void Job29_Stage12BossRushesOncePerLifeBand()
	{
		Play(12);
		WaitFor("12_2");
		teammove boss = Move("12_2");
		// Four hits keep the boss in TopDown; the next two cross a life band and start the rush.
		Hits("12_2", "rifle", 4);
		Assert.Equal(EnemyMove.TopDown, boss.enemyType);
		Hits("12_2", "rifle", 2);
		Run("wait 0.2");
		Assert.Equal((EnemyMove.Rush02, 10f, "dash"), (boss.enemyType, boss.movespeed, Enemy("12_2").aniclip.clip));
		// The boss must return to TopDown within 5 s, near x 10 at speed 1, and must not rush
		// again over 2 s without damage.
		Until(() => boss.enemyType == EnemyMove.TopDown, 5);
		Assert.InRange(boss.transform.position.x, 9.9f, 10);
		Assert.Equal(1, boss.movespeed);
		Run("wait 2");
		Assert.Equal(EnemyMove.TopDown, boss.enemyType);
		// Five more hits reach the next band and start one more rush.
		Hits("12_2", "rifle", 5);
		Assert.Equal(EnemyMove.Rush02, boss.enemyType);
	}

	[Fact]
	public void Job29_Stage21BlizzardPerBandAndFrostImmunityTillTheUnitFalls()
	{
		Play(21);
		WaitFor("21_2");
		// The stage 21 boss starts frost-immune.
		Assert.Equal(EImmune.frostImmune, Enemy("21_2").EImmuneType);
		Transform storm = Find("blizzard").transform;
		// Three hits do not yet call the blizzard; two more do, and the boss plays special.
		Hits("21_2", "rifle", 3);
		Assert.False(gameManger.Blizzard);
		Hits("21_2", "rifle", 2);
		Assert.True(gameManger.Blizzard);
		Assert.Equal("special", Enemy("21_2").aniclip.clip);
		Run("wait 0.5");
		// The storm is expected at -8 + 20 × 0.5 = 2 after 0.5 s, to whole units.
		Assert.Equal(-8 + 20 * 0.5f, storm.position.x, 0);
		// The blizzard is over 7.1 s after it began. The next band's three hits call it again, and
		// the storm moves from where it stopped.
		Run("wait 6.6");
		Assert.False(gameManger.Blizzard);
		float x = storm.position.x;
		Hits("21_2", "rifle", 3);
		Assert.True(gameManger.Blizzard);
		Host.Step();
		Assert.NotEqual(x, storm.position.x);
		Run("wait 3");
		// Three more hits reach another band, and after 5 s the blizzard is still on.
		Hits("21_2", "rifle", 3);
		Run("wait 5");
		Assert.True(gameManger.Blizzard);
		// Killing 21_1 lifts the boss's frost immunity.
		Hits("21_1", "rifle", 2);
		Assert.Equal(EImmune.none, Enemy("21_2").EImmuneType);
	}

	[Fact]
	public void Job29_Stage24SkillRaisesThePillarsForFiveSeconds()
	{
		Play(24);
		WaitFor("24_2");
		Transform pillar = Find("bossskill_24_01_C").transform;
		// The pillar rests at y -8. One second after the skill starts it stands in -0.5..0, the
		// skill is off 5 s after it began, and four hits into the next band raise it again.
		Run("wait 1");
		Assert.Equal(-8, pillar.position.y);
		Hits("24_2", "rifle", 5);
		Assert.True(gameManger.Bossskill24);
		Run("wait 1");
		Assert.InRange(pillar.position.y, -0.5f, 0);
		Run("wait 4");
		Assert.False(gameManger.Bossskill24);
		Hits("24_2", "rifle", 4);
		Assert.True(gameManger.Bossskill24);
	}

	[Theory]
	[InlineData(6, "6_2", "6_1")]
	[InlineData(45, "45_2", "45_1")]
	public void Job29_WaveBossesCallTheirUnitsBelowEachBand(int stage, string boss, string unit)
	{
		Play(stage);
		WaitFor(boss);
		// No units come in the first 3 s, before any band is crossed.
		Run("wait 3");
		Assert.False(On(unit + "(Clone)"));
		Hits(boss, "rifle", 5);
		// Crossing a band sets the wave time 4 to 5 s past the stage timer. The units may not come
		// before that time but must come within 6 s.
		int wave = mapmove.BossSpawnTime;
		Assert.InRange(wave, (int)GM.myTimer + 4, (int)GM.myTimer + 5);
		Assert.False(On(unit + "(Clone)"));
		Until(() => On(unit + "(Clone)"), 6);
		Assert.True(GM.myTimer >= wave);
		// Six more hits push the next wave more than 5 s beyond the first.
		Hits(boss, "rifle", 6);
		Assert.True(mapmove.BossSpawnTime > wave + 5);
	}

	[Theory]
	[InlineData(39, "39_3")]
	[InlineData(48, "48_1")]
	public void Job29_Stage39And48BossesRushAfterFiveThenEveryFourSeconds(int stage, string body)
	{
		Play(stage);
		WaitFor(body);
		teammove boss = Move(body);
		// The first rush comes 4.8 to 5.05 s after the boss is up, at speed 10 with Boss36Speed
		// 10. Within 4 s it is back in BossunitRandom at 3, near x 9.5..10, and the next rush
		// follows 3.9 to 4.05 s later.
		Assert.InRange(Until(() => boss.enemyType == EnemyMove.Rush02, 6), 4.8f, 5.05f);
		Run("wait 0.2");
		Assert.Equal((10f, 10f, "dash"), (boss.movespeed, GM.Boss36Speed, Enemy(body).aniclip.clip));
		Until(() => boss.enemyType == EnemyMove.BossunitRandom, 4);
		Assert.Equal((3f, 3f), (boss.movespeed, GM.Boss36Speed));
		Assert.InRange(boss.transform.position.x, 9.5f, 10);
		Assert.InRange(Until(() => boss.enemyType == EnemyMove.Rush02, 6), 3.9f, 4.05f);
	}

	[Fact]
	public void Job29_Stage43SkillPerBandAndShotsPinnedToItsTarget()
	{
		Play(43);
		// Boss 43_3 is awaited after 90 s of play.
		Run("wait 90");
		WaitFor("43_3", 1);
		// Three hits leave the skill off; two more turn it on, and it is off again 6.1 s later.
		Hits("43_3", "rifle", 3);
		Assert.False(gameManger.Bossskill43);
		Hits("43_3", "rifle", 2);
		Assert.True(gameManger.Bossskill43);
		Run("wait 6.1");
		Assert.False(gameManger.Bossskill43);
		Hits("43_3", "rifle", 2);
		Run("wait 1");
		Assert.True(gameManger.Bossskill43);
		Transform target = Find("bossskill_43").transform;
		// The skill's target sits at x 9.45, level with the player. A follow shot must stand on
		// the target one frame after it appears.
		Assert.Equal(new Vector3(9.45f, Find("Player").transform.position.y, 0), target.position);
		Until(() => GM.enemySpawn_W.Any(o => o.name == "enemy_fllow_43(Clone)" && o.active), 5);
		Host.Step();
		Assert.Equal(target.position, GM.enemySpawn_W.First(o => o.name == "enemy_fllow_43(Clone)" && o.active).transform.position);
	}

	[Fact]
	public void Job29_Stage45BossShotsSetOffThreeBombsInTurn()
	{
		Play(45);
		WaitFor("45_2");
		var skill = Get<bossskill_45>("bossskill_45");
		// After the first bomb lights, 1.1 s later two are lit with no collider. After 2.2 s three
		// are lit with one collider and one spell, and 3.1 s later all are gone.
		Until(() => Active(skill.bomb) > 0, 10);
		Run("wait 1.1");
		Assert.Equal((2, 0), (Active(skill.bomb), Active(skill.bombCollider)));
		Run("wait 1.1");
		Assert.Equal((3, 1, 1), (Active(skill.bomb), Active(skill.bombCollider), Active(skill.bombSpell)));
		Run("wait 3.1");
		Assert.Equal(0, Active(skill.bomb) + Active(skill.bombCollider) + Active(skill.bombSpell));
	}

	[Fact]
	public void Job29_SkillObjectsFollowOnTheirStageAndFlag()
	{
		Play(36);
		Transform follower = Find("SmoothFollow2DTemp").transform, black = GM.blackdragonFx.transform.FindChild("blackdragon");
		// Skill objects at rest: bossskill_36_01 above the player at y 5.12, and bossskill_43 at
		// (9.45, 0, 0).
		Assert.Equal(new Vector3(Find("Player").transform.position.x, 5.12f, 0), Find("bossskill_36_01").transform.position);
		Assert.Equal(new Vector3(9.45f, 0, 0), Find("bossskill_43").transform.position);
		// The follower is still at x 15 at 2.9 s and within -6..0 by 4.9 s.
		Run("wait 2.9");
		Assert.Equal(15, follower.position.x);
		Run("wait 2");
		Assert.InRange(follower.position.x, -6, 0);
		// Setting BlackdragonSkill shows the black dragon below y 0 within 0.1 s. Clearing it
		// together with BossCheck hides the dragon and the follower and shows fxdead.
		gameManger.BlackdragonSkill = true;
		Run("wait 0.1");
		Assert.True(black.gameObject.active);
		Assert.True(black.position.y < 0);
		gameManger.BlackdragonSkill = false;
		gameManger.BossCheck = false;
		Run("wait 0.1");
		Assert.False(black.gameObject.active || follower.gameObject.active);
		Assert.True(On("fxdead"));
	}

	[Theory]
	[InlineData("Chicken", 0.5f, 0.3f, 3f)]
	[InlineData("FireSpirit", 0.25f, 0.3f, 3f)]
	[InlineData("IceDraco", 0.5f, 0.21f, 3f)]
	[InlineData("PosionSpirit", 0.5f, 0.3f, 1.5f)]
	public void Job30_DracoImmunityScalesThePlayersEffects(string draco, float fire, float frost, float poison)
	{
		PlayerPrefs.SetString("equipdraco", draco);
		Play(1);
		Run("wait 0.1");
		var p = Get<player>("Player");
		Assert.True(On(draco));
		// Compares the player's enemyFire, enemyfrost, enemyinfecTime and enemyDarkTime, rounded
		// to four places; the last one is 3 for every draco.
		Assert.Equal(new[] { fire, frost, poison, 3 }.Select(x => Math.Round(x, 4)), new[] { p.enemyFire, p.enemyfrost, p.enemyinfecTime, p.enemyDarkTime }.Select(x => Math.Round(x, 4)));
	}

	[Fact]
	public void Job30_DracoWallsSnapToThePlayerAndBackOff()
	{
		Play(1);
		Transform left = Find("dracomove").transform, front = Find("dracomove_front").transform;
		Vector3 rider = Find("PlayerMove").transform.position;
		// Half-second contacts on the three wall tags. While they last, both walls sit on the
		// rider; at 0.6 s they have backed off to (-1.5, +2) and +2 on x.
		Run("hit Chicken dracowallleft 0.5\nhit Chicken dracowallup 0.5\nhit Chicken dracowallright 0.5");
		Assert.Equal(new Vector3(rider.x, rider.y, 0), left.position);
		Assert.Equal(rider.x, front.position.x);
		Run("wait 0.6");
		Assert.Equal(new Vector3(rider.x - 1.5f, rider.y + 2, 0), left.position);
		Assert.Equal(rider.x + 2, front.position.x);
	}

	[Theory]
	[InlineData("Chicken", "none", 0)]
	[InlineData("PosionDraco", "posion", 1)]
	[InlineData("IceDraco", "frost", 2)]
	[InlineData("FireDraco", "fire", 3)]
	public void Job30_DracoShotsCarryTheirElementToTheEnemy(string draco, string element, int attribute)
	{
		PlayerPrefs.SetString("equipdraco", draco);
		Play(1);
		WaitFor("1_1");
		// The active draco shot named after the element, taken from enemySpawn_W.
		GameObject Shot() => GM.enemySpawn_W.FirstOrDefault(o => o.name == $"draco_{element}(Clone)" && o.active);
		Until(() => Shot() != null, 2);
		GameObject shot = Shot();
		Host.Step();
		// dWeaponAttribute follows the element: 0 none, 1 posion, 2 frost, 3 fire.
		Assert.Equal(attribute, GM.dWeaponAttribute);
		Run("hit 1_1 draco_weapon\nwait 0.6");
		var e = Enemy("1_1");
		// Sums index+1 over the lit element slots. With only slot attribute-1 lit this equals
		// attribute, for example 3 for FireDraco.
		Assert.Equal(attribute, e.EDebuff.Take(4).Select((d, i) => d.active ? i + 1 : 0).Sum());
		// An element must add damage beyond one draco hit's 7.5/60; 0.01 is allowed to spare.
		Assert.Equal(attribute > 0, e.enemy_life_gage.Value < 1 - 7.5f / 60 - 0.01f);
		// A rifle collider does not stop the shot; one tagged enemy_01_01 does, and its stop point
		// goes to WeaponPosition.
		Host.Hit(shot, "rifle");
		Assert.True(shot.active);
		Host.Hit(shot, "enemy_01_01");
		Assert.False(shot.active);
		Assert.Equal((Vector2)shot.transform.position, GM.WeaponPosition);
	}

	[Fact]
	public void Job31_BossAtSpawnTimeClearsTheStageUnlocksTheNextAndEndObjKeepsCoins()
	{
		PlayerPrefs.SetInt("mapload", 3);
		Play(3);
		// The boss is absent at 0.9 s and up by 1.2 s.
		Run("wait 0.9");
		Assert.False(On("3_2(Clone)"));
		WaitFor("3_2", 0.3f);
		Run("hit Player coin");
		// 19 hits leave the boss alive; the 20th ends the stage.
		Hits("3_2", "rifle", 19);
		Assert.True(gameManger.BossCheck);
		Run("hit 3_2 rifle\nwait 0.1");
		Assert.False(gameManger.BossCheck);
		Assert.True(On("bosskill") && On("result") && GM.boxpress);
		// The score is 3000 plus 30, and mapload moves from 3 to 4.
		Assert.Equal(3000 + 30, Count.score);
		Assert.Equal(4, PlayerPrefs.GetInt("mapload"));
		// The reward shown is a multiple of 10 in 2100..3599.
		int reward = int.Parse(Get<SpriteText>("bosskillCount").Text);
		Assert.InRange(reward, 2100, 3599);
		Assert.Equal(0, reward % 10);
		// The coin texture's collider comes on only after a second.
		Assert.False(Find("cointexture").collider.enabled);
		Run("wait 1");
		Assert.True(Find("cointexture").collider.enabled);
		// Two boxopen taps add the reward to the 10 coins from the coin hit.
		Run("tap bosskill boxopen\ntap bosskill boxopen");
		Assert.Equal(10 + reward, Count.coin);
		// Going to the map banks the coins, and bdcoins is expected at 15010 plus the reward.
		Run("tap EndObj map");
		Assert.Equal("02_map", Host.scene);
		Assert.Equal(15010 + reward, PlayerPrefs.GetInt("bdcoins"));
	}

	[Theory]
	[InlineData(3, 2, 5, 1200, 1800, 5, null, true)]
	[InlineData(11, 9, 11, 1100, 2200, 12, "stageclear11", false)]
	[InlineData(45, 1, 45, 31500, 54000, 46, "stageclear45", true)]
	[InlineData(48, 1, 48, 33600, 57600, 48, null, true)]
	public void Job31_RewardRangeByItemLevelUnlockMilestoneAndReview(int stage, int level, int mapload, int min, int max, int next, string milestone, bool review)
	{
		// level fills the seventh Musket field. For example, stage 11 at level 9 must pay
		// 1100..2190 in steps of 10.
		PlayerPrefs.SetString("Musket", $"30,0,0,0,0,0,{level},40000");
		PlayerPrefs.SetInt("mapload", mapload);
		Play(stage);
		// Clearing BossCheck ends the stage at once.
		gameManger.BossCheck = false;
		Run("wait 0.1");
		int reward = int.Parse(Get<SpriteText>("bosskillCount").Text);
		Assert.InRange(reward, min, max - 1);
		Assert.Equal(0, reward % 10);
		Assert.Equal(next, PlayerPrefs.GetInt("mapload"));
		// Where a milestone is given its key ends at 2, and reviewopen is written only on the rows
		// marked true.
		if (milestone != null) Assert.Equal(2, PlayerPrefs.GetInt(milestone));
		Assert.Equal(review, PlayerPrefs.GetString("reviewopen") == "reviewopen");
	}

	[Fact]
	public void Job31_TimeAttackEndsWhenTimeIsUp()
	{
		PlayerPrefs.SetInt("mapload", 2);
		Play(2);
		// The clock shows 1 at 30 s and 0 at 70 s. At 119.8 s the stage is still on with 2_1 up;
		// by 120.1 s it has ended, both units are gone and mapload is 3.
		Run("wait 30");
		Assert.Equal(1, GM.Timer_mm);
		Run("wait 40");
		Assert.Equal(0, GM.Timer_mm);
		Run("wait 49.8");
		Assert.True(gameManger.BossCheck);
		Assert.True(On("2_1(Clone)"));
		Run("wait 0.3");
		Assert.Equal(-1, GM.Timer_mm);
		Assert.False(gameManger.BossCheck);
		Assert.True(gameManger.Pnodead && GM.boxpress && On("bosskill"));
		Assert.False(On("2_1(Clone)") || On("2_2(Clone)"));
		Assert.Equal(3, PlayerPrefs.GetInt("mapload"));
	}

	[Fact]
	public void Job31_PlayerDeathEndsTheRunWithItsCoinsSaved()
	{
		Play(1);
		// Dying ends the run with result shown but no bosskill or draco. bdcoins already holds
		// 15010, and the map tap does not add to it again.
		Run("hit Player coin\nhit Player adddead\nwait 0.1");
		Assert.False(gameManger.playerCheck);
		Assert.True(On("result"));
		Assert.False(On("bosskill") || On("Chicken"));
		Assert.Equal(15010, PlayerPrefs.GetInt("bdcoins"));
		Run("tap EndObj map");
		Assert.Equal(15010, PlayerPrefs.GetInt("bdcoins"));
	}

	[Theory]
	[InlineData(-1, 300, 300)]
	[InlineData(500, 300, 500)]
	[InlineData(500, 800, 800)]
	public void Job31_CounterKeepsTheHighScore(int saved, int score, int high)
	{
		if (saved >= 0) PlayerPrefs.SetInt("bdhiscore", saved);
		Play(1);
		// For the -1 row the saved high score is removed after loading, so the next frame finds no
		// key.
		if (saved < 0) PlayerPrefs.DeleteKey("bdhiscore");
		Count.score = score;
		Count.coin = 70;
		Host.Step();
		// The high score is the larger of the saved one and the score: 500 against 300 keeps 500,
		// and with no key 300 is kept.
		Assert.Equal(high, PlayerPrefs.GetInt("bdhiscore"));
		// The result texts read coins, score and high score, then playcoins shows the coins.
		Assert.Equal(new[] { "70", "" + score, "" + high, "70" }, Count.resultT.Select(t => t.Text).Append(Count.playcoins.Text));
	}

	[Theory]
	[InlineData(3, "3_2", "firstbosskill", 0, "ACHIEVEMENT_ID_FIRST_BOSS_KILL")]
	[InlineData(3, "3_2", "firstbosskill", 2, null)]
	[InlineData(48, "48_1", "lastbosskill", 0, "ACHIEVEMENT_ID_LAST_BOSS_KILL")]
	public void Job32_BossKillFlagsAreReportedOnce(int stage, string boss, string key, int before, string report)
	{
		PlayerPrefs.SetInt(key, before);
		Play(stage);
		WaitFor(boss);
		Hits(boss, "rifle", 20);
		Run("wait 0.5");
		Assert.False(gameManger.BossCheck);
		Assert.Equal(2, PlayerPrefs.GetInt(key));
		// A flag at 0 ends at 2 and is reported once; a flag already at 2 stays there and reports
		// nothing.
		Assert.Equal(report == null ? 0 : 1, Social.reports.Count(r => r.id == report));
	}

	[Fact]
	public void Job32_AchievementsReportEachRaisedFlagOnce()
	{
		string[] keys = { "stageclear11", "stageclear20", "stageclear30", "stageclear41", "stageclear45", "killmonster100", "killmonster500", "killmonster1000" };
		// The flags are set to 0, 1, 2, 0, 1, 2, 0, 1 by index.
		for (int i = 0; i < keys.Length; i++) PlayerPrefs.SetInt(keys[i], i % 3);
		Play(1);
		Run("wait 1");
		// Only the flags at 1 are raised: stageclear20, stageclear45 and killmonster1000.
		string[] raised = keys.Where((k, i) => i % 3 == 1).ToArray();
		// IDs are built from the key names in key order; stageclear20 gives
		// ACHIEVEMENT_ID_STAGE_CLEAR_20.
		Assert.Equal(raised.Select(k => "ACHIEVEMENT_ID_" + k.ToUpper().Replace("STAGECLEAR", "STAGE_CLEAR_").Replace("KILLMONSTER", "KILL_MONSTER_")), Social.reports.Select(r => r.id));
		// Flags at 0 stay 0, and the rest end at 2.
		Assert.All(keys, k => Assert.Equal(Array.IndexOf(keys, k) % 3 == 0 ? 0 : 2, PlayerPrefs.GetInt(k)));
	}

	[Fact]
	public void Job33_HitEffectsShowAndHideOnTheirTimers()
	{
		Play(3);
		WaitFor("3_2");
		GameObject text = Enemy("3_2").EDebuff[4];
		// Finds the first seed whose first Range(1,101) roll is 80 or less when shows is true, and
		// above 80 otherwise.
		int Seed(bool shows) => Enumerable.Range(1, 100).First(s => { R.seed = s; return R.Range(1, 101) <= 80 == shows; });
		// This roll shows no damage text, though hitFx appears and is gone after 1.05 s.
		R.seed = Seed(false);
		Host.Hit(Find("3_2"), "rifle");
		Assert.False(text.active);
		Assert.True(On("hitFx"));
		Run("wait 1.05");
		Assert.False(On("hitFx"));
		R.seed = Seed(true);
		Host.Hit(Find("3_2"), "rifle");
		Assert.True(text.active);
		Host.Step();
		Vector2 band = text.GetComponent<addText>().hk.renderer.material.mainTextureOffset;
		// The text takes one of four quarter bands of its texture.
		Assert.Contains(band, new[] { 0, 0.25f, 0.5f, 0.75f }.Select(y => new Vector2(0, y)));
		Run("wait 1.05");
		Assert.False(text.active);

		// 18 more hits, 20 in all with the two above, kill the boss. fxdead_B is still up at 1.8 s
		// and gone by 2.1 s.
		Hits("3_2", "rifle", 18);
		Assert.True(On("fxdead_B"));
		Run("wait 1.8");
		Assert.True(On("fxdead_B"));
		Run("wait 0.3");
		Assert.False(On("fxdead_B"));
		GameObject fire = Get<player>("Player").dragon_fire[0];
		// A dragon fire with speed 0 is still up at 1.4 s and gone by 1.6 s.
		fire.GetComponent<player_Weapon>().Speed = 0;
		fire.SetActiveRecursively(true);
		Run("wait 1.4");
		Assert.True(fire.active);
		Run("wait 0.2");
		Assert.False(fire.active);
	}

	[Fact]
	public void Job33_TexturesAndAtlasParts()
	{
		Play(2);
		var axe = Get<bdWeapon>("bdWeapon");
		// The weapon's first search-replace entry is the one ReplaceBoneTexture stored for bone
		// axe.
		Assert.Same(axe.textureSearchReplaceList[0], axe._Weapon.boneTextures["axe"]);
		WaitFor("2_1");
		var look = Get<monster>("2_1");
		Assert.Same(look.textureSearchReplaceList[0], look._monster.boneTextures["monster_002_02"]);
		Run("tap gameManger CoinSpawn\ntap gameManger StarSpawn\ntap gameManger RubySpawn");
		Vector2[] Uv(GameObject[] pool) => pool[0].GetComponent<MeshFilter>().mesh.uv;
		// Four UVs of a cell half the atlas wide and a quarter high, with lower-left corner (x,
		// y), in the order top-left, top-right, bottom-left, bottom-right.
		Vector2[] Part(float x, float y) => new[] { new Vector2(x, y + 0.25f), new Vector2(x + 0.5f, y + 0.25f), new Vector2(x, y), new Vector2(x + 0.5f, y) };
		// Coins, stars and rubies each use a different cell of one atlas.
		Assert.Equal(Part(0, 0.25f), Uv(GM.coinSpawn));
		Assert.Equal(Part(0.5f, 0.25f), Uv(GM.starSpawn));
		Assert.Equal(Part(0, 0), Uv(GM.rubySpawn));
	}

	[Fact]
	public void Job33_FlashesSpinsAndWander()
	{
		Play(1);
		Run("wait 1");
		var flash = Get<danger>("danger");
		GameObject warn = Get<player>("Player").playerWarning;
		warn.SetActiveRecursively(true);
		GM.EnemySpawn_W(Vector3.zero, Quaternion.Euler(0, -90, 0), "enemy_circle");
		var spin = GM.enemySpawn_W.Last().transform.FindChild("spin").GetComponent<movingshot>();
		Run("tap gameManger DropboxMonster");
		var wander = Get<randomvel>("dropboxMonster");
		// The wandering monster starts out moving right.
		Assert.True(wander.vel.x > 0);
		var alphas = new List<float>();
		var shades = new HashSet<float>();
		var angles = new List<float>();
		// Over 180 frames, danger's alpha matches its material's and dips to 0.8 or less, and the
		// warning's red is only ever 0.5 or 1. The spin peaks at 79..80, drops by more than 70
		// between two frames, and its localRotation follows it, while the wanderer stays within x
		// 1..8, y -5..5.
		for (int f = 0; f < 180; f++)
		{
			Host.Step();
			alphas.Add(flash.alpha);
			Assert.Equal(flash.alpha, flash.renderer.material.color.a);
			shades.Add(warn.renderer.material.GetColor("_Color").r);
			angles.Add(spin.mAngle);
			Assert.Equal(Quaternion.Euler(0, 0, spin.mAngle), spin.transform.localRotation);
		}
		Assert.InRange(alphas.Min(), 0, 0.8f);
		Assert.Contains(alphas.Skip(1).Zip(alphas), a => a.First > a.Second);
		Assert.Equal(new[] { 0.5f, 1f }, shades.OrderBy(x => x));
		Assert.InRange(angles.Max(), 79, 80);
		Assert.Contains(angles.Skip(1).Zip(angles), a => a.First < a.Second - 70);
		Assert.InRange(wander.transform.position.x, 1, 8);
		Assert.InRange(wander.transform.position.y, -5, 5);
	}

	[Fact]
	public void Job34_SmallScriptsPrintAndDataRoundTrips()
	{
		var log = new List<string>();
		// Script output goes to a list instead of the console.
		Host.Log = log.Add;
		Play(1);
		// Lines printed while the stage loads.
		Assert.Contains("0,1,2,3,4", log);
		Assert.Contains("jake", log);
		log.Clear();
		Run("touch 0 began 500 400\nwait 0.1");
		Run("touch 0 moved 510 400\ntouch 1 began 600 400\ntap datamanger Load");
		// After the touch lines and the tap, exactly two lines are printed: 1, then 2.
		Assert.Equal(new[] { "1", "2" }, log);
		PlayerPrefs.SetString("Data", "0,x");
		// With x in the second field, Load's parse fails, and the FormatException must reach the
		// test.
		Assert.Throws<FormatException>(() => Run("tap datamanger Load"));
	}
}
