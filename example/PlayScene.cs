// Scene 03_play (the run: player, enemies, pools, panels) and the prefabs Resources.Load asks for
// in it: monsters by MonsterNumber name, player/enemy/draco/dragon shots, hit effects, backgrounds.
using System;
using UnityEngine;
using SmoothMoves;
using D = dweaponattri;
using W = Eweapon;

public static partial class Scenes
{
	// Each stage's boss (the stages whose BossSpawnTime is not 120 or -1), as mapmove lists them.
	const string PlayBosses = " 1_4 3_2 6_2 7_4 9_2 12_2 13_4 15_2 18_2 19_3 21_2 24_2 25_5 27_2 30_1 31_5 33_2 36_2 37_3 39_3 42_1 43_3 45_2 48_1 ";

	/// <summary>
	/// The index is the weapon number: PlayPlayerShot tags the shots of 0 to 7 rifle and of 8 to 15
	/// Throw. player.PlayerWeapon gets this very array, and Knight gets one texture entry per name.
	/// </summary>
	static readonly string[] PlayWeapons = { "Musket", "Scout", "CrossBow", "Sniper", "Repeater", "HandCannon", "Monster", "DragonBreath",
		"IronAxe", "HunterAxe", "BattleHammer", "SavageAxe", "Destroyer", "EagleMace", "Slayer", "DragonSmash" };

	/// <summary>
	/// The order gives the index into p.mm and into the bone list that Knight reads by
	/// PlayerNumber; index 3, FlyingMachine, gets its own gun.
	/// </summary>
	static readonly string[] PlayDragons = { "BronzeDragon", "RedDragon", "BlueDragon", "FlyingMachine", "BlackDragon" };

	// Summons in storecallback's order: immunity (Fire/Posion/Ice[n%] keeps 1-n of the effect), shot element, shots.
	static readonly (string name, Immune immune, float percent, D attri, int shots)[] PlayDracos = {
		("Chicken", Immune.fireImmune, 1, D.none, 1), ("FireSpirit", Immune.fireImmune, 0.5f, D.none, 0),
		("PosionSpirit", Immune.infecImmune, 0.5f, D.none, 0), ("IceSpirit", Immune.frostImmune, 0.5f, D.none, 0),
		("LittleCannon", Immune.fireImmune, 1, D.fire, 1), ("StingHornet", Immune.fireImmune, 1, D.posion, 1),
		("FrostRock", Immune.fireImmune, 1, D.frost, 1), ("FireEagle", Immune.fireImmune, 1, D.fire, 3),
		("GreenHarpy", Immune.fireImmune, 1, D.posion, 3), ("WinterOwl", Immune.fireImmune, 1, D.frost, 3),
		("FireDraco", Immune.fireImmune, 0.7f, D.fire, 3), ("PosionDraco", Immune.infecImmune, 0.7f, D.posion, 3),
		("IceDraco", Immune.frostImmune, 0.7f, D.frost, 3) };

	// Enemy shots: name, WeaponType, the tag the player's OnTriggerEnter reads.
	static readonly string[] PlayEnemyShots = { "enemy_laser Nomal enemylaser", "enemy_laser_fire Nomal enemylaserfire",
		"enemy_laser_frost Nomal enemylaserfrost", "enemy_laser_poison Nomal enemylaserInfection", "enemy_laser_dark darklaser enemylaserdark",
		"enemy_laser_X2 Nomal enemylaserX2", "enemy_slow Nomal enemyslow", "enemy_circle circle enemylaser", "enemy_Rocket Nomal enemylaserX2",
		"enemy_bomb_G Nomal enemy_bomb", "enemy_spear spear enemylaser", "enemy_cross spear enemylaserX2", "enemy_pigeon pigeon enemylaser",
		"enemy_fllow_43 fllow enemylaserdark", "enemy_mace_36 Nomal enemylaserX2", "BossAttack circle enemylaserfire", "enemy_knife knife enemylaser" };

	/// <summary>
	/// Non-boss units, and bosses with no case of their own, take entry (stage + key) % 11: monster
	/// 3_1 gets entry 4, a Straight gun firing enemy_laser_dark.
	/// </summary>
	static readonly (W type, string fx)[] PlayUnitWeapons = { (W.Straight, "enemy_laser"), (W.Straight, "enemy_laser_fire"),
		(W.bolt, "enemy_laser_frost"), (W.Machine_Straight, "enemy_laser_poison"), (W.Straight, "enemy_laser_dark"), (W.Bomb, "enemy_bomb_G"),
		(W.Missile, "enemy_Rocket"), (W.knife, "enemy_knife"), (W.Machine, "enemy_slow"), (W.Straight, "enemy_circle"), (W.Straight, "enemy_laser_X2") };

	/// <summary>
	/// Registers one maker for each prefab path the run can ask Resources.Load for: 240 stage
	/// monsters plus 7_1_1 and adddead, five shot variants for each of the 16 weapons, each enemy
	/// shot, one draco shot per dweaponattri name plus dragon_bomb, six hit effects and eight
	/// backgrounds.
	/// </summary>
	static void PlayAssets()
	{
		for (int s = 1; s <= 48; s++)
			for (int k = 1; k <= 5; k++) PlayAsset("monster/" + s + "_" + k, PlayMonster);
		PlayAsset("monster/7_1_1", PlayMonster);
		PlayAsset("monster/adddead", PlayMonster);
		for (int n = 0; n < PlayWeapons.Length; n++)
			foreach (string a in new[] { "", "_1", "_2", "_3", "_4" }) PlayAsset("fx/Player_weapon/" + n + a, PlayPlayerShot);
		foreach (string shot in PlayEnemyShots) PlayAsset("fx/Enemy_weapon/" + shot.Split(' ')[0], PlayEnemyShot);
		// Gives draco_none, draco_fire and the rest; PlayDracoShot cuts off the six-letter draco_
		// prefix to parse the element back.
		foreach (string a in Enum.GetNames<D>()) PlayAsset("fx/Draco_weapon/draco_" + a, PlayDracoShot);
		PlayAsset("fx/Dragon_weapon/dragon_bomb", PlayDracoShot);
		for (int i = 0; i < 6; i++) PlayAsset("effect/hit_debuff/" + i, PlayDebuff);
		for (int i = 1; i <= 8; i++) PlayAsset("background/bg" + i, PlayBackground);
	}

	static void PlayAsset(string path, Func<string, GameObject> make)
	{
		// The maker gets only the last part of the path: monster/12_3 becomes 12_3, which
		// PlayMonster splits into stage 12, key 3. The registered path gains the prefabs/ prefix
		// that gameManger and the shot spawners load with.
		string name = path.Substring(path.LastIndexOf('/') + 1);
		Host.RegisterAsset("prefabs/" + path, () => make(name));
	}

	static void PlayScene()
	{
		MainCamera();

		// The run's manager, its stats (the inspector's values), pools and panels.
		GameObject manager = Obj("gameManger");
		// counter sits beside gameManger on the object named gameManger, where MainGame.endGame
		// finds it by that name; the tuple lines below give the run's stat values.
		var gm = manager.AddComponent<gameManger>();
		var count = manager.AddComponent<counter>();
		(gm.enemyDamage, gm.enemyHealth1_2, gm.enemyHealth3, gm.enemyHealth4, gm.enemyBossHealth, gm.enemyBossDraco) = (20, 60, 120, 180, 600, 300);
		(gm.ManaDrop, gm.CoinDrop, gm.bgPrefMiddle, gm.bgPrefDown, gm.bgPreffog) = (30, 60, 1000, 2000, 500);
		// 0 bomb/mace, 1 hit, 2 death, 3 rocket, 4 draco bomb.
		gm.monsterSound = Sounds("monsterSound", 5, manager);
		// Pool sizes cap how many can show at once: gameManger.PoolSpawn takes the first inactive
		// object and shows nothing when all five are busy.
		gm.fxdeadSpawn = PlayPool("fxdead", 5, null, o => o.AddComponent<fxrespawn>());
		gm.fxdeadSpawn_B = PlayPool("fxdead_B", 2, null, o => o.AddComponent<fxrespawn>().bomb = true);
		gm.hitFxSpawn = PlayPool("hitFx", 5, null, o => o.AddComponent<fxrespawn>());
		// addgage gets no atlas part; coins, stars and rubies each name theirs.
		gm.addSpawn = PlayPool("addgage", 3, "addgage", o => PlayPickup(o, null));
		gm.coinSpawn = PlayPool("coin", 10, "coin", o => PlayPickup(o, uvtype.one));
		gm.starSpawn = PlayPool("star", 3, "star", o => PlayPickup(o, uvtype.two));
		gm.rubySpawn = PlayPool("ruby", 5, "ruby", o => PlayPickup(o, uvtype.three));
		gm.enemySpawn_WBC = PlayPool("enemy_explosion", 3, "Enemy_explosion", o => { o.AddComponent<Collider>(); o.AddComponent<fxrespawn>().bomb = true; });
		gm.enemySpawn_WB = PlayPool("enemy_bomb", 3, "enemy_bomb", o =>
		{
			o.AddComponent<Rigidbody>();
			o.AddComponent<Collider>();
			o.AddComponent<enemy_bomb>();
			o.AddComponent<fxrespawn>().bomb = true;
		});
		// Knife shots are only reused, never made (targeting.FirebombLate): the pool starts with some.
		gm.enemySpawn_W = PlayPool("enemy_knife(Clone)", 3, null, o => { }, _ => (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/fx/Enemy_weapon/enemy_knife")));

		// The crate and the monster that sometimes jumps out of it.
		GameObject box = Obj("dropbox");
		// The crate waits at x 15, the monsters' recycle spot, at y 1.
		box.transform.position = new Vector3(15, 1, 0);
		PlayEnemy(box, "box", "enemy_01_01", enemyHealth.dropBox, EnemyMove.Rush01);
		var boxMove = box.GetComponent<teammove>();
		// CrateIn waits this long after the crate goes inactive; since the crate starts inactive,
		// the first one comes at 10 seconds.
		boxMove.respawnTime = 10;
		boxMove.minmovespeed = 1;
		boxMove.maxmovespeed = 2;
		box.SetActiveRecursively(false);
		gm.dropbox = box;
		GameObject boxMonster = Obj("dropboxMonster");
		// gameManger.DropboxMonster moves this to the given point and shows it; it starts hidden.
		PlayEnemy(boxMonster, "boxmonster", "dropmonster", enemyHealth.dropBoxmonster, EnemyMove.Norush);
		boxMonster.AddComponent<Rigidbody>();
		boxMonster.AddComponent<randomvel>().speed = 2;
		boxMonster.SetActiveRecursively(false);
		gm.dropboxMonster = boxMonster;

		// gameManger.Update switches this on or off every frame to match BlackdragonSkill.
		gm.blackdragonFx = Obj("blackdragonFx", null, null, false);
		GameObject black = Obj("blackdragon", gm.blackdragonFx, "dragon_breath_skill", false);
		black.AddComponent<Collider>();
		black.AddComponent<blackdragon>();

		GameObject bosskillPanel = Obj("bosskill", null, null, false);
		var reward = bosskillPanel.AddComponent<bosskill>();
		reward.bosskillCount = Label("bosskillCount", bosskillPanel);
		reward.cointexture = Obj("cointexture", bosskillPanel);
		reward.cointexture.AddComponent<Renderer>();
		reward.cointexture.AddComponent<Collider>().enabled = false;
		reward.bosskillCoin_G = Obj("bosskillCoin_G", bosskillPanel);
		bosskillPanel.SetActiveRecursively(false);
		// gameManger shows this only when the stage is cleared, together with the result panel.
		gm.bosskillPanel = bosskillPanel;

		// The result panel: the run's coins, score and high score, and the "EndObj" button
		// (maploading.map ends the run and goes back to the map).
		GameObject result = Obj("result");
		// Label order: coins, score, high score.
		count.resultT = new[] { Label("resultcoin", result), Label("resultscore", result), Label("resulthiscore", result) };
		GameObject end = Obj("EndObj", result);
		// EndObj carries its own maploading, with its panel fields filled by children of the
		// button rather than the menu's objects.
		var endLoad = end.AddComponent<maploading>();
		endLoad.aniclip = end.AddComponent<BoneAnimation>();
		endLoad.oneMaterial = new Material();
		endLoad.twoMaterial = new Material();
		endLoad.loading = Obj("loading", end);
		endLoad.splash = Obj("splash", end);
		endLoad.playGameButton = Obj("playGameButton", end);
		endLoad.mainPannel = Obj("mainPannel", end);
		endLoad.helpPannel = new[] { Obj("help0", end), Obj("help1", end), Obj("help2", end), Obj("help3", end) };
		result.SetActiveRecursively(false);
		// Stays hidden until gameManger shows it on death or on a clear.
		gm.resultPanel = result;
		count.playcoins = Label("playcoins");

		// The player: PlayerMove carries the two-finger drag, Player the rider and its weapons.
		GameObject move = Obj("PlayerMove", null, "smoothTarget");
		move.AddComponent<CharacterController>();
		move.AddComponent<playermove>();
		GameObject body = Obj("Player", move, "Player");
		body.AddComponent<Collider>();
		var knight = body.AddComponent<Knight>();
		var p = body.AddComponent<player>();
		// This is the same array object, not a copy, so both read the same weapon names.
		p.PlayerWeapon = PlayWeapons;
		p.aniControl = true;
		p.dragon_fire_Check = true;
		(p.enemyFire, p.enemyfrost, p.enemyinfecTime, p.enemyDarkTime) = (0.5f, 0.3f, 3, 3);
		p.powupFx = Obj("powupFx", body, null, false);
		p.aniclipFx = p.powupFx.AddComponent<BoneAnimation>();
		p.Shield = Obj("Shield", body, "sheild", false);
		p.Shield.AddComponent<Collider>();
		p.manafull = Obj("manafull", null, null, false);
		p.WeaponSound = Sounds("WeaponSound", 2);
		p.ItemSound = Sounds("ItemSound", 12);
		GameObject bombSound = Sound("bombexplosion");
		// Fire points: 0 sits 1.5 ahead, 1 is turned -30 degrees around z, 2 is a hidden effect
		// with fxrespawn, and 3 is the dragon's mouth at (1, 0.5).
		p.shootspawn = new[] { Obj("shootspawn", body), Obj("shootspawn_B", body), Obj("shootfx", body, null, false), Obj("dragonmouth", body) };
		p.shootspawn[0].transform.localPosition = new Vector3(1.5f, 0, 0);
		p.shootspawn[1].transform.localRotation = Quaternion.Euler(0, 0, -30);
		p.shootspawn[2].AddComponent<fxrespawn>();
		p.shootspawn[3].transform.localPosition = new Vector3(1, 0.5f, 0);
		// The bomb prefab shares the bombexplosion sound object with the dragon_bomb breath.
		p.Bomb = Host.Asset(() =>
		{
			GameObject b = Obj("Bomb");
			b.AddComponent<Rigidbody>();
			b.AddComponent<Collider>();
			var pb = b.AddComponent<player_Bomb>();
			pb.Bomblife = 8;
			pb.bombexplosion = bombSound;
			return b;
		});
		p.BombCollider = Host.Asset(() => PlayBlast("BombCollider"));
		p.bigBombCollider = Host.Asset(() => PlayBlast("bigBombCollider"));
		// Breaths: 0 fire ball, 1 fire breath, 2 ice bolt, 3 purple bomb (black dragon: blackdragonFx).
		p.dragon_fire = new[] { PlayBreath("dragon_fire", null, "dragon_fire_skill", weapon.DragonFire, null),
			PlayBreath("dragon_breath", body, "dragon_breath_skill", null, null), PlayBreath("dragon_ice", body, "dragon_ice_bolt", null, null),
			PlayBreath("dragon_bomb", null, "dragon_fire_skill", weapon.DragonBomb, bombSound) };
		// Only the fire ball also gets Dragonfiredel.
		p.dragon_fire[0].AddComponent<Dragonfiredel>();
		p.dragon_fire_gage = Script<UIProgressBar>("dragon_fire_gage");
		p.dragon_fire_gage_W = Script<UIProgressBar>("dragon_fire_gage_W");
		p.player_life_gage = Script<UIProgressBar>("player_life_gage");
		p.player_life_gage_Y = Script<UIProgressBar>("player_life_gage_Y");
		p.playerWarning = Obj("playerWarning", null, null, false);
		p.playerWarning.AddComponent<Renderer>();
		p.playerWarning.AddComponent<warning>();
		p.uiBomb = Script<UIButton>("uiBomb").gameObject;
		p.uiDragonFire = Script<UIButton>("uiDragonFire", null, false).gameObject;
		p.bombCountT = Label("bombCount");
		// p.mm and bones share the PlayDragons index, with one hidden dragon each under Player.
		p.mm = new GameObject[PlayDragons.Length];
		var bones = new BoneAnimation[PlayDragons.Length];
		for (int i = 0; i < bones.Length; i++)
		{
			p.mm[i] = Obj(PlayDragons[i], body, null, false);
			bones[i] = p.mm[i].AddComponent<BoneAnimation>();
		}
		(p.aniclipPlayer, p.aniclipPlayer01, p.aniclipPlayer02, p.aniclipPlayer03, p.aniclipPlayer04) = (bones[0], bones[1], bones[2], bones[3], bones[4]);
		// The flying machine drops its own bombs.
		PlayTarget(p.mm[3], "targetWeapon_dragon", W.draco, "dragon_bomb", 1.5f, bones[3], 90).DrgonCheck = true;
		// Switched off again after its gun is added, so the flying machine and its targeting child
		// start inactive together.
		p.mm[3].SetActiveRecursively(false);
		// Knight gets the same bones array, so PlayerNumber picks the dragon in PlayDragons order.
		knight.dragonBones = bones;
		knight.weaponBone = "weapon";
		// Empty entries, one per weapon, so WeaponChanged can index any weaponNumber from 0 to 15.
		foreach (string _ in PlayWeapons) knight.textureSearchReplaceList.Add(new TextureSearchReplace());
		var axe = Script<bdWeapon>("bdWeapon", body);
		axe._Weapon = axe.gameObject.AddComponent<BoneAnimation>();
		axe.textureSearchReplaceList.Add(new TextureSearchReplace());

		// Summons fly beside the rider, kept in by the draco walls.
		p.draco = new GameObject[PlayDracos.Length];
		for (int i = 0; i < PlayDracos.Length; i++)
		{
			var d = PlayDracos[i];
			// Each summon hangs under PlayerMove, up and to the left of the rider at (-1.5, 1.5).
			p.draco[i] = Obj(d.name, move, "draco", false);
			p.draco[i].transform.localPosition = new Vector3(-1.5f, 1.5f, 0);
			p.draco[i].AddComponent<Collider>();
			var dr = p.draco[i].AddComponent<draco>();
			dr.ImmuneType = d.immune;
			dr.ImmunePercent = d.percent;
			var look = p.draco[i].AddComponent<BoneAnimation>();
			// Guns fan out 15 degrees apart around the middle one. Three shots give pitches -15, 0
			// and 15 ((j - 1) * 15, as 3 / 2 is 1), one shot gives 0, and the three spirits get no
			// gun. The fx name, such as draco_fire, is one that PlayAssets registered.
			for (int j = 0; j < d.shots; j++)
				PlayTarget(p.draco[i], "dracoWeapon", W.draco, "draco_" + d.attri, 1, look, 90, (j - d.shots / 2) * 15).DracoCheck = true;
			p.draco[i].SetActiveRecursively(false);
		}
		move.transform.position = new Vector3(-6, 0, 0);
		// The walls box the summons in: left at x -8, top at (-6, 3), front at x -3, around the
		// player's start at x -6.
		GameObject wall = Obj("dracomove", null, "dracowallleft");
		wall.transform.position = new Vector3(-8, 0, 0);
		Obj("dracowallup", wall, "dracowallup").transform.position = new Vector3(-6, 3, 0);
		Obj("dracomove_front", null, "dracowallright").transform.position = new Vector3(-3, 0, 0);

		// The other touch controls, each on a rig of its own.
		Obj("PlayerMove_B").AddComponent<CharacterController>().gameObject.AddComponent<playermove_B>();
		var tryMove = Obj("movetest").AddComponent<CharacterController>().gameObject.AddComponent<movetest>();
		(tryMove.speed, tryMove.nowPositionX, tryMove.nowPositionY) = (2, 1, 1);
		var relative = Obj("PlayerRelativeControl").AddComponent<CharacterController>().gameObject.AddComponent<PlayerRelativeControl>();
		relative.moveJoystick = Script<Joystick>("Joystick");
		(relative.moveJoystick.padCorner, relative.moveJoystick.padSize) = (new Vector2(40, 40), new Vector2(200, 200));

		// Stage set and boss skill objects (each acts only on its stage or flag).
		Script<bgManger>("bgManger");
		Obj("blizzard", null, "enemylaserfrost").AddComponent<blizzard>().transform.position = new Vector3(-8, 0, 0);
		// Three stage 24 skill objects at y -8 and x -4, 0 and 4 (4 * i - 4).
		for (int i = 0; i < 3; i++)
			Obj("bossskill_24_01_C", null, "enemylaser").AddComponent<bossskill_24_01_C>().transform.position = new Vector3(4 * i - 4, -8, 0);
		Obj("bossskill_36_01", null, "enemylaserX2").AddComponent<bossskill_36_01>().transform.position = new Vector3(0, 5.12f, 0);
		Obj("bossskill_43", null, "target43").AddComponent<bossskill_43>().transform.position = new Vector3(9.45f, 0, 0);
		var bombs45 = Script<bossskill_45>("bossskill_45");
		// Names ending in _ give bomb45_0 to bomb45_2, each placed under bossskill_45's object.
		bombs45.bomb = PlayPool("bomb45_", 3, null, o => { }, null, bombs45.gameObject);
		bombs45.bombSpell = PlayPool("bombSpell45_", 3, null, o => { }, null, bombs45.gameObject);
		bombs45.bombCollider = PlayPool("bombCollider45_", 3, "Enemy_explosion", o => o.AddComponent<Collider>(), null, bombs45.gameObject);
		GameObject follower = Obj("SmoothFollow2DTemp", null, "enemylaser");
		follower.transform.position = new Vector3(15, 0, 0);
		follower.AddComponent<Collider>();
		follower.AddComponent<SmoothFollow2DTemp>();
		Obj("danger").AddComponent<Renderer>().gameObject.AddComponent<danger>();
		Script<achieve>("achieve");
		Script<datamanger>("datamanger");
		Script<study1>("study1");
		Script<test>("test");
	}

	/// <summary>n inactive objects named name (+ index when the name ends in "_"), set up alike.</summary>
	static GameObject[] PlayPool(string name, int n, string tag, Action<GameObject> setup, Func<int, GameObject> make = null, GameObject parent = null)
	{
		var pool = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			// A maker, when given, replaces the naming, tag and parent; otherwise a name gets the
			// index only when it ends in _, so fxdead's five objects all share one name.
			pool[i] = make != null ? make(i) : Obj(name.EndsWith("_") ? name + i : name, parent, tag);
			setup(pool[i]);
			// Every object is switched off after setup, so gameManger's pools start with all of
			// them free.
			pool[i].SetActiveRecursively(false);
		}
		return pool;
	}

	/// <summary>A drop that drifts left (additem); coins, stars and rubies show their part of the atlas.</summary>
	static void PlayPickup(GameObject o, uvtype? part)
	{
		o.AddComponent<Rigidbody>();
		o.AddComponent<Collider>();
		o.AddComponent<Renderer>();
		o.AddComponent<additem>().speed = 2;
		if (part == null) return;
		// Coins, stars and rubies get a four-vertex mesh and a uvchange set to their part.
		o.AddComponent<MeshFilter>().mesh.vertices = new Vector3[4];
		o.AddComponent<uvchange>().Uvtype = part.Value;
	}

	static GameObject PlayBlast(string name)
	{
		// Both bomb blasts are tagged ExplosionCollider and run fxrespawn with bomb set.
		GameObject b = Obj(name, null, "ExplosionCollider");
		b.AddComponent<Collider>();
		b.AddComponent<fxrespawn>().bomb = true;
		return b;
	}

	/// <summary>A dragon skill object, inactive; shot-like ones fly right as player_Weapon.</summary>
	static GameObject PlayBreath(string name, GameObject parent, string tag, weapon? type, GameObject sound)
	{
		GameObject b = Obj(name, parent, tag, false);
		b.AddComponent<Collider>();
		// With no weapon type (breath, ice bolt) the skill stays a bare collider; the fire ball
		// and the purple bomb fly as player_Weapon at speed 12 with life 16.
		if (type == null) return b;
		b.AddComponent<Rigidbody>();
		var w = b.AddComponent<player_Weapon>();
		w.WeaponType = type.Value;
		w.Speed = 12;
		w.laserlife = 16;
		w.bombexplosion = sound;
		return b;
	}

	/// <summary>A gun: targeting on a child turned so its forward (the shot's way) points left (yaw -90) or right (90).</summary>
	static targeting PlayTarget(GameObject parent, string name, W type, string fx, float late, BoneAnimation bones, float yaw = -90, float pitch = 0)
	{
		var t = Script<targeting>(name, parent);
		t.transform.localPosition = Vector3.zero;
		// Euler(pitch, yaw, 0): enemies keep the default yaw of -90, the player's side passes 90,
		// and pitch fans out summon shots.
		t.transform.localRotation = Quaternion.Euler(pitch, yaw, 0);
		t.EWeaponType = type;
		t.WeaponFxName = fx;
		t.CrossFxName = "enemy_cross";
		// firebomblate depends on the caller: 2.5 for units, 1.5 for bosses and the flying
		// machine, 1 for summons. Reload 3 and attack delay 0.3 are the same for every gun.
		t.firebomblate = late;
		t.MachineReload = 3;
		t.attackdelay = 0.3f;
		t.AttackType = AttackT.attack;
		t.aniclipattack = bones;
		return t;
	}

	/// <summary>An enemy as the prefabs hold it: teammove on the root, enemy_01_01 with its life bar on a child.</summary>
	static enemy_01_01 PlayEnemy(GameObject root, string name, string tag, enemyHealth health, EnemyMove type)
	{
		var m = root.AddComponent<teammove>();
		m.enemyType = type;
		GameObject b = Obj(name, root, tag);
		b.transform.localPosition = Vector3.zero;
		b.AddComponent<Renderer>();
		b.AddComponent<Collider>();
		var e = b.AddComponent<enemy_01_01>();
		e.healthType = health;
		// enemy_01_01 sits on the child and points back to the root through moveObj; teammove gets
		// the same life bar in a one-entry array.
		e.moveObj = root;
		e.enemy_life_gage = b.AddComponent<UIProgressBar>();
		e.aniclip = b.AddComponent<BoneAnimation>();
		m.enemy_life_gage = new[] { e.enemy_life_gage };
		return e;
	}

	/// <summary>
	/// prefabs/monster/S_K: root "S_K" (teammove) and body "S_K" (enemy_01_01). Bosses move as
	/// their stage's boss code expects (TopDown for the unit-calling and stage 7/12 bosses,
	/// BossunitRandom for the skill bosses, else BossCheck); units of boss and wave stages (every
	/// third stage) wander on screen, the rest cross it. "adddead" kills on touch.
	/// </summary>
	static GameObject PlayMonster(string name)
	{
		// The spaces around the name keep the match whole: without them 2_2 would match inside
		// 12_2 and count as a boss.
		bool dead = name == "adddead", boss = PlayBosses.Contains(" " + name + " ");
		// adddead is read as stage 48, key 0.
		string[] p = (dead ? "48_0" : name).Split('_');
		int s = int.Parse(p[0]), k = int.Parse(p[1]);
		// Traced: bosses are checked first (36_2 is BossunitRandom, not follow), then adddead is
		// TopPass, other stage 36 monsters follow, and 25_3 is unitRandom. On stage 3, key 1 is
		// unitRandom and key 4 is unitTopDown. Everything else uses the table at (stage + key - 2)
		// % 5, so 1_1 is Rush01, 2_3 is unitTopDown and 4_5 is TopPass.
		EnemyMove type = boss ? (" 6 7 12 15 30 42 ".Contains(" " + s + " ") ? EnemyMove.TopDown : " 21 24 36 39 43 45 48 ".Contains(" " + s + " ") ? EnemyMove.BossunitRandom : EnemyMove.BossCheck)
			: dead ? EnemyMove.TopPass : s == 36 ? EnemyMove.follow : (s == 25 || s == 31) && (k == 3 || k == 4) ? EnemyMove.unitRandom
			: s % 3 == 0 ? (k % 2 == 1 ? EnemyMove.unitRandom : EnemyMove.unitTopDown)
			: new[] { EnemyMove.Rush01, EnemyMove.unitRandom, EnemyMove.TopPass, EnemyMove.unitTopDown, EnemyMove.Rush02 }[(s + k - 2) % 5];
		// Bosses get enemybossHealth, which gameManger.Start reads to hold them back until
		// BossSpawnTime. Among the others, keys 1 and 2 share one health, keys 3 and 4 each have
		// their own, and key 5 gets enemyBossDraco.
		enemyHealth health = boss ? enemyHealth.enemybossHealth : dead ? enemyHealth.adddead : k <= 2 ? enemyHealth.enemyHealth1_2
			: k == 3 ? enemyHealth.enemyHealth3 : k == 4 ? enemyHealth.enemyHealth4 : enemyHealth.enemyBossDraco;
		GameObject root = Obj(name);
		enemy_01_01 e = PlayEnemy(root, name, dead ? "adddead" : "enemy_01_01", health, type);
		var move = root.GetComponent<teammove>();
		// True for non-boss unitRandom monsters of stages 25 and 31: 25_3, 25_4, 31_3, 31_4, and
		// 31_2 through the table ((31 + 2 - 2) % 5 is 1).
		move.RandomUnittwo = type == EnemyMove.unitRandom && (s == 25 || s == 31) && !boss;
		// Key 2 monsters cycle every six stages: (stage - 1) / 6 % 5 gives 0 for stages 1 to 6, 1
		// for stages 7 to 12, and 0 again from stage 31; the stage 21 boss is checked before this
		// rule.
		e.EImmuneType = s == 21 && boss ? EImmune.frostImmune : k == 2 ? (EImmune)((s - 1) / 6 % 5) : EImmune.none;
		if (type == EnemyMove.follow) Obj("36_1_child", root);
		if (s == 2)
		{
			var look = e.gameObject.AddComponent<monster>();
			look._monster = e.aniclip;
			look.textureSearchReplaceList.Add(new TextureSearchReplace());
		}
		if (dead) return root;
		var u = PlayUnitWeapons[(s + k) % PlayUnitWeapons.Length];
		// Rush02 movers use the gun name targetWeapon_D, the rest targetWeapon.
		string gun = type == EnemyMove.Rush02 ? "targetWeapon_D" : "targetWeapon";
		// Bosses of the listed stages get their own gun and shot, and stage 48 gets two; other
		// bosses fall back to the unit table.
		var guns = !boss ? new[] { (gun, u.type, u.fx) } : s switch
		{
			12 => new[] { ("targetWeapon_12", W.Straight, "enemy_laser_fire") },
			18 => new[] { (gun, W.Missile, "enemy_Rocket") },
			21 => new[] { ("targetWeapon_21", W.Blizzard, "enemy_laser_frost") },
			24 => new[] { ("targetWeapon_24", W.Straight, "enemy_pigeon") },
			36 => new[] { ("targetWeapon_dash", W.Straight, "enemy_mace_36") },
			39 => new[] { ("targetWeapon_dash", W.Cross, "enemy_spear") },
			43 => new[] { (gun, W.Straight, "enemy_fllow_43") },
			45 => new[] { ("targetWeapon_clone", W.Bomb, "BossAttack") },
			48 => new[] { ("targetWeapon_clone", W.Straight, "enemy_laser_dark"), ("targetWeapon_dash", W.Machine_Straight, "enemy_laser_X2") },
			_ => new[] { (gun, u.type, u.fx) },
		};
		// Each gun keeps the default yaw of -90 and is given the monster's own animation.
		foreach (var g in guns) PlayTarget(root, g.Item1, g.Item2, g.Item3, boss ? 1.5f : 2.5f, e.aniclip);
		return root;
	}

	static GameObject PlayPlayerShot(string name)
	{
		// 3_2 parses to 3, a rifle; 12 is a Throw shot.
		bool rifle = int.Parse(name.Split('_')[0]) < 8;
		GameObject o = Obj(name, null, rifle ? "rifle" : "Throw");
		o.AddComponent<Rigidbody>();
		o.AddComponent<Collider>();
		var w = o.AddComponent<player_Weapon>();
		w.WeaponType = rifle ? weapon.Rifle : weapon.Throw;
		w.Speed = rifle ? 15 : 8;
		w.laserlife = 14;
		w.aniclip = o.AddComponent<BoneAnimation>();
		return o;
	}

	static GameObject PlayEnemyShot(string name)
	{
		// The trailing space keeps enemy_laser from matching enemy_laser_fire; fields 1 and 2 give
		// the WeaponType name and the tag.
		string[] d = Array.Find(PlayEnemyShots, x => x.StartsWith(name + " ")).Split(' ');
		GameObject o = Obj(name, null, d[2]);
		o.AddComponent<Rigidbody>();
		o.AddComponent<Collider>();
		var w = o.AddComponent<enemy_01_01_W>();
		// Nomal, darklaser and the rest must match WeaponType names exactly, or Enum.Parse throws.
		w.weapontype = Enum.Parse<WeaponType>(d[1]);
		w.WeaponSpeed = 8;
		w.firedel = 3;
		// Circle and knife shots get a movingshot child named spin.
		if (w.weapontype == WeaponType.circle || w.weapontype == WeaponType.knife) Script<movingshot>("spin", o);
		return o;
	}

	static GameObject PlayDracoShot(string name)
	{
		GameObject o = Obj(name, null, "draco_weapon");
		o.AddComponent<Rigidbody>();
		o.AddComponent<Collider>();
		var w = o.AddComponent<draco_01_01_W>();
		w.WeaponType = name == "dragon_bomb" ? dweapon.DragonBomb : dweapon.Draco;
		// draco_frost loses its first six letters and parses as frost; dragon_bomb counts as fire.
		w.WeaponAttri = name == "dragon_bomb" ? D.fire : Enum.Parse<D>(name.Substring(6));
		w.WeaponSpeed = 10;
		w.firedel = 2;
		return o;
	}

	/// <summary>hit_debuff/0-3 poison, ice, fire, dark; 4 the hit text (addText); 5 slow.</summary>
	static GameObject PlayDebuff(string name)
	{
		GameObject o = Obj(name);
		o.AddComponent<Renderer>();
		// Only hit effect 4 gets the animated text.
		if (name != "4") return o;
		o.AddComponent<Animation>();
		GameObject text = Obj("text", o);
		text.AddComponent<Renderer>();
		o.AddComponent<addText>().hk = text;
		return o;
	}

	/// <summary>prefabs/background/bgN: a scrolling sky (background) and two pieces per layer that leapfrog (bgtest).</summary>
	static GameObject PlayBackground(string name)
	{
		GameObject bg = Obj(name);
		Obj("sky", bg).AddComponent<Renderer>().gameObject.AddComponent<background>();
		// One pair of pieces for each preftype value.
		foreach (preftype t in Enum.GetValues<preftype>())
		{
			var a = Script<bgtest>(t + "_a", bg);
			var b = Script<bgtest>(t + "_b", bg);
			// The second piece of each layer starts at x 26, and each piece points to the other
			// through objcheck.
			b.transform.position = new Vector3(26, 0, 0);
			a.Preftype = b.Preftype = t;
			a.objcheck = b.gameObject;
			b.objcheck = a.gameObject;
		}
		return bg;
	}
}
