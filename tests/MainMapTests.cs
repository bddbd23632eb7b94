// Jobs 1-11: the main screen (01_main) and the map, stamina, social and Escape parts of 02_map.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the 01_main and 02_map scenes through typed taps, keys, waits and touches, then checks
/// the saved preferences, which objects are active and where objects sit. The constructor resets
/// two static flags on maploading before each test. The helpers read preferences, look up map
/// buttons by stage number and build past timestamps, so that stamina and social timers can be set
/// up as if time had passed. Where a test loads the scene more than once, each load is checked
/// against the state the earlier steps left behind.
/// </summary>
public class MainMapTests : GameTest
{
	/// <summary>
	/// Static fields keep their values for the life of the process, so each test starts with the
	/// splash not yet shown and no pending store request.
	/// </summary>
	public MainMapTests()
	{
		maploading.splashon = false;
		maploading.storeopen = 0;
	}

	static string Pref(string key) => PlayerPrefs.GetString(key);
	static int Int(string key) => PlayerPrefs.GetInt(key);
	static bool On(string name) => Find(name) != null;
	/// <summary>
	/// Stage numbers are 1-based, while mapButton is indexed from 0.
	/// </summary>
	static GameObject Map(int n) => Get<mapmove>("mapmove").mapButton[n - 1];
	/// <summary>
	/// Builds a local time the given number of seconds in the past, using DateTime's default string
	/// form, for the *Time preference keys.
	/// </summary>
	static string Ago(double seconds) => DateTime.Now.AddSeconds(-seconds).ToString();

	[Theory]
	[InlineData("01_main")]
	[InlineData("02_map")]
	public void Job1_FirstRunWritesDefaultsLaterRunKeepsSave(string scene)
	{
		// GetTempFileName creates the file, and deleting it straight away gives a path with no
		// save behind it, so the first load runs as a first launch.
		string file = Path.GetTempFileName();
		File.Delete(file);
		try
		{
			PlayerPrefs.FilePath = file;
			Load(scene);
			Run("wait 1");
			Assert.Equal(15000, Int("bdcoins"));
			Assert.Equal(5, Int("Stamina"));
			Assert.Equal(1, Int("mapload"));
			Assert.Equal(10, Int("BombCount"));
			Assert.Equal("Musket", Pref("equipweapon"));
			Assert.Equal(",Musket,BronzeDragon,Chicken", Pref("itemdata"));
			Assert.Equal("Chicken", Pref("equipdraco"));
			Assert.Equal("30,0,0,0,0,0,1,40000", Pref("Musket"));
			// Changing one default and deleting another before quitting shows whether the second
			// run reads the save or rewrites the defaults.
			PlayerPrefs.SetInt("bdcoins", 7);
			PlayerPrefs.DeleteKey("equipdraco");
			Run("quit");
			Assert.True(Host.quit);

			// A second host run on the same file stands in for a relaunch. The deleted key stays
			// absent, so the defaults are not filled back in key by key.
			Host.Reset();
			PlayerPrefs.FilePath = file;
			Load(scene);
			Run("wait 1");
			Assert.Equal(7, Int("bdcoins"));
			Assert.False(PlayerPrefs.HasKey("equipdraco"));
		}
		finally { File.Delete(file); }
	}

	[Fact]
	public void Job2_SplashThenMainPanelLaterLoadsSkipIt()
	{
		Load("01_main");
		Assert.True(On("splash"));
		// At 1.4 seconds the splash is still up and the panel hidden, and by 1.6 seconds they have
		// swapped, so the change happens between those two times.
		Run("wait 1.4");
		Assert.False(On("mainPannel"));
		Run("wait 0.2");
		Assert.False(On("splash"));
		Assert.True(On("mainPannel") && On("playGameButton"));

		// The second load within the same process skips the splash, because splashon now carries
		// over from the first showing.
		Load("01_main");
		Assert.False(On("splash"));
		Assert.True(On("mainPannel") && On("playGameButton"));
	}

	[Fact]
	public void Job3_HelpPagesAndFirstRunCursor()
	{
		Load("01_main");
		Assert.True(On("helpCursor"));
		Run("tap maploading HelpOpen");
		Assert.True(On("helpPage") && On("helpRight"));
		Assert.False(On("helpLeft") || On("helpCursor") || On("mainPannel"));
		Assert.Equal(1, Int("helpopen"));
		GameObject help = Find("helpPage");
		// The page is named by the texture on helpPage. The ?. keeps the lambda from throwing
		// while no texture is set.
		Func<string> page = () => help.renderer.material.mainTexture?.name;
		Assert.Equal("help0", page());

		Run("tap maploading HelpRight");
		Assert.Equal("help1", page());
		Assert.True(On("helpLeft"));
		// Three more right taps go from help1 to help4, the last page, which hides the right
		// arrow. Symmetrically, help0 had no left arrow.
		Run("tap maploading HelpRight\ntap maploading HelpRight\ntap maploading HelpRight");
		Assert.Equal("help4", page());
		Assert.False(On("helpRight"));
		Run("tap maploading HelpLeft");
		Assert.Equal("help3", page());
		Assert.True(On("helpRight"));

		Run("tap maploading HelpClose");
		// Closing resets the page to help0 even though the page object is hidden, so reopening and
		// tapping right once shows help1 again.
		Assert.Equal("help0", page());
		Assert.False(On("helpPage"));
		Assert.True(On("mainPannel") && On("playGameButton"));
		Run("tap maploading HelpOpen\ntap maploading HelpRight");
		Assert.Equal("help1", page());

		// helpopen was saved as 1 on the first open, so a fresh load no longer shows the first-run
		// cursor.
		Load("01_main");
		Assert.False(On("helpCursor"));
	}

	[Fact]
	public void Job4_SettingsGovernSoundVibrationAndSpeed()
	{
		Load("01_main");
		Run("tap maploading StartSoundCheck");
		Assert.Equal(new[] { "MusicOn", "SoundeffectOn", "Nomal", "VibrationOn" }, new[] { Pref("Music"), Pref("Soundeffect"), Pref("Movespeed"), Pref("Vibration") });
		var sound = Get<AudioSource>("sound_shoot");
		int buzz = Handheld.vibrations;

		// With sound effects off, the shot plays no audio but still vibrates once. With sound back
		// on and vibration off, it plays once and the vibration count stays the same.
		Run("tap maploading SeffectsOnOff\ntap sound_shoot Pangsound_W");
		Assert.Equal(0, sound.plays);
		Assert.Equal(buzz + 1, Handheld.vibrations);
		Run("tap maploading SeffectsOnOff\ntap maploading VibrationOnOff\ntap sound_shoot Pangsound_W");
		Assert.Equal(1, sound.plays);
		Assert.Equal(buzz + 1, Handheld.vibrations);

		Run("tap maploading SpeedCheck");
		Assert.Equal("Fast", Get<SpriteText>("speedText").Text);
		// The Fast setting carries into the play scene, where the player's speed is 3.
		Run("tap maploading map\ntap mapmove stage04\ntap mapmove StartPlay");
		Assert.Equal("03_play", Host.scene);
		Assert.Equal(3, Get<playermove>("PlayerMove").speed);
	}

	[Fact]
	public void Job4_FirstPressOfEachToggleTurnsItOffSecondOn()
	{
		Load("01_main");
		string[] taps = { "MusicOnOff", "SeffectsOnOff", "VibrationOnOff", "SpeedCheck" };
		string[] keys = { "Music", "Soundeffect", "Vibration", "Movespeed" };
		string[] toggles = { "musicOnOff", "seffectsOnOff", "vibrationOnOff", "speedCheck" };
		string[][] values = { new[] { "MusicOff", "SoundeffectOff", "VibrationOff", "Fast" }, new[] { "MusicOn", "SoundeffectOn", "VibrationOn", "Nomal" } };
		// press 0 expects the Off and Fast values with StateNum 1, and press 1 expects the On and
		// Nomal values with StateNum 0, for each of the four toggles in order.
		for (int press = 0; press < 2; press++)
			for (int i = 0; i < 4; i++)
			{
				Run("tap maploading " + taps[i]);
				Assert.Equal(values[press][i], Pref(keys[i]));
				Assert.Equal(1 - press, Get<UIStateToggleBtn>(toggles[i]).StateNum);
			}
	}

	[Fact]
	public void Job5_MapStorePlayPanelAndQuit()
	{
		Load("01_main");
		Run("tap maploading map");
		Assert.Equal("02_map", Host.scene);
		// Going to the map from main leaves the store at x 30, while the store button on main puts
		// it at x 0.
		Assert.Equal(30, Find("Store_All").transform.position.x);

		Load("01_main");
		Run("tap maploading PlayGamePannelOn");
		// Opening the play panel brings pauseCollider forward to z -2, and closing it puts it back
		// at z 1.
		Assert.Equal(-2, Find("pauseCollider").transform.position.z);
		Run("tap maploading PlayGamePannelOff");
		Assert.Equal(1, Find("pauseCollider").transform.position.z);
		Run("tap maploading store");
		Assert.Equal("02_map", Host.scene);
		Assert.Equal(0, Find("Store_All").transform.position.x);
		Assert.True(Get<maploading_S_T>("callback_store_map").pannelOnCheck);
		// storeopen is cleared once the map scene has used it to open the store.
		Assert.Equal(0, maploading.storeopen);

		Load("01_main");
		Run("tap maploading EscapeOk");
		Assert.True(Host.quit);
	}

	[Theory]
	[InlineData(true, true)]
	[InlineData(false, false)]
	public void Job5_EndObjEndsRunAndReturnsToMap(bool cleared, bool keepsCoins)
	{
		Load("02_map");
		Run("tap mapmove stage01\ntap mapmove StartPlay\nwait 0.6");
		Assert.Equal("03_play", Host.scene);
		// Clearing the boss and losing the player are simulated by dropping the matching static
		// flag. The 0.1 second wait lets the play scene react before the coin count is set.
		if (cleared) gameManger.BossCheck = false;
		else gameManger.playerCheck = false;
		Run("wait 0.1");
		Get<counter>("gameManger").coin = 120;
		int before = Int("bdcoins");
		Run("tap EndObj map");
		Assert.Equal("02_map", Host.scene);
		// Example: with 120 coins in the run, a cleared stage saves before + 120 and a failed one
		// saves before unchanged.
		Assert.Equal(before + (keepsCoins ? 120 : 0), Int("bdcoins"));
	}

	[Theory]
	[InlineData(1024, 768, "1024", -3.4f)]
	[InlineData(1136, 640, "1609", 0f)]
	[InlineData(1280, 800, "1610", -2.6f)]
	[InlineData(960, 640, "0302", -2.8f)]
	[InlineData(2048, 1536, "0304", -3.2f)]
	[InlineData(800, 480, "0305", -3f)]
	public void Job6_ScreenProfilePlacesPlayButton(int w, int h, string profile, float y)
	{
		Screen.width = w;
		Screen.height = h;
		// splashon is set as it would be after a first splash, so the load skips the splash and
		// places playGameButton at once for the given resolution.
		maploading.splashon = true;
		Load("01_main");
		Assert.Equal(profile, screen.uiValue);
		Assert.Equal(y, Find("playGameButton").transform.position.y);
	}

	[Fact]
	public void Job6_LoadingShowsTipAndMusicSurvivesScenes()
	{
		Load("01_main");
		// The tip component is found under the loading object of the maploading behaviour.
		var tip = (tipchange)Get<maploading>("maploading").loading.GetComponentInChildren(typeof(tipchange));
		GameObject music = Find("Music");
		Assert.NotNull(music);
		Run("tap maploading map");
		Assert.Contains(tip.tiptext.text, tip.tipstring);
		Assert.StartsWith("Tip : ", tip.tiptext.text);
		// Assert.Same checks that the Music object found after the scene change is the very
		// instance found before it.
		Assert.Same(music, Find("Music"));
	}

	[Fact]
	public void Job7_MapOpensUnlockedStagesStarsAndCentres()
	{
		// mapload 3 unlocks stages 1 to 3. The stars follow stageclear: three on stage 1, one on
		// stage 2, and none on stage 3, which has no stageclear key.
		PlayerPrefs.SetInt("mapload", 3);
		PlayerPrefs.SetInt("stageclear1", 3);
		PlayerPrefs.SetInt("stageclear2", 1);
		Load("02_map");
		Run("wait 0.1");
		Assert.True(Map(1).active && Map(2).active && Map(3).active);
		Assert.False(Map(4).active);
		// After loading, the map is centred on the newest unlocked stage, so its button and the
		// flag sit at the origin.
		Assert.Equal(Vector3.zero, Map(3).transform.position);
		Assert.Equal(0, Find("flag").transform.position.x);
		Assert.Equal(0, Find("flag").transform.position.y);
		mapstar s1 = Get<mapstar>("stage01"), s2 = Get<mapstar>("stage02"), s3 = Get<mapstar>("stage03");
		Assert.Equal(new[] { true, true, true, false, false }, Array.ConvertAll(s1.starobjN, g => g.active));
		Assert.Equal(new[] { true, false, false, false, false }, Array.ConvertAll(s2.starobjN, g => g.active));
		Assert.False(s3.starobj.active || Array.Exists(s3.starobjN, g => g.active));
		Assert.True(s2.starobj.active);
	}

	[Fact]
	public void Job7_FieldOpensByItselfOnlyAtFieldEnds()
	{
		int[] fieldEnds = { 4, 10, 16, 22, 28, 34, 40 };
		// Covers every mapload from 1 to 47, so Map(n + 1) reaches stage 48. Only the listed field
		// ends raise mapload by one and open the next stage, which then becomes the centred
		// button.
		for (int n = 1; n < 48; n++)
		{
			PlayerPrefs.SetInt("mapload", n);
			Load("02_map");
			bool opens = Array.IndexOf(fieldEnds, n) >= 0;
			Assert.Equal(opens ? n + 1 : n, Int("mapload"));
			Assert.Equal(opens, Map(n + 1).active);
			Assert.Equal(0, Map(opens ? n + 1 : n).transform.position.x, 3);
		}
	}

	[Fact]
	public void Job7_DragPansWithinBounds()
	{
		Load("02_map");
		Transform map = Find("mapmove").transform;
		Assert.Equal(8.75f, map.position.x);
		// Screen height is 768 from the base setup. A 100-pixel drag is expected to move the map
		// 100 * 10 / 768 ≈ 1.302 units.
		Frames("touch 0 began 512 384", "touch 0 moved 612 384");
		Assert.Equal(8.75f + 100 * 10 / 768f, map.position.x, 3);
		Frames("touch 0 moved 812 384");
		float past = map.position.x;
		// After 300 pixels of drag the map is past x 10, and the next 100 pixels leave x
		// unchanged, which shows a right-hand limit.
		Assert.True(past > 10);
		Frames("touch 0 moved 912 384");
		Assert.Equal(past, map.position.x);
		Frames("touch 0 moved 812 384", "touch 0 moved 712 384");
		// Dragging back 200 pixels over two frames is expected to end only one 1.302-unit step
		// below the limit.
		Assert.Equal(past - 100 * 10 / 768f, map.position.x, 3);
		Frames("touch 0 moved 712 284", "touch 0 moved 712 184");
		float low = map.position.y;
		// Dragging up the screen moves the map down, below y -6, until a lower limit stops it.
		Assert.True(low < -6);
		Frames("touch 0 moved 712 84");
		Assert.Equal(low, map.position.y);
	}

	[Theory]
	[InlineData("stage01", 4, 1)]
	[InlineData("stage04", 5, 0)]
	public void Job8_StartPlaySpendsStaminaAndLoadsPlay(string stage, int stamina, int sound)
	{
		Load("02_map");
		Run("tap mapmove " + stage);
		// Choosing a stage replaces the default prompt text and moves the select marker onto that
		// stage's button.
		Assert.NotEqual("Stage select!!", Get<SpriteText>("stageText").Text);
		Assert.Equal(Map(int.Parse(stage.Substring(5))).transform.position, Find("select").transform.position);
		var start = Get<mapmove>("mapmove").startSound[sound].GetComponent<AudioSource>();
		Run("tap mapmove StartPlay");
		Assert.Equal(1, start.plays);
		Run("wait 0.6");
		Assert.Equal("03_play", Host.scene);
		Assert.Equal(stamina, Int("Stamina"));
		// stage01 costs one stamina and plays startSound[1], and stage04 costs none and plays
		// startSound[0]. SaveLastTime exists only while stamina is below 5.
		Assert.Equal(stamina < 5, PlayerPrefs.HasKey("SaveLastTime"));
	}

	[Fact]
	public void Job8_NoStaminaGoldPromptPaths()
	{
		PlayerPrefs.SetInt("Stamina", 0);
		// A SaveLastTime of one second ago keeps stamina at 0 for the whole test.
		PlayerPrefs.SetString("SaveLastTime", Ago(1));
		PlayerPrefs.SetInt("reviewopen", 1);
		Load("02_map");
		Transform pause = Find("pauseCollider_map").transform;
		Run("tap mapmove stage01\ntap mapmove StartPlay\nwait 1");
		Assert.Equal("02_map", Host.scene);
		Assert.True(On("goCash_map"));
		// The gold prompt brings pauseCollider_map in to x 0. Both GocashClose and Escape close
		// the prompt and move it back to x 30.
		Assert.Equal(0, pause.position.x);
		Run("tap mapmove GocashClose");
		Assert.False(On("goCash_map"));
		Assert.Equal(30, pause.position.x);
		Run("tap mapmove StartPlay\nkey Escape");
		Assert.False(On("goCash_map"));
		Assert.Equal(30, pause.position.x);

		Run("tap mapmove StartPlay\ntap mapmove GocashOk");
		Assert.False(On("goCash_map"));
		Assert.True(On("inAppBanner"));
		Assert.Equal(0, Find("Store_All").transform.position.x);
		// Accepting the prompt opens the store, shows inAppBanner and removes reviewopen, with
		// stamina still 0.
		Assert.False(PlayerPrefs.HasKey("reviewopen"));
		Assert.Equal(0, Int("Stamina"));

		// stage04 starts the play scene even at 0 stamina, which fits it spending none.
		Run("tap mapmove stage04\ntap mapmove StartPlay");
		Assert.Equal("03_play", Host.scene);
	}

	[Fact]
	public void Job8_AnotherChoiceDropsTheUnitWaveFlag()
	{
		Load("02_map");
		Run("tap mapmove stage06");
		Assert.True(mapmove.BossUnitCheck);
		Run("tap mapmove stage03");
		Assert.False(mapmove.BossUnitCheck);
	}

	[Fact]
	public void Job8_NoStageChosenOnlyPlaysSound()
	{
		Load("02_map");
		// With no stage chosen, StartPlay plays startSound[0] and nothing else happens, even after
		// a full second.
		Run("tap mapmove StartPlay\nwait 1");
		Assert.Equal(1, Get<mapmove>("mapmove").startSound[0].GetComponent<AudioSource>().plays);
		Assert.Equal("02_map", Host.scene);
		Assert.Equal(5, Int("Stamina"));
		Assert.False(On("startStone") || On("goCash_map") || On("loading"));
	}

	[Fact]
	public void Job9_CountdownToNextStamina()
	{
		PlayerPrefs.SetInt("Stamina", 3);
		PlayerPrefs.SetString("SaveLastTime", Ago(130));
		Load("02_map");
		Assert.Equal("3", Get<SpriteText>("staminaCountText").Text);
		Assert.Equal("3", Get<SpriteText>("staminaCountText_S").Text);
		Assert.Equal("2", Get<SpriteText>("staminaTimeText0").Text);
		// With 130 seconds gone, the display expects 2 minutes and 49 or 48 seconds left. Two
		// values are allowed because the clock moves while the scene loads.
		Assert.Contains(Get<SpriteText>("staminaTimeText1").Text, new[] { "49", "48" });
		Assert.True(On("staminaTime_G0") && On("staminaTime_G2"));
		Assert.False(On("staminaTime_G3") || On("staminaTime_G1"));

		PlayerPrefs.SetInt("Stamina", 5);
		// Reaching 5 stamina while the scene runs removes SaveLastTime and swaps in the other
		// group of staminaTime_G objects.
		Run("wait 0.1");
		Assert.False(PlayerPrefs.HasKey("SaveLastTime"));
		Assert.True(On("staminaTime_G3") && On("staminaTime_G7"));
		Assert.False(On("staminaTime_G0"));
	}

	[Fact]
	public void Job9_RefillCarriesSecondsAndCapsAtFive()
	{
		PlayerPrefs.SetInt("Stamina", 2);
		PlayerPrefs.SetString("SaveLastTime", Ago(700));
		Load("02_map");
		// Example: 700 seconds at stamina 2 refills two points, to 4. A further 200 seconds then
		// adds the last point, and 3000 seconds from 3 stops at 5.
		Assert.Equal(4, Int("Stamina"));
		PlayerPrefs.SetString("SaveLastTime", Ago(200));
		Run("wait 0.1");
		Assert.Equal(5, Int("Stamina"));

		PlayerPrefs.SetInt("Stamina", 3);
		PlayerPrefs.SetString("SaveLastTime", Ago(3000));
		Run("wait 0.1");
		Assert.Equal(5, Int("Stamina"));
	}

	[Theory]
	[InlineData("facebook")]
	[InlineData("twitter")]
	public void Job10_SocialRewardCountdowns(string key)
	{
		Load("02_map");
		// The first load leaves the post flag at 1, with no countdown shown.
		Assert.Equal(1, Int(key + "post"));
		Assert.False(On(key + "Time_G0"));

		PlayerPrefs.SetInt(key + "post", 0);
		PlayerPrefs.SetString(key + "postTime", Ago(70 * 60));
		Run("wait 0.1");
		Assert.Equal("1", Get<SpriteText>(key + "TimeT0").Text);
		// After 70 minutes the display shows 1 and 50, meaning 1 hour 50 minutes left. At 181
		// minutes the reward resets, and the time key and countdown are removed.
		Assert.Equal("50", Get<SpriteText>(key + "TimeT1").Text);
		Assert.Equal(-2, Find(key + "Time_G0").transform.localPosition.z);

		PlayerPrefs.SetString(key + "postTime", Ago(181 * 60));
		Run("wait 0.1");
		Assert.Equal(1, Int(key + "post"));
		Assert.False(PlayerPrefs.HasKey(key + "postTime"));
		Assert.False(On(key + "Time_G0"));
	}

	[Fact]
	public void Job11_StoreAndMapSwitchAndBackToMain()
	{
		Load("02_map");
		Run("tap callback_store_map store");
		Assert.Equal(0, Find("Store_All").transform.position.x);
		Transform map = Find("mapmove").transform;
		float x = map.position.x;
		Frames("touch 0 began 512 384", "touch 0 moved 612 384");
		// A drag while the store is open leaves the map where it was. The 0.3 second wait lets the
		// store slide back out to x 30.
		Assert.Equal(x, map.position.x);
		Run("tap callback_store_map map\nwait 0.3");
		Assert.Equal(30, Find("Store_All").transform.position.x);
		Run("tap callback_store_map main");
		Assert.Equal("01_main", Host.scene);
	}

	[Fact]
	public void Job11_EscapeClosesTopLayerFirst()
	{
		Load("02_map");
		PlayerPrefs.SetInt("reviewopen", 1);
		// Stacks three layers on the open store: the item banner from a purchase, the review panel
		// and the gold prompt.
		Run("tap callback_store_map store\ntap storecallback buy_Musket\nwait 0.5\ntap storecallback ReviewCheck\ntap storecallback GoCashOpen");
		Assert.True(On("itembanner") && On("reviewPannel0") && On("goCash"));
		Run("key Escape");
		Assert.False(On("goCash"));
		Assert.True(On("reviewPannel0") && On("itembanner"));
		Run("key Escape");
		Assert.False(On("reviewPannel0"));
		Assert.True(On("itembanner"));
		Run("key Escape");
		Assert.False(On("itembanner"));
		// Each Escape closes only the top layer. The store stays at x 0 until the fourth press
		// moves it to x 30.
		Assert.Equal(0, Find("Store_All").transform.position.x);
		Run("key Escape");
		Assert.Equal(30, Find("Store_All").transform.position.x);
	}
}
