/*
 * Builds scene 02_map: the store under Store_All, the stamina and social countdowns, and the
 * 48-stage map. storecallback gets parallel arrays for each item kind (names, prices, buttons,
 * lock keys, hidden sprites), all indexed alike, plus a Knight that paints the chosen weapon on
 * the dragon previews. mapmove reuses callback_store_map's loading animation and materials, and
 * the inAppBanner and goCash objects are each shared by two scripts. The store ends up at x 30,
 * the same x as the map's pause collider.
 */
using SmoothMoves;
using UnityEngine;

public static partial class Scenes
{
	static void MapScene()
	{
		MainCamera();
		GameObject shop = Obj("Store_All");
		var kit = Script<StoreKitCallback>("StoreKitCallback");
		var cb = Script<maploading_S_T>("callback_store_map");
		cb.loading = MenuLoading(out cb.aniclip);
		cb.storeload = shop;
		cb.oneMaterial = new Material();
		cb.twoMaterial = new Material();

		var s = Script<storecallback>("storecallback", shop);
		GameObject sg = s.gameObject;
		s.callBack = cb.gameObject;
		// Four tabs: weapons fill tabs 0 and 1 by i / 8 (Musket at 0 goes to tab 0, IronAxe at 8
		// to tab 1), summons go to tab 2 and dragons to tab 3.
		s.TapPanel = MapObjs("TapPanel", 4, sg);
		string[] weapons = { "Musket", "Scout", "CrossBow", "Sniper", "Repeater", "HandCannon", "Monster", "DragonBreath", "IronAxe", "HunterAxe", "BattleHammer", "SavageAxe", "Destroyer", "EagleMace", "Slayer", "DragonSmash" };
		string[] dragons = { "BronzeDragon", "RedDragon", "BlueDragon", "FlyingMachine", "BlackDragon" };
		string[] summons = { "Chicken", "FireSpirit", "PosionSpirit", "IceSpirit", "LittleCannon", "StingHornet", "FrostRock", "FireEagle", "GreenHarpy", "WinterOwl", "FireDraco", "PosionDraco", "IceDraco" };
		// Each price array lines up by index with its name array, so Sniper at 3 costs 12000 and
		// BlackDragon at 4 costs 60000.
		s.weaponprice = new[] { 4000, 5000, 7000, 12000, 24000, 40000, 60000, 90000, 5000, 6000, 8000, 15000, 30000, 50000, 75000, 120000 };
		s.dragonprice = new[] { 5000, 12000, 35000, 40000, 60000 };
		s.summonsprice = new[] { 10, 20, 20, 20, 30, 30, 30, 50, 50, 50, 80, 80, 80 };
		ShopItems(weapons, i => s.TapPanel[i / 8], shop, out s.weaponbutton, out s.weaponKey, out s.weaponSprite);
		ShopItems(dragons, i => s.TapPanel[3], shop, out s.dragonbutton, out s.dragonKey, out s.dragonSprite);
		ShopItems(summons, i => s.TapPanel[2], shop, out s.summonsbutton, out s.summonsKey, out s.summonsSprite);
		s.dragonBones = new BoneAnimation[5];
		// The dragon previews' animations, one per dragon in dragons order; Knight repaints the
		// one at PlayerNumber.
		for (int i = 0; i < 5; i++) s.dragonBones[i] = s.dragonSprite[i].AddComponent<BoneAnimation>();
		var knight = sg.AddComponent<Knight>();
		knight.dragonBones = s.dragonBones;
		knight.weaponBone = "weapon";
		// One entry per weapon in weapons order, because WeaponChanged indexes this list by
		// weaponNumber; with fewer entries than weapons, the last weapon numbers would throw.
		foreach (string w in weapons) knight.textureSearchReplaceList.Add(new TextureSearchReplace { replaceTexture = new Texture { name = w } });

		s.itemCountText = Labels("itemCountText", 4, sg);
		s.WeaponDamageT = Labels("WeaponDamageT", 5, sg);
		s.DragonDamageT = Labels("DragonDamageT", 4, sg);
		s.UpgradeCostText = Labels("UpgradeCostText", 2, sg);
		s.weaponPorfileT = Labels("weaponPorfileT", 2, sg);
		s.dragonProfileT = Labels("dragonProfileT", 1, sg);
		s.summonsProfileT = Labels("summonsProfileT", 6, sg);
		s.eggProfileT = Labels("eggProfileT", 2, sg);
		s.bombPriceT = Labels("bombPriceT", 2, sg);
		s.itembanner = Obj("itembanner", shop, null, false);
		s.itembanner_D = Obj("itembanner_D", shop, null, false);
		s.itembanner_S = Obj("itembanner_S", shop, null, false);
		s.itembanner_B = Obj("itembanner_B", shop, null, false);
		s.itembanner_E = Obj("itembanner_E", shop, null, false);
		GameObject[] banners = { s.itembanner, s.itembanner_D, s.itembanner_S };
		s.Buybutton = new GameObject[3];
		s.Equipbutton = new GameObject[3];
		// Only the first three banners get a Buy and an Equip button, all named alike and told
		// apart by parent; itembanner_B and itembanner_E get none.
		for (int i = 0; i < 3; i++)
		{
			s.Buybutton[i] = Obj("Buybutton", banners[i], null, false);
			s.Equipbutton[i] = Obj("Equipbutton", banners[i], null, false);
		}
		// The same object goes to storecallback and StoreKitCallback, so InappPanelOpen shows the
		// panel the store refers to; goCash is shared with the callback in the same way.
		s.inAppBanner = kit.inAppBanner = Obj("inAppBanner", shop, null, false);
		s.goCash = cb.goCashPannel = Obj("goCash", shop, null, false);
		s.goCashText = Script<SpriteText>("goCashText", s.goCash, false);
		s.goCashClose = Obj("goCashClose", s.goCash, null, false);
		s.reviewPannel = MapObjs("reviewPannel", 2, shop, false);
		s.PauseCollider = Obj("PauseCollider", shop);
		s.PauseCollider.AddComponent<Collider>();
		s.PauseCollider.transform.position = new Vector3(0, 0, 1);
		s.equiptext = Obj("equiptext", shop, null, false);
		s.equiptext_B = Obj("equiptext_B", shop, null, false);
		s.taplight = Obj("taplight", shop);
		s.bombEffect = Obj("bombEffect", shop, null, false);
		s.upgradeEffect = Obj("upgradeEffect", shop, null, false);
		s.storeSound = Sounds("storeSound", 7, shop);
		s.eggSprite = MapObjs("eggSprite", 5, shop, false);
		s.aniclip = s.eggSprite[3].AddComponent<BoneAnimation>();
		s.eggDrop = 50;
		s.eggPrice = 500;
		s._AttributeP = s._liferecoveryP = s._ManarecoveryP = 30;

		var st = Script<StaminaCallback>("StaminaCallback");
		st.staminaCountText = Label("staminaCountText", st.gameObject);
		st.staminaCountText_S = Label("staminaCountText_S", shop);
		st.staminaTime_G = MapObjs("staminaTime_G", 8, st.gameObject);
		st.staminaTimeText = Labels("staminaTimeText", 4, st.gameObject);
		st.collTime_M = 5;
		var fb = Script<remainingTime_F>("remainingTime_F", shop);
		fb.remainTime_G = MapObjs("facebookTime_G", 3, fb.gameObject);
		fb.remainTextT = Labels("facebookTimeT", 2, fb.gameObject);
		fb.collTime_H = 3;
		var tw = Script<remainingTime_T>("remainingTime_T", shop);
		tw.remainTime_G = MapObjs("twitterTime_G", 3, tw.gameObject);
		tw.remainTextT = Labels("twitterTimeT", 2, tw.gameObject);
		tw.collTime_H = 3;

		var map = Script<mapmove>("mapmove");
		GameObject mg = map.gameObject;
		map.mapButton = new GameObject[48];
		for (int i = 0; i < 48; i++)
		{
			// Names are two-digit, map01 to map48, and each button has a hidden stageNN child
			// holding mapstar, a UIButton, a mark and five stars.
			GameObject b = map.mapButton[i] = Obj($"map{i + 1:00}", mg, null, false);
			var star = Script<mapstar>($"stage{i + 1:00}", b, false);
			star.gameObject.AddComponent<UIButton>();
			star.starobj = Obj("mark", star.gameObject, null, false);
			star.starobjN = MapObjs("star", 5, star.starobj, false);
			// Eight per row, 2.5 apart from x -8.75, with rows 2 apart downward from y 5: i 9
			// (map10) sits at column 1, row 1, so x -6.25, y 3, and i 47 at x 8.75, y -5.
			b.transform.localPosition = new Vector3(i % 8 * 2.5f - 8.75f, 5 - i / 8 * 2, 0);
		}
		map.flag = Obj("flag", mg);
		map.select = Obj("select", mg, null, false);
		map.stageText = Label("stageText");
		map.goCash = Obj("goCash_map", null, null, false);
		map.pauseCollider = Obj("pauseCollider_map");
		map.pauseCollider.AddComponent<Collider>();
		map.pauseCollider.transform.position = new Vector3(30, 0, 0);
		map.startStone = Obj("startStone", null, null, false);
		map.comingsoon = Obj("comingsoon", null, null, false);
		map.startSound = Sounds("startSound", 2);
		// mapmove plays the same loading animation and materials that the store callback uses.
		map.aniclip = cb.aniclip;
		map.oneMaterial = cb.oneMaterial;
		map.twoMaterial = cb.twoMaterial;
		shop.transform.position = new Vector3(30, 0, 0);
	}

	/// <summary>Objects named prefix0..prefix(n-1).</summary>
	static GameObject[] MapObjs(string prefix, int n, GameObject parent, bool active = true)
	{
		var a = new GameObject[n];
		for (int i = 0; i < n; i++) a[i] = Obj(prefix + i, parent, null, active);
		return a;
	}

	/// <summary>Per name: a button on its tab (z -2.5, as EquipCheck wants), its lock key, its hidden sprite.</summary>
	static void ShopItems(string[] names, System.Func<int, GameObject> tab, GameObject shop, out UIButton[] buttons, out GameObject[] keys, out GameObject[] sprites)
	{
		int n = names.Length;
		buttons = new UIButton[n];
		keys = new GameObject[n];
		sprites = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			buttons[i] = Script<UIButton>(names[i], tab(i));
			// The lock key is a child of its button, named key_ plus the item name.
			keys[i] = Obj("key_" + names[i], buttons[i].gameObject);
			// Four per row at x -3, -1, 1, 3, and two rows per tab at y 2 and 0 by i % 8 / 4: i 5
			// lands at x -1, y 0, and i 8 starts over at x -3, y 2.
			buttons[i].transform.localPosition = new Vector3(i % 4 * 2 - 3, 2 - i % 8 / 4 * 2, -2.5f);
			sprites[i] = Obj(names[i], shop, null, false);
		}
	}
}
