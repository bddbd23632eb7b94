/*
 * Drives the play scene reached from 02_map, seeding PlayerPrefs before Play and then feeding
 * scripted taps, touches and tagged hits through Run, Frames and Host.Hit. Between inputs,
 * Host.Run and Host.Step advance simulated time, and each test asserts on live components fetched
 * by object name. The static accessors are expression-bodied, so every use calls Get again and
 * sees the currently loaded scene. Life figures are written as multiples of Hit, so a change to
 * enemy damage, dragon defence or health moves every such assertion together.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	/// <summary>
	/// Worked out, one hit is 19.8 / 200 = 0.099 of the life gauge, and a tag that lands five times
	/// costs 0.495.
	/// </summary>
	const float Hit = 19.8f / 200; // enemyDamage 20 less BronzeDragon's defence 10 (1%), over its Health 200

	/// <summary>
	/// GM and Count are two different components read from the same gameManger object.
	/// </summary>
	static gameManger GM => Get<gameManger>("gameManger");
	static counter Count => Get<counter>("gameManger");
	static playermove Move => Get<playermove>("PlayerMove");
	static Knight Rider => Get<Knight>("Player");
	/// <summary>
	/// The play counter only grows, so tests read it before and after a span and compare the
	/// difference.
	/// </summary>
	static int Plays(GameObject g) => g.GetComponent<AudioSource>().plays;
	static Vector3 At(string name) => Find(name).transform.position;

	/// <summary>Reaches 03_play for the stage through the map's stage button and StartPlay, with the save as set.</summary>
	protected static player Play(int stage = 1)
	{
		Load("02_map");
		// The {stage:00} format zero-pads, so stage 1 taps stage01 and stage 19 taps stage19. The
		// trailing wait 1 lets the scene switch finish before Player is looked up.
		Run($"tap mapmove stage{stage:00}\ntap mapmove StartPlay\nwait 1");
		return Get<player>("Player");
	}

	static void Hits(string tags)
	{
		// Tags are split on single spaces and run in order, so order matters: a shield or potion
		// tag must come before the hits it is meant to affect.
		foreach (string tag in tags.Split(' ')) Run("hit Player " + tag);
	}

	[Fact]
	public void Job21_RunLoadsEquippedWeaponDragonAndSummonFromTheSave()
	{
		PlayerPrefs.SetString("equipweapon", "IronAxe");
		PlayerPrefs.SetString("weapontype", "throw");
		// The weapon record is comma-separated. The assertions below read field 0 as damage (60),
		// field 1 as attribute damage (5), field 4 as grade (2), field 5 as attribute (3) and
		// field 6 as level (4).
		PlayerPrefs.SetString("IronAxe", "60,5,20,40,2,3,4,50000");
		PlayerPrefs.SetString("equipdragon", "BlueDragon");
		PlayerPrefs.SetString("equipdraco", "IceSpirit");
		player p = Play();
		gameManger gm = GM;
		// Weapon number 8 and player number 2 must agree between the player component and the
		// Knight on the same object.
		Assert.Equal((8, 2, 8, 2), (p.WeaponNumber, p.playerNumber, Rider.weaponNumber, Rider.PlayerNumber));
		Assert.Equal((60f, 5f, 3, 4, 2), (gm.WeaponDamage, gm.WeaponAttriDamage, gm.WeaponAttribute, gm.WeaponLevel, gm.WeaponGrade));
		Assert.Equal((400f, 3, 15f), (gm.DragonDamage, gm.DragonLevel, gm.DracoDamage));
		// Fields 2 and 3 of the weapon record (20 and 40) reappear here as liferecovery and
		// Manarecovery.
		Assert.Equal((700f, 40f, 20f, 40f), (p.Health, p.dragondefence, p.liferecovery, p.Manarecovery));
		// The base enemy damage of 20 is cut by 4%, giving 19.2, compared to four decimal places.
		Assert.Equal(20 - 20 * 0.04f, gm.enemyDamage, 4);
		// A throw weapon pools five clones of prefab 8_3, whereas the default rifle pools twelve
		// 0(Clone) shots.
		Assert.Equal(Enumerable.Repeat("8_3(Clone)", 5), p.weaponSpawn.Select(w => w.name));
		Assert.Equal((5, 5, 1), (p.bombSpawn.Count(b => !b.active), p.bombSpawnCollider.Count(b => !b.active), p.bigbombSpawnCollider.Length));
		// BlueDragon lights slot 2 of mm, the same index the dragon theory further down uses for
		// it.
		Assert.Equal(new[] { false, false, true, false, false }, p.mm.Select(m => m.active));
		Assert.Equal(new[] { "IceSpirit" }, p.draco.Where(d => d.active).Select(d => d.name));
		var bones = p.aniclipPlayer02;
		Assert.Equal("shoot_throw", bones.clip);
		// Only the second animation gets the weapon bone texture swapped in; the first keeps an
		// empty texture map.
		Assert.Same(Rider.textureSearchReplaceList[8], bones.boneTextures["weapon"]);
		Assert.Empty(p.aniclipPlayer.boneTextures);
	}

	[Theory]
	[InlineData(1, "bg1", "bg_leaves")]
	[InlineData(19, "bg4", "bg_snowfall")]
	[InlineData(7, "bg2", null)]
	public void Job21_StageBackgroundAndItsWeather(int stage, string bg, string weather)
	{
		Play(stage);
		Assert.NotNull(Find(bg + "(Clone)"));
		// With a null weather, this asserts that neither weather prefab exists; otherwise it
		// asserts that at least one does.
		Assert.Equal(weather != null, Find("bg_leaves(Clone)") != null || Find("bg_snowfall(Clone)") != null);
		if (weather != null) Assert.NotNull(Find(weather + "(Clone)"));
	}

	[Fact]
	public void Job21_LayersScrollAtTheManagersSpeedsAndLeapfrog()
	{
		Play();
		string[] layers = { "middle_a", "down_a", "fog_a" };
		float[] x = layers.Select(l => At(l).x).ToArray();
		Host.Run(1);
		// One simulated second moves the three layers 1, 2 and 0.5 units left. Rounding to three
		// places absorbs per-frame float error.
		Assert.Equal(new[] { -1f, -2f, -0.5f }, layers.Select((l, i) => (float)System.Math.Round(At(l).x - x[i], 3)));
		Transform a = Find("middle_a").transform;
		// Pushing middle_a past -26.5 makes it leap 26 units ahead of its twin middle_b on the
		// next step.
		a.position = new Vector3(-26.5f, 0, 0);
		Host.Step();
		Assert.Equal(At("middle_b").x + 26, a.position.x, 1);
		Assert.Equal(Time.time * 0.02f, Find("sky").GetComponent<Renderer>().material.mainTextureOffset.x, 4);
	}

	[Fact]
	public void Job22_OneFingerDragMovesEachTouchRigOneFrameLate()
	{
		Play();
		string[] rigs = { "PlayerMove", "PlayerMove_B", "movetest", "PlayerRelativeControl" };
		Vector3[] from = rigs.Select(At).ToArray();
		// Each string passed to Frames is one frame of touches. After began and one move,
		// PlayerMove has not moved yet, which shows the one-frame lag.
		Frames("touch 0 began 500 400", "touch 0 moved 540 420");
		Assert.Equal(from[0], At("PlayerMove"));
		Frames("touch 0 moved 580 440");
		Vector3[] moved = rigs.Select((r, i) => At(r) - from[i]).ToArray();
		float unit = 10f / 768; // world units per pixel
		// Tracing the formula, 40 px × 10/768 × 2 × 40/60 ≈ 0.694 units in x, and the 20 px y drag
		// gives half of that.
		Assert.Equal(40 * unit * 2 * 40 / 60, moved[0].x, 4);
		Assert.Equal(20 * unit * 2 * 40 / 60, moved[0].y, 4);
		Assert.Equal(40 * 0.5f / 60, moved[1].x, 4);
		Assert.Equal(20 * 0.5f / 60, moved[1].y, 4);
		// movetest moves a fixed 2 × 2/60 ≈ 0.067 on both axes whatever the drag size.
		// PlayerRelativeControl ignores drags outside its pad.
		Assert.Equal(2 * 2f / 60, moved[2].x, 4);
		Assert.Equal(2 * 2f / 60, moved[2].y, 4);
		Assert.Equal(Vector3.zero, moved[3]);
	}

	[Fact]
	public void Job22_SecondFingerSteersPlayerMoveAlsoAfterTheFirstLifts()
	{
		Play();
		float x = At("PlayerMove").x, step = 40 * 10f / 768 * 2 * 40 / 60;
		// Touch 0 stays stationary at 100,100 while touch 1 drags. The step appears after the
		// third frame, as in the one-finger case.
		Frames("touch 0 began 100 100\ntouch 1 began 500 400", "touch 0 stationary 100 100\ntouch 1 moved 540 420",
			"touch 0 stationary 100 100\ntouch 1 moved 580 440");
		Assert.Equal(x + step, At("PlayerMove").x, 4);
		// With touch 0 absent from the frame, touch 1 alone still adds a second full step.
		Frames("touch 1 moved 620 460");
		Assert.Equal(x + 2 * step, At("PlayerMove").x, 4);
	}

	[Fact]
	public void Job22_JoystickFollowsATouchOnItsPadUntilTheGameEnds()
	{
		Play();
		Vector3 from = At("PlayerRelativeControl");
		// A 150 px drag right on the pad at 140,140 moves the control exactly 2 units in x over
		// one second.
		Frames("touch 0 began 140 140", "touch 0 moved 290 140");
		Host.Run(1);
		Assert.Equal(from + new Vector3(2, 0, 0), At("PlayerRelativeControl"));
		Frames("touch 0 ended 290 140");
		from = At("PlayerRelativeControl");
		Host.Run(1);
		Assert.Equal(from, At("PlayerRelativeControl"));
		// After OnEndGame the Joystick object is gone and new pad touches no longer move the
		// control.
		Run("tap PlayerRelativeControl OnEndGame");
		Assert.Null(Find("Joystick"));
		Frames("touch 1 began 140 140", "touch 1 moved 140 240", "touch 1 moved 140 250");
		Assert.Equal(from, At("PlayerRelativeControl"));
	}

	[Fact]
	public void Job23_RifleFiresEveryFifthSecondAndTwiceAsFastPoweredUp()
	{
		player p = Play();
		Assert.Equal(Enumerable.Repeat("0(Clone)", 12), p.weaponSpawn.Select(w => w.name));
		GameObject gun = p.WeaponSound[0];
		int n = Plays(gun);
		Host.Run(2);
		// At one shot per 0.2 s, two seconds give 9 or 10 plays, depending on where the first shot
		// falls.
		Assert.InRange(Plays(gun) - n, 9, 10);
		float end = At("shootspawn").x + 14;
		Assert.InRange(p.weaponSpawn.Count(w => w.active), 3, 5);
		// Live shots are expected to stay within 14 units of shootspawn, plus 0.3 of slack for the
		// last frame's travel.
		Assert.All(p.weaponSpawn.Where(w => w.active), w => Assert.True(w.transform.position.x < end + 0.3f));
		Run("hit Player powerup");
		Assert.True(p.powupFx.active);
		n = Plays(gun);
		Host.Run(2);
		// Powered up, the fire interval halves to 0.1 s, so the same two seconds give 19 or 20
		// plays.
		Assert.InRange(Plays(gun) - n, 19, 20);
		Assert.Equal((0.1f, 2f), (p.Riflefirelate, p.aniclipPlayer["shoot"].speed));
		// The effect is gone by 10.1 s after the pickup, and the interval, animation speed and
		// static flag are all restored.
		Host.Run(8.1f);
		Assert.False(p.powupFx.active);
		Assert.Equal((0.2f, 1f, false), (p.Riflefirelate, p.aniclipPlayer["shoot"].speed, player.PowerUPfx));
	}

	[Theory]
	[InlineData("Musket", "rifle", true)]
	[InlineData("IronAxe", "throw", false)]
	public void Job23_ShotHitsMarkTheSpotRifleShotsStopThrowsPassThrough(string weapon, string type, bool stops)
	{
		PlayerPrefs.SetString("equipweapon", weapon);
		PlayerPrefs.SetString("weapontype", type);
		player p = Play();
		GameObject shot = p.weaponSpawn.First(w => w.active);
		Vector2 at = shot.transform.position;
		Host.Hit(shot, "enemy_01_01");
		// Both weapon kinds record the shot's 2D position at impact. Only the rifle shot
		// deactivates on an enemy.
		Assert.Equal((at, !stops), (GM.WeaponPosition, shot.active));
		Host.Hit(shot, "wall");
		Assert.False(shot.active);
	}

	[Fact]
	public void Job23_DragonBombBlastsWhereItHits()
	{
		PlayerPrefs.SetString("equipdragon", "FlyingMachine");
		player p = Play();
		// Each addgage adds 0.2, so five taps fill the gauge to exactly 1 before DragonFire.
		Hits("addgage addgage addgage addgage addgage");
		Run("tap Player DragonFire\nwait 0.3");
		// FlyingMachine's skill object is dragon_fire[3]. Its blast reuses the first big-bomb
		// collider and is placed where the bomb hit.
		GameObject bomb = p.dragon_fire[3], blast = p.bigbombSpawnCollider[0];
		Vector3 at = bomb.transform.position;
		Host.Hit(bomb, "enemy_01_01");
		Assert.Equal((false, true, at, 1), (bomb.active, blast.active, blast.transform.position, Plays(Find("bombexplosion"))));
		Host.Run(2.1f);
		Assert.False(blast.active);
	}

	[Theory]
	[InlineData("SoundeffectOn", "VibrationOn", 1)]
	[InlineData("SoundeffectOff", "VibrationOff", 0)]
	public void Job23_ShotSoundAndLowLifeBuzzFollowTheSettings(string sound, string vibration, int on)
	{
		PlayerPrefs.SetString("Soundeffect", sound);
		PlayerPrefs.SetString("Vibration", vibration);
		player p = Play();
		Assert.Equal(on == 1, Plays(p.WeaponSound[0]) > 0);
		int buzz = Handheld.vibrations;
		// Two dropmonster hits 0.6 s apart clear the 0.5 s invulnerability and leave 1 − 10 ×
		// 0.099 = 0.01 life, which triggers the warning.
		Hits("dropmonster");
		Host.Run(0.6f);
		Hits("dropmonster");
		Assert.True(p.playerWarning.active);
		// The warning sound and the vibration each fire once when their setting is on, and neither
		// fires when it is off.
		Assert.Equal((on, buzz + on), (Plays(p.ItemSound[11]), Handheld.vibrations));
	}

	[Fact]
	public void Job24_FireBombSpendsOneWithCooldownAndBlastsOnHit()
	{
		PlayerPrefs.SetInt("BombCount", 2);
		player p = Play();
		// Two taps in a row spend only one bomb, so the second tap falls inside the cooldown.
		Run("tap Player FireBomb\ntap Player FireBomb");
		Assert.Equal(("1", 1), (Get<SpriteText>("bombCount").Text, PlayerPrefs.GetInt("BombCount")));
		GameObject bomb = p.bombSpawn.Single(b => b.active);
		// The bomb leaves at speed 9, 30° below horizontal: x = 9·cos 30° ≈ 7.794 and y = −9·sin
		// 30° = −4.5.
		Assert.Equal(9 * (float)System.Math.Cos(System.Math.PI / 6), bomb.rigidbody.velocity.x, 3);
		Assert.Equal(-4.5f, bomb.rigidbody.velocity.y, 3);
		Vector3 at = bomb.transform.position;
		Host.Hit(bomb, "enemy_01_01");
		GameObject blast = p.bombSpawnCollider.Single(b => b.active);
		Assert.Equal((false, at, 1), (bomb.active, blast.transform.position, Plays(Find("bombexplosion"))));
		// The first tap spends the last bomb. The second finds zero and does nothing, so
		// ItemSound[4] counts two throws in total.
		Run("wait 0.6\ntap Player FireBomb\nwait 0.6\ntap Player FireBomb");
		Assert.Equal((0, 2), (PlayerPrefs.GetInt("BombCount"), Plays(p.ItemSound[4])));
		Assert.Single(p.bombSpawn, b => b.active);
		Host.Run(1.5f);
		Assert.DoesNotContain(p.bombSpawn, b => b.active);
	}

	[Fact]
	public void Job25_ManaRecoveryFillsTheGaugeToExactlyOneAndSwapsTheButton()
	{
		// Field 3 of the Musket record is set to 500 as Manarecovery, which lets the gauge refill
		// within 1.6 s.
		PlayerPrefs.SetString("Musket", "30,0,0,500,0,0,1,40000");
		player p = Play();
		Run("tap Player DragonFire");
		Assert.True(p.aniControl);
		// Tapping DragonFire on a partial gauge fires nothing: the bomb button stays shown and the
		// dragon button stays hidden.
		Assert.True(p.dragon_fire_gage.Value < 1 && p.uiBomb.active && !p.uiDragonFire.active);
		Host.Run(1.6f);
		// The gauge ends at exactly 1, not above it, and the buttons swap only once it is full.
		Assert.Equal(1f, p.dragon_fire_gage.Value);
		Assert.True(p.manafull.active && !p.uiBomb.active && p.uiDragonFire.active);
	}

	[Theory]
	[InlineData("BronzeDragon", 0, 3, 1)]
	[InlineData("RedDragon", 1, 3, 5)]
	[InlineData("BlueDragon", 2, 10, 5)]
	[InlineData("FlyingMachine", 3, 3, 1)]
	[InlineData("BlackDragon", 4, 3, 5)]
	public void Job25_DragonFireShowsEachDragonsSkillThenIdles(string dragon, int n, int sound, float lasts)
	{
		PlayerPrefs.SetString("equipdragon", dragon);
		player p = Play();
		// Dragons 0 to 3 show dragon_fire[n], while BlackDragon's skill lives on the manager as
		// blackdragonFx.
		GameObject skill = n < 4 ? p.dragon_fire[n] : GM.blackdragonFx;
		// Four addgage taps make 0.8, so the first DragonFire is refused; the fifth tap fills the
		// gauge.
		Hits("addgage addgage addgage addgage");
		Run("tap Player DragonFire");
		Assert.False(skill.active);
		Hits("addgage");
		int shots = Plays(p.WeaponSound[0]);
		Run("tap Player DragonFire");
		Assert.True(skill.active);
		Assert.Equal(("skill", false, false, 1), (p.mm[n].GetComponent<SmoothMoves.BoneAnimation>().clip, p.aniControl, p.manafull.active, Plays(p.ItemSound[sound])));
		Host.Run(0.9f);
		// For the first 0.9 s of the skill the rifle fires no shots.
		Assert.Equal(shots, Plays(p.WeaponSound[0]));
		Host.Run(0.2f);
		Assert.Equal((0f, true, true, false), (p.dragon_fire_gage.Value, p.aniControl, p.uiBomb.active, p.uiDragonFire.active));
		// Tracing a five-second skill, it is still active 4.6 s after firing and gone by 5.6 s.
		Host.Run(lasts - 1.5f);
		Assert.True(skill.active);
		Host.Run(1);
		Assert.False(skill.active);
		Assert.False(gameManger.BlackdragonSkill);
	}

	[Fact]
	public void Job26_EachPickupTagAddsItsOwnReward()
	{
		player p = Play();
		Hits("coin sapphire emerald diamond ruby star star addbomb addgage");
		// The coin total of 1110 comes from the coin and gem tags together. The two stars raise
		// coinstar, and addbomb adds one bomb, shown as text as well.
		Assert.Equal((1110, 102, 11, "11"), (Count.coin, PlayerPrefs.GetInt("coinstar"), PlayerPrefs.GetInt("BombCount"), p.bombCountT.Text));
		Assert.Equal(0.2f, p.dragon_fire_gage.Value, 4);
		// The seven plays of ItemSound[0] match the seven coin, gem and star tags.
		Assert.Equal((7, 2), (Plays(p.ItemSound[0]), Plays(p.ItemSound[5])));
		Hits("dropmonster");
		Host.Run(0.6f);
		Hits("addpotion");
		// Five hits cost 0.495, then the potion adds 0.3, so 1 − 0.495 + 0.3 = 0.805.
		Assert.Equal(1 - 5 * Hit + 0.3f, p.player_life_gage.Value, 4);
		Assert.Equal(1, Plays(p.ItemSound[1]));
	}

	[Fact]
	public void Job26_DropsDriftLeftAndGoOnThePlayerOrOffTheEdge()
	{
		Play();
		GameObject[] coins = GM.coinSpawn;
		GM.CoinSpawn(new Vector3(5, 0, 0));
		GM.CoinSpawn(new Vector3(-9, 0, 0));
		Host.Run(0.25f);
		// A drop at x = 5 reaches 4.5 after 0.25 s, which means it drifts left at 2 units per
		// second.
		Assert.Equal(4.5f, coins[0].transform.position.x, 1);
		Host.Run(0.75f);
		// The drop spawned at −9 drifts off the left edge within one second and deactivates.
		Assert.Equal((true, false), (coins[0].active, coins[1].active));
		Host.Hit(coins[0], "Player");
		Assert.False(coins[0].active);
	}

	[Theory]
	[InlineData("enemylaser", 1, 6)]
	[InlineData("enemylaserX2", 2, 6)]
	[InlineData("enemy_bomb", 2, 7)]
	[InlineData("dropmonster", 5, 6)]
	public void Job27_HitCostsLifeByKindKnocksDownThenBriefInvulnerability(string tag, int times, int sound)
	{
		player p = Play();
		float x = At("PlayerMove").x;
		Hits(tag);
		// Each tag costs its own multiple of Hit: enemylaser 1, enemylaserX2 2, enemy_bomb 2,
		// dropmonster 5.
		float life = 1 - times * Hit;
		Assert.Equal(life, p.player_life_gage.Value, 4);
		Assert.Equal((1, false, true, true), (Plays(p.ItemSound[sound]), Rider.PlyerHitOff, GM.playerHit, Move.playerDown));
		Assert.True(GM.hitFxSpawn[0].active);
		// An immediate repeat hit costs nothing while the player is invulnerable after being
		// knocked down.
		Hits(tag);
		Assert.Equal(life, p.player_life_gage.Value, 4);
		Host.Run(0.5f);
		Assert.Equal((true, false, false), (Rider.PlyerHitOff, GM.playerHit, Move.playerDown));
		// After 0.5 s the player recovers, pushed 0.4 units left of where it stood.
		Assert.Equal(x - 0.4f, At("PlayerMove").x, 1);
		Hits(tag);
		Assert.Equal(life - times * Hit, p.player_life_gage.Value, 4);
	}

	[Theory]
	[InlineData("enemylaserfire", 2, 0.5f * Hit, 2, 1)]
	[InlineData("enemylaserfrost", 1, 0.05f * Hit, 1.4f, 2)]
	[InlineData("enemyslow", 4, 0.05f * Hit, 1.4f, 2)]
	[InlineData("enemylaserInfection", 0, 0.3f * Hit, 2, 3)]
	[InlineData("enemylaserdark", 3, 0.3f * Hit, 2, 3)]
	public void Job27_ElementHitsLeaveTheirEffectForItsTime(string tag, int debuff, float extra, float speed, float lasts)
	{
		player p = Play();
		Hits(tag);
		Assert.True(p.PDebuff[debuff].active);
		Assert.Equal(1, p.PDebuff.Count(d => d.active));
		Assert.Equal(speed, Move.speed, 4);
		// The speed is restored by lasts + 0.1 s. Life has then taken one Hit plus the extra cost,
		// e.g. fire gives 1 − 0.099 − 0.0495 = 0.8515.
		Host.Run(lasts + 0.1f);
		Assert.False(p.PDebuff[debuff].active);
		Assert.Equal(2f, Move.speed);
		Assert.Equal(1 - Hit - extra, p.player_life_gage.Value, 3);
		// One more second leaves life unchanged, so the extra cost stops when the effect ends.
		Host.Run(1);
		Assert.Equal(1 - Hit - extra, p.player_life_gage.Value, 3);
	}

	[Fact]
	public void Job27_ShieldBlocksHitsAndNoKnockDownAtTheLeftEdge()
	{
		player p = Play();
		Hits("addshield");
		Assert.True(player.Shieldon && p.Shield.active);
		Assert.Equal((1, 1), (Plays(p.ItemSound[2]), Plays(p.ItemSound[5])));
		// With the shield up, damage, knock-down and the fire debuff are all blocked.
		Hits("enemylaserX2 dropmonster enemylaserfire");
		Assert.Equal((1f, true, false), (p.player_life_gage.Value, Rider.PlyerHitOff, p.PDebuff[2].active));
		// The shield lasts between 29.9 and 30.1 seconds.
		Run("wait 29.9");
		Assert.True(p.Shield.active);
		Run("wait 0.2");
		// At x = −9.5 a hit still costs life but does not knock the player down.
		Find("PlayerMove").transform.position = new Vector3(-9.5f, 0, 0);
		Hits("enemylaser");
		Assert.Equal(1 - Hit, p.player_life_gage.Value, 4);
		Assert.False(p.Shield.active || Move.playerDown);
	}

	[Fact]
	public void Job27_LowLifeWarnsOnceUntilLifeRecovers()
	{
		player p = Play();
		Hits("dropmonster");
		Host.Run(0.6f);
		Hits("dropmonster");
		Assert.True(p.playerWarning.active);
		// The warning turns off within six seconds, having sounded once.
		Host.Run(6);
		Assert.False(p.playerWarning.active);
		Assert.Equal(1, Plays(p.ItemSound[11]));
		Host.Run(5);
		// Tracing life, 0.01 + 0.3 = 0.31 after the potion, then 0.31 − 0.198 = 0.112 after the
		// double laser. The warning shows again.
		Hits("addpotion enemylaserX2");
		Assert.True(p.playerWarning.active);
	}

	[Fact]
	public void Job27_DeathSavesTheCoinsAndDropsTheSummon()
	{
		player p = Play();
		// The frost hit leaves a debuff running, so the death path can be checked clearing it.
		Hits("ruby enemylaserfrost");
		Host.Run(0.5f);
		Hits("adddead");
		Assert.False(p.gameObject.active);
		Assert.False(gameManger.playerCheck);
		// The equipped summon is written to delitem and unequipped. The run's coins are saved onto
		// the 15000 starting gold.
		Assert.Equal(("Chicken", false, 15500), (PlayerPrefs.GetString("delitem"), PlayerPrefs.HasKey("equipdraco"), PlayerPrefs.GetInt("bdcoins")));
		Assert.DoesNotContain(p.PDebuff, d => d.active);
		Assert.Equal(p.transform.position, GM.fxdeadSpawn[0].transform.position);
		// The result panel appears one step after death, by which time every shot has been
		// cleared.
		Host.Step();
		Assert.True(GM.resultPanel.active);
		Assert.DoesNotContain(p.weaponSpawn, w => w.active);
		Run("tap EndObj map\nwait 1");
		// Going back to the map leaves bdcoins at 15500, so the run's coins are not added a second
		// time.
		Assert.Equal(("02_map", 15500), (Host.scene, PlayerPrefs.GetInt("bdcoins")));
	}
}
