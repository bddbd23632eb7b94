/*
 * Exercises the store on 02_map by tapping storecallback methods by name and reading the save back
 * from PlayerPrefs. The default save the tests rely on holds Musket, BronzeDragon and Chicken with
 * 15000 gold. PauseZ tracks which overlay owns input: −6 while a banner is open, −8.5 under the
 * gold or confirm prompt, and 1 once everything is closed or the in-app banner has taken over.
 * Each test expects every charge to come with an itemdata or record change, and every refusal to
 * leave both untouched.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	/// <summary>
	/// The owned-item list starts with a comma, so each purchase appends ",Name".
	/// </summary>
	const string Items = ",Musket,BronzeDragon,Chicken";
	const string NoGold = "Not enough gold.\nDo you want to buy now?";
	static storecallback S => Get<storecallback>("storecallback");
	static int Gold => PlayerPrefs.GetInt("bdcoins");
	static string Pref(string key) => PlayerPrefs.GetString(key);
	/// <summary>
	/// Reads one comma-separated field of an item record as an int. Upgrades raise field 4, and the
	/// element reroll rewrites field 5.
	/// </summary>
	static int Field(string key, int i) => int.Parse(Pref(key).Split(',')[i]);
	static float PauseZ => S.PauseCollider.transform.position.z;

	/// <summary>
	/// The optional wait lets banner animations settle before the caller asserts; with none,
	/// assertions run right after the tap.
	/// </summary>
	static void Tap(string method, float wait = 0)
	{
		Run("tap storecallback " + method);
		Host.Run(wait);
	}

	[Fact]
	public void Job12_BuyButtonChargesAndEquipsByWeaponType()
	{
		Load("02_map");
		Tap("buy_Scout", 0.5f);
		Assert.True(S.itembanner.active && S.Buybutton[0].active && !S.Equipbutton[0].active);
		Assert.Equal(-6, PauseZ);
		Assert.Equal(("50", "1000"), (S.WeaponDamageT[0].Text, S.UpgradeCostText[0].Text));
		Tap("BuyButton", 0.6f);
		// Scout costs 5000 (15000 → 10000) and HunterAxe 6000 (10000 → 4000). The weapon type is
		// saved next to the name.
		Assert.Equal(10000, Gold);
		Assert.Equal(Items + ",Scout", Pref("itemdata"));
		Assert.Equal(("Scout", "rifle"), (Pref("equipweapon"), Pref("weapontype")));
		Assert.True(S.Equipbutton[0].active && !S.Buybutton[0].active && S.equiptext_B.active);
		Tap("buy_HunterAxe", 0.5f);
		Tap("BuyButton");
		Assert.Equal(4000, Gold);
		Assert.Equal(("HunterAxe", "throw"), (Pref("equipweapon"), Pref("weapontype")));
	}

	[Fact]
	public void Job12_EquipOwnedWeaponSwitchesWeaponTypeFreeOfCharge()
	{
		PlayerPrefs.SetString("itemdata", Items + ",IronAxe");
		Load("02_map");
		Tap("buy_IronAxe", 0.5f);
		Assert.True(S.Equipbutton[0].active && !S.Buybutton[0].active);
		Tap("EquipButton");
		Assert.Equal(("IronAxe", "throw", 15000), (Pref("equipweapon"), Pref("weapontype"), Gold));
		Tap("buy_close");
		Tap("buy_BronzeDragon", 0.5f);
		// Once a throw weapon is equipped, the dragon preview uses fly_throw with weapon 8 on the
		// store's Knight.
		Assert.Equal(("fly_throw", 8), (S.dragonBones[0].clip, S.GetComponent<Knight>().weaponNumber));
		Tap("buy_Musket", 0.5f);
		Tap("EquipButton");
		// Switching between owned weapons costs nothing and adds nothing to itemdata.
		Assert.Equal(("Musket", "rifle", 15000), (Pref("equipweapon"), Pref("weapontype"), Gold));
		Assert.Equal(Items + ",IronAxe", Pref("itemdata"));
	}

	[Theory]
	[InlineData("buy_Scout", "BuyButton", NoGold)]
	[InlineData("buy_RedDragon", "BuyDragon", NoGold)]
	[InlineData("BuyFireSpirit", "BuySummons", "Not enough star.\nDo you want to buy now?")]
	[InlineData("BombPannelOn", "BuyBomb", NoGold)]
	[InlineData("buy_Egg", "EggBuy", NoGold)]
	[InlineData("buy_Musket", "Upgrade", NoGold)]
	[InlineData("buy_BronzeDragon", "DragonUpgrade", NoGold)]
	[InlineData("buy_Musket", "AbilityChange", "Not enough gold.\nIt spends 10,000gold to change alility.\nDo you want to buy now?")]
	public void Job12_ShortOfGoldOpensThePromptAndChangesNothing(string open, string buy, string text)
	{
		const string musket = "30,1,0,0,1,1,1,40000";
		// 300 gold and 10 stars fall short of every purchase listed, and mapload 4 sets the bomb
		// price used in the bomb row.
		PlayerPrefs.SetInt("bdcoins", 300);
		PlayerPrefs.SetInt("coinstar", 10);
		PlayerPrefs.SetInt("mapload", 4);
		PlayerPrefs.SetInt("BombCount", 5);
		PlayerPrefs.SetString("Musket", musket);
		Load("02_map");
		Tap(open, 0.5f);
		Tap(buy, 3);
		Assert.True(S.goCash.active && S.goCashClose.active);
		// The prompt sits deeper than the banner, at −8.5; GoCashOff returns to the banner's −6.
		Assert.Equal((text, -8.5f), (S.goCashText.Text, PauseZ));
		Assert.Equal((300, 10, 5, Items, musket), (Gold, PlayerPrefs.GetInt("coinstar"), PlayerPrefs.GetInt("BombCount"), Pref("itemdata"), Pref("Musket")));
		Assert.Equal(("Musket", "BronzeDragon", "Chicken"), (Pref("equipweapon"), Pref("equipdragon"), Pref("equipdraco")));
		Tap("GoCashOff");
		Assert.Equal((false, -6f), (S.goCash.active, PauseZ));
		Tap(buy);
		Tap("GoCash");
		Assert.True(S.inAppBanner.active);
		// GoCash closes the prompt and every item banner together before showing the in-app
		// banner.
		Assert.False(S.goCash.active || S.itembanner.active || S.itembanner_D.active || S.itembanner_S.active || S.itembanner_B.active || S.itembanner_E.active);
		Assert.Equal(1, PauseZ);
	}

	[Fact]
	public void Job13_BuyDragonThenEquipAnOwnedOne()
	{
		Load("02_map");
		Tap("buy_RedDragon", 0.5f);
		Assert.True(S.itembanner_D.active && S.Buybutton[1].active && S.dragonSprite[1].active);
		Assert.Equal(("400", "2400", "fly"), (S.DragonDamageT[0].Text, S.UpgradeCostText[1].Text, S.dragonBones[1].clip));
		Tap("BuyDragon", 0.6f);
		// RedDragon costs 12000 and is equipped straight away.
		Assert.Equal((3000, Items + ",RedDragon", "RedDragon"), (Gold, Pref("itemdata"), Pref("equipdragon")));
		Assert.True(S.Equipbutton[1].active && !S.Buybutton[1].active && S.equiptext_B.active);
		Tap("buy_close");
		Tap("buy_BronzeDragon", 0.5f);
		Tap("EquipButton_D");
		Assert.Equal(("BronzeDragon", 3000), (Pref("equipdragon"), Gold));
		// Tapping equip on the dragon already equipped keeps it equipped rather than clearing it.
		Tap("EquipButton_D");
		Assert.Equal("BronzeDragon", Pref("equipdragon"));
	}

	[Fact]
	public void Job14_BuySummonsWithStarsThenUnequipAndSwitch()
	{
		Load("02_map");
		Tap("BuyFireSpirit", 0.5f);
		Assert.True(S.itembanner_S.active && S.Buybutton[2].active);
		Assert.Equal("20", S.summonsProfileT[2].Text);
		Tap("BuySummons", 0.6f);
		// FireSpirit costs 20 stars, taking 100 to 80, and no gold.
		Assert.Equal((80, 15000, Items + ",FireSpirit", "FireSpirit"), (PlayerPrefs.GetInt("coinstar"), Gold, Pref("itemdata"), Pref("equipdraco")));
		Assert.True(S.Equipbutton[2].active);
		Assert.Equal("Unequip", S.summonsProfileT[1].Text);
		Tap("EquipButton_S");
		// Unequipping a summon deletes the equipdraco key rather than blanking it.
		Assert.False(PlayerPrefs.HasKey("equipdraco") || S.equiptext_B.active);
		Assert.Equal("Equip", S.summonsProfileT[1].Text);
		Tap("EquipButton_S");
		Assert.Equal(("FireSpirit", "Unequip"), (Pref("equipdraco"), S.summonsProfileT[1].Text));
		Tap("BuyChicken", 0.5f);
		Assert.Equal("Equip", S.summonsProfileT[1].Text);
		Tap("EquipButton_S");
		Assert.Equal(("Chicken", "Unequip", 80), (Pref("equipdraco"), S.summonsProfileT[1].Text, PlayerPrefs.GetInt("coinstar")));
		Tap("EquipButton_S");
		Load("02_map");
		// The reload confirms that the unequipped summon stays unequipped in the save.
		Assert.False(PlayerPrefs.HasKey("equipdraco"));
	}

	[Theory]
	[InlineData("Musket", "30,0,0,0,0,0,1,40000", "800", 32, "1200")]
	[InlineData("Musket", "30,0,0,0,1,0,1,40000", "1200", 32, "1600")]
	[InlineData("Musket", "30,0,0,0,9,0,1,40000", "7200", 32, "Full up")]
	[InlineData("Sniper", "120,0,0,0,2,0,4,120000", "4800", 123, "7200")]
	public void Job15_UpgradeCostScaleAndAttackGrowth(string weapon, string record, string cost, int attack, string next)
	{
		PlayerPrefs.SetString("itemdata", Items + ",Sniper");
		PlayerPrefs.SetString(weapon, record);
		PlayerPrefs.SetInt("bdcoins", 20000);
		Load("02_map");
		Tap("buy_" + weapon, 0.5f);
		// Rows trace the cost shown for each record: Musket at grade 0, 1 and 9 shows 800, 1200
		// and 7200, and Sniper at grade 2 shows 4800.
		Assert.Equal(cost, S.UpgradeCostText[0].Text);
		Tap("Upgrade");
		Assert.Equal(20000 - int.Parse(cost), Gold);
		// Attack grows 30 → 32 for Musket and 120 → 123 for Sniper, while the grade field rises by
		// one.
		Assert.Equal((attack, int.Parse(record.Split(',')[4]) + 1), (Field(weapon, 0), Field(weapon, 4)));
		Assert.True(S.upgradeEffect.active);
		Host.Run(2);
		// After the upgrade effect ends the next cost shows, or Full up once grade 10 is reached.
		Assert.Equal((next, false, -6f), (S.UpgradeCostText[0].Text, S.upgradeEffect.active, PauseZ));
	}

	[Fact]
	public void Job15_DragonUpgradeGrowsEveryStat()
	{
		Load("02_map");
		Tap("buy_BronzeDragon", 0.5f);
		Assert.Equal("1000", S.UpgradeCostText[1].Text);
		Tap("DragonUpgrade");
		// The dragon upgrade costs 1000 and rewrites every field of the default BronzeDragon
		// record. The next cost becomes 1500.
		Assert.Equal((14000, "220,11,105,1,1,50000"), (Gold, Pref("BronzeDragon")));
		Host.Run(2);
		Assert.Equal(("1500", "220"), (S.UpgradeCostText[1].Text, S.DragonDamageT[0].Text));
	}

	[Theory]
	[InlineData("Scout", null, "buy_Scout", "Upgrade", "Please buy the item first to upgrade.")]
	[InlineData("Musket", "30,0,0,0,10,0,1,40000", "buy_Musket", "Upgrade", "You've been already fully upgrade.")]
	[InlineData("RedDragon", null, "buy_RedDragon", "DragonUpgrade", "Please buy the item first to upgrade.")]
	[InlineData("BronzeDragon", "200,10,100,10,1,50000", "buy_BronzeDragon", "DragonUpgrade", "You've been already fully upgrade.")]
	public void Job15_UpgradeRefusalsChargeNothing(string item, string record, string open, string upgrade, string text)
	{
		if (record != null) PlayerPrefs.SetString(item, record);
		Load("02_map");
		// The record is re-read after loading, so the unowned rows compare against whatever the
		// save holds for them.
		record = Pref(item);
		Tap(open, 0.5f);
		Tap(upgrade);
		// Refusals show the prompt without its close button, and GoCash just dismisses it without
		// opening the in-app banner.
		Assert.True(S.goCash.active && !S.goCashClose.active);
		Assert.Equal((text, 15000, record), (S.goCashText.Text, Gold, Pref(item)));
		Tap("GoCash");
		Assert.False(S.goCash.active || S.inAppBanner.active);
		Assert.Equal(-6, PauseZ);
	}

	[Fact]
	public void Job16_RerollNeedsAnElementThenChargesAndChangesIt()
	{
		PlayerPrefs.SetString("Musket", "30,0,0,0,1,0,1,40000");
		Load("02_map");
		Tap("buy_Musket", 0.5f);
		Tap("AbilityChange");
		// A Musket whose field 5 is 0 has no element to change, so the reroll is refused for free.
		Assert.Equal(("Please upgrade first to \nchange your Ability.", false), (S.goCashText.Text, S.goCashClose.active));
		Tap("GoCash", 0.5f);
		Assert.Equal((false, 15000), (S.goCash.active, Gold));
		PlayerPrefs.SetString("Musket", "30,1,0,0,1,3,1,40000");
		Tap("buy_Musket", 0.5f);
		Assert.Equal("FireDamage", S.weaponPorfileT[1].Text);
		Tap("AbilityChange");
		Assert.True(S.goCash.active && S.goCashClose.active);
		Assert.Equal("It spends 10,000gold to change alility.\nDo you want to change now?", S.goCashText.Text);
		Tap("GoCash", 0.5f);
		// The reroll charges 10000 (15000 → 5000) and picks any element but the current 3, here
		// from 1, 2 and 4.
		int element = Field("Musket", 5);
		Assert.Equal((false, 5000), (S.goCash.active, Gold));
		Assert.Contains(element, new[] { 1, 2, 4 });
		Host.Run(2);
		// Element numbers 1 to 4 index the profile names one below them.
		Assert.Equal(new[] { "PosionDamage", "FrostDamage", "FireDamage", "DarkDamage" }[element - 1], S.weaponPorfileT[1].Text);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void Job16_RerollNeverRepeatsTheElement(int element)
	{
		// A million gold keeps all 40 rerolls affordable, and the record is reset before each
		// roll.
		PlayerPrefs.SetInt("bdcoins", 1000000);
		Load("02_map");
		var seen = new SortedSet<int>();
		for (int n = 0; n < 40; n++)
		{
			PlayerPrefs.SetString("Musket", $"30,1,0,0,1,{element},1,40000");
			Tap("buy_Musket", 0.3f);
			Tap("AbilityChange");
			Tap("GoCash", 0.4f);
			seen.Add(Field("Musket", 5));
		}
		// Forty rolls from one element must produce each of the other three and never the starting
		// one.
		Assert.Equal(new[] { 1, 2, 3, 4 }.Where(e => e != element), seen);
	}

	[Fact]
	public void Job17_BombPriceFollowsClearedMapsAndCapsAtTen()
	{
		PlayerPrefs.SetInt("mapload", 3);
		PlayerPrefs.SetInt("BombCount", 8);
		PlayerPrefs.SetInt("bdcoins", 1000);
		Load("02_map");
		Assert.Equal(("300", "300"), (S.bombPriceT[0].Text, S.bombPriceT[1].Text));
		Tap("BombPannelOn");
		Assert.Equal((true, -6f), (S.itembanner_B.active, PauseZ));
		Tap("BuyBomb");
		// With mapload 3 a bomb costs 300: the first buy gives 9 bombs and 700 gold.
		Assert.Equal((9, 700, true), (PlayerPrefs.GetInt("BombCount"), Gold, S.bombEffect.active));
		Tap("BuyBomb", 0.6f);
		// A buy while the bomb effect is still showing is ignored.
		Assert.Equal((9, 700, false), (PlayerPrefs.GetInt("BombCount"), Gold, S.bombEffect.active));
		Tap("BuyBomb", 0.6f);
		Assert.Equal((10, 400), (PlayerPrefs.GetInt("BombCount"), Gold));
		Tap("BuyBomb");
		// At 10 bombs a buy is refused with no charge.
		Assert.Equal((10, 400, "You've got already full."), (PlayerPrefs.GetInt("BombCount"), Gold, S.goCashText.Text));
		Assert.True(S.goCash.active && !S.goCashClose.active);
		Tap("GoCash");
		Assert.True(S.itembanner_B.active && !S.goCash.active && !S.inAppBanner.active);
	}

	[Theory]
	[InlineData(35, Items, "FireSpirit", -500)]
	[InlineData(35, ",Musket,BronzeDragon,FireSpirit", "Chicken", -500)]
	[InlineData(35, Items + ",FireSpirit", null, -200)]
	[InlineData(0, Items, null, 290)]
	[InlineData(661, Items, null, 310)] // a roll of eggDrop itself pays gold
	public void Job18_EggDrawGivesSummonsOrGold(int seed, string items, string won, int change)
	{
		PlayerPrefs.SetString("itemdata", items);
		PlayerPrefs.SetString("dracoevent", "gift");
		Load("02_map");
		Tap("buy_Egg", 0.5f);
		Assert.True(S.itembanner_E.active && S.eggSprite[2].active && !S.eggSprite[4].active);
		// Seeding Random fixes the draw. The egg costs 500, so a change of −500 is a summons win.
		UnityEngine.Random.seed = seed;
		Tap("EggBuy");
		Assert.False(S.eggSprite[2].active);
		Run("wait 3");
		Assert.True(S.eggSprite[4].active && S.eggSprite[1].active);
		Assert.Equal(15000 + change, Gold);
		// Seed 35 wins FireSpirit unless it is already owned, then Chicken. With both owned it
		// pays gold instead, 300 net.
		if (won != null)
		{
			Assert.Equal((items + "," + won, won), (Pref("itemdata"), Pref("equipdraco")));
			Assert.Equal($"Congratulations!!\nWe've got a {won}.", S.eggProfileT[0].Text);
			Assert.True(S.summonsSprite.Single(g => g.name == won).active);
		}
		else
		{
			Assert.Equal(items, Pref("itemdata"));
			// The label shows the gold paid out, e.g. 290 + 500 = 790 for seed 0.
			Assert.Equal((change + 500) + " Gold", S.eggProfileT[1].Text);
			Assert.True(S.eggSprite[0].active);
		}
	}

	[Fact]
	public void Job19_TabsMoveTheEquipMarkerToTheEquippedItem()
	{
		PlayerPrefs.SetString("itemdata", Items + ",IronAxe");
		PlayerPrefs.SetString("equipweapon", "IronAxe");
		Load("02_map");
		// One step lets start-up place the markers before they are checked.
		Host.Step();
		Assert.False(S.equiptext.active);
		var tabs = new (string tap, float y, GameObject key)[] { ("tap_throw_01", 2.97f, S.weaponKey[8]), ("tap_summons", 1.2f, S.summonsKey[0]), ("tap_dragon", -0.65f, S.dragonKey[0]), ("tap_shoot_01", 4.8f, null) };
		for (int t = 0; t < 4; t++)
		{
			Tap(tabs[t].tap);
			// Tab t opens panel 1, 2, 3 or 0. The open panel sits at z 0 and the rest at 15.
			int panel = new[] { 1, 2, 3, 0 }[t];
			Assert.Equal(tabs[t].y, S.taplight.transform.position.y);
			for (int p = 0; p < 4; p++) Assert.Equal((p == panel, p == panel ? 0 : 15f), (S.TapPanel[p].active, S.TapPanel[p].transform.position.z));
			Assert.Equal(tabs[t].key != null, S.equiptext.active);
			// The equip marker copies the x and y of the equipped item's key. The shoot tab shows
			// none because the equipped IronAxe is a throw weapon.
			if (tabs[t].key != null)
				Assert.Equal((tabs[t].key.transform.position.x, tabs[t].key.transform.position.y), (S.equiptext.transform.position.x, S.equiptext.transform.position.y));
		}
	}

	[Fact]
	public void Job19_DelItemDropsTheSummonsLostAtDeathAndItemCheckLocksIt()
	{
		PlayerPrefs.SetString("itemdata", Items + ",FireSpirit,Scout");
		PlayerPrefs.SetString("dracoevent", "gift");
		PlayerPrefs.SetString("delitem", "FireSpirit");
		Load("02_map");
		Host.Step();
		// On load the name in delitem is cut out of itemdata and the delitem key is deleted.
		Assert.Equal(Items + ",Scout", Pref("itemdata"));
		Assert.False(PlayerPrefs.HasKey("delitem"));
		Assert.Equal((false, true), (S.summonsKey[0].active, S.summonsKey[1].active));
		Assert.Equal((false, false, true), (S.weaponKey[0].active, S.weaponKey[1].active, S.weaponKey[2].active));
		Assert.Equal((false, true), (S.dragonKey[0].active, S.dragonKey[1].active));
		Tap("BuyFireSpirit", 0.5f);
		// The removed summons offers Buy again instead of Equip.
		Assert.True(S.Buybutton[2].active && !S.Equipbutton[2].active);
	}

	[Fact]
	public void Job20_ReviewPromptCancelOrWriteForGold()
	{
		PlayerPrefs.SetString("reviewopen", "reviewopen");
		Load("02_map");
		Assert.Equal((true, -6f), (S.reviewPannel[0].active, PauseZ));
		Tap("ReviewCancle");
		// Cancel sets onereview and deletes reviewopen, so the panel does not return on the next
		// load.
		Assert.Equal((false, 1f, false, 1, 15000), (S.reviewPannel[0].active, PauseZ, PlayerPrefs.HasKey("reviewopen"), PlayerPrefs.GetInt("onereview"), Gold));
		Load("02_map");
		Assert.False(S.reviewPannel[0].active);
		PlayerPrefs.SetString("reviewopen", "reviewopen");
		Load("02_map");
		var log = new List<string>();
		// Host output is captured so the link opened by ReviewWrite can be checked.
		Host.Log = log.Add;
		Tap("ReviewWrite");
		Assert.Contains(log, l => l.StartsWith("OpenURL https://play.google.com/store/apps/details?id="));
		Assert.Equal((-8.5f, false), (PauseZ, PlayerPrefs.HasKey("reviewopen")));
		Host.Run(1.1f);
		// The thank-you panel shows after 1.1 s, and gold rises 15000 → 40000 only after two more
		// seconds.
		Assert.Equal((false, true, 15000), (S.reviewPannel[0].active, S.reviewPannel[1].active, Gold));
		Host.Run(2);
		Assert.Equal((40000, false, 1f), (Gold, S.reviewPannel[1].active, PauseZ));
	}
}
