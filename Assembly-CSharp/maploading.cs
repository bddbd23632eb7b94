/*
 * Runs the title screen. On Awake it shows a splash for 1.5 seconds only the first time in the
 * process, then reveals the main panel and play button. The static splashon survives scene reloads
 * and is what suppresses the splash on later visits. Start seeds default PlayerPrefs entries
 * without overwriting saved ones. UI handlers flip string settings in PlayerPrefs and mirror them
 * onto toggle buttons, page through help textures, or start an async load of "02_map" behind a
 * loading animation, with the static storeopen telling the next scene's store script how it was
 * entered.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class maploading : MonoBehaviour
{
	public GameObject loading;
	public GameObject splash;
	public SmoothMoves.BoneAnimation aniclip;
	public Material oneMaterial;
	public Material  twoMaterial;
	public GameObject  pauseCollider;
	public GameObject  soundPannel;
	public UIStateToggleBtn musicOnOff;
	public UIStateToggleBtn seffectsOnOff;
	public UIStateToggleBtn speedCheck;
	public UIStateToggleBtn vibrationOnOff;
	public SpriteText speedText;
	/// <summary>
	/// Element 0 displays the help page texture, 1 is hidden on the first page, 2 is hidden on page
	/// index 4, and 3 is shown by HelpCursor until help has been opened once.
	/// </summary>
	public GameObject [] helpPannel;
	/// <summary>
	/// HelpLeft and HelpRight compare against entries 0, 1, 3 and 4, so at least five textures are
	/// expected.
	/// </summary>
	public Texture [] hleptextures;
	public GameObject playGameButton;
	public GameObject mainPannel;
	public GameObject playGamePannel;
	
	/// <summary>
	/// Current help page; HelpLeft and HelpRight index hleptextures with it directly, so it must
	/// stay within that array, and HelpClose resets it to 0.
	/// </summary>
	private int textureindex;
	
	[System.NonSerialized]
	public static int storeopen;		// 상점 이동 체크
	
	[System.NonSerialized]
	public static bool splashon;
	
	public GameObject quitObj;		// Quit 창
	private bool escapeCheck;

	/// <summary>
	/// Awake runs before Start, so the splash or main UI is chosen before any defaults are written.
	/// </summary>
	public void Awake()
	{
		// 스플래쉬 온
		SplashOn();
	}
	
	// Use this for initialization
	public void  Start ()
	{
		// Each default is written only when its key is missing, so saved progress is never
		// overwritten; every weapon entry is one comma-separated string with eight fields.
		if(!PlayerPrefs.HasKey("Musket"))
			PlayerPrefs.SetString("Musket", "30,0,0,0,0,0,1,40000");
		if(!PlayerPrefs.HasKey("Scout"))
			PlayerPrefs.SetString("Scout", "50,0,0,0,0,0,2,50000");
		if(!PlayerPrefs.HasKey("CrossBow"))
			PlayerPrefs.SetString("CrossBow", "80,0,0,0,0,0,3,70000");
		if(!PlayerPrefs.HasKey("Sniper"))
			PlayerPrefs.SetString("Sniper", "120,0,0,0,0,0,4,120000");
		if(!PlayerPrefs.HasKey("Repeater"))
			PlayerPrefs.SetString("Repeater", "150,0,0,0,0,0,5,240000");
		if(!PlayerPrefs.HasKey("HandCannon"))
			PlayerPrefs.SetString("HandCannon", "170,0,0,0,0,0,6,400000");
		if(!PlayerPrefs.HasKey("Monster"))
			PlayerPrefs.SetString("Monster", "200,0,0,0,0,0,7,600000");
		if(!PlayerPrefs.HasKey("DragonBreath"))
			PlayerPrefs.SetString("DragonBreath", "250,0,0,0,0,0,8,900000");

		
		// This group uses the same eight-field layout as the group above.
		if(!PlayerPrefs.HasKey("IronAxe"))
			PlayerPrefs.SetString("IronAxe", "60,0,0,0,0,0,1,50000");
		if(!PlayerPrefs.HasKey("HunterAxe"))
			PlayerPrefs.SetString("HunterAxe", "100,0,0,0,0,0,2,60000");
		if(!PlayerPrefs.HasKey("BattleHammer"))
			PlayerPrefs.SetString("BattleHammer", "160,0,0,0,0,0,3,80000");
		if(!PlayerPrefs.HasKey("SavageAxe"))
			PlayerPrefs.SetString("SavageAxe", "240,0,0,0,0,0,4,150000");
		if(!PlayerPrefs.HasKey("Destroyer"))
			PlayerPrefs.SetString("Destroyer", "300,0,0,0,0,0,5,300000");
		if(!PlayerPrefs.HasKey("EagleMace"))
			PlayerPrefs.SetString("EagleMace", "340,0,0,0,0,0,6,500000");
		if(!PlayerPrefs.HasKey("Slayer"))
			PlayerPrefs.SetString("Slayer", "400,0,0,0,0,0,7,750000");
		if(!PlayerPrefs.HasKey("DragonSmash"))
			PlayerPrefs.SetString("DragonSmash", "500,0,0,0,0,0,8,1200000");


		// These entries have six fields, so code reading them cannot share the weapon layout.
		if(!PlayerPrefs.HasKey("BronzeDragon"))
			PlayerPrefs.SetString("BronzeDragon", "200,10,100,0,1,50000");
		if(!PlayerPrefs.HasKey("RedDragon"))
			PlayerPrefs.SetString("RedDragon", "400,20,200,0,2,120000");
		if(!PlayerPrefs.HasKey("BlueDragon"))
			PlayerPrefs.SetString("BlueDragon", "700,40,400,0,3,350000");
		if(!PlayerPrefs.HasKey("FlyingMachine"))
			PlayerPrefs.SetString("FlyingMachine", "800,50,500,0,3,400000");
		if(!PlayerPrefs.HasKey("BlackDragon"))
			PlayerPrefs.SetString("BlackDragon", "1000,60,600,0,4,600000");



		if(!PlayerPrefs.HasKey("equipweapon"))
			PlayerPrefs.SetString("equipweapon", "Musket");
		if(!PlayerPrefs.HasKey("weapontype"))
			PlayerPrefs.SetString("weapontype", "rifle");
		// Item names are comma-separated with a leading comma; the defaults here match equipweapon
		// and equipdragon.
		if(!PlayerPrefs.HasKey("itemdata"))
			PlayerPrefs.SetString("itemdata", ",Musket,BronzeDragon,Chicken");
		if(!PlayerPrefs.HasKey("equipdragon"))
			PlayerPrefs.SetString("equipdragon", "BronzeDragon");

		// 이벤트 획득한 디라클로 설정
		if(!PlayerPrefs.HasKey("equipdraco")&&!PlayerPrefs.HasKey("dracoevent"))
			PlayerPrefs.SetString("equipdraco", "Chicken");
		// Written after the equipdraco check, so on a first run both keys are absent and
		// equipdraco becomes "Chicken"; once dracoevent exists, equipdraco is never re-seeded.
		if(!PlayerPrefs.HasKey("dracoevent"))
			PlayerPrefs.SetString("dracoevent", "gift");



		// 코인/폭탄 갯수 저장
		if(!PlayerPrefs.HasKey("BombCount"))
			PlayerPrefs.SetInt("BombCount", 10);
		if(!PlayerPrefs.HasKey("bdcoins"))
			PlayerPrefs.SetInt("bdcoins", 15000);


		if(!PlayerPrefs.HasKey("coinstar"))
			PlayerPrefs.SetInt("coinstar", 100);
		// 스테미나
		if(!PlayerPrefs.HasKey("Stamina"))
			PlayerPrefs.SetInt("Stamina", 5);

		// 열린 맵
		if(!PlayerPrefs.HasKey("mapload"))
			PlayerPrefs.SetInt("mapload", 1);
		// 진동
		if(!PlayerPrefs.HasKey("Vibration"))
			PlayerPrefs.SetString("Vibration", "VibrationOn");
		
		// 몬스터 죽인 수
		if(!PlayerPrefs.HasKey("killmonster"))
			PlayerPrefs.SetFloat("killmonster", 0);
		
		// 몬스터 업적
		if(!PlayerPrefs.HasKey("killmonster100"))
			PlayerPrefs.SetInt("killmonster100", 0);
		if(!PlayerPrefs.HasKey("killmonster500"))
			PlayerPrefs.SetInt("killmonster500", 0);
		if(!PlayerPrefs.HasKey("killmonster1000"))
			PlayerPrefs.SetInt("killmonster1000", 0);
		
		// 보스몹 초기화
		if(!PlayerPrefs.HasKey("firstbosskill"))
			PlayerPrefs.SetInt("firstbosskill", 0);
		if(!PlayerPrefs.HasKey("lastbosskill"))
			PlayerPrefs.SetInt("lastbosskill", 0);
		
		// 스테이지 클리어
		if(!PlayerPrefs.HasKey("stageclear11"))
			PlayerPrefs.SetInt("stageclear11", 0);
		// Only these stage suffixes are seeded; all start at 0.
		if(!PlayerPrefs.HasKey("stageclear20"))
			PlayerPrefs.SetInt("stageclear20", 0);
		if(!PlayerPrefs.HasKey("stageclear30"))
			PlayerPrefs.SetInt("stageclear30", 0);
		if(!PlayerPrefs.HasKey("stageclear41"))
			PlayerPrefs.SetInt("stageclear41", 0);
		if(!PlayerPrefs.HasKey("stageclear45"))
			PlayerPrefs.SetInt("stageclear45", 0);
		
			

		// Reset on every start of this scene, so a store request lives for exactly one scene load.
		storeopen = 0;
		// Must follow the defaults; shows helpPannel[3] only while "helpopen" has never been
		// written.
		HelpCursor();
	}

	// Esc
	public void EscapeOk()
	{
		// Application.Quit has no effect in the editor.
		Application.Quit();
	}
	
	// 스플래쉬
	public void SplashOn()
	{
		
		// First load starts SplashOff by name, so it could also be stopped by name; later loads
		// show the main UI at once.
		if(!splashon)
		{
			splash.SetActiveRecursively(true);
			StartCoroutine("SplashOff");
		}
		else if(splashon == true)
		{
			playGameButton.SetActiveRecursively(true);
			mainPannel.SetActiveRecursively(true);
		}

	}
	

	public IEnumerator SplashOff()
	{	
		yield return new WaitForSeconds(1.5f);
		
		splash.SetActiveRecursively(false);
		playGameButton.SetActiveRecursively(true);
		mainPannel.SetActiveRecursively(true);
		
		splashon = true;
	}

	
	
	
	// ============================ 이벤트 =================================
	public void HelpOpen()
	{
		// Written once and never cleared, which keeps HelpCursor from showing helpPannel[3] on
		// later starts.
		if(!PlayerPrefs.HasKey("helpopen"))
			PlayerPrefs.SetInt("helpopen", 1);
		
		// true and false
		playGameButton.SetActiveRecursively(false);
		mainPannel.SetActiveRecursively(false);
		// Help always opens on page 0 because HelpClose resets the texture and textureindex
		// together; element 2 keeps whatever state it had.
		helpPannel[0].SetActiveRecursively(true);
		helpPannel[1].SetActiveRecursively(false);
		
		helpPannel[3].SetActiveRecursively(false);
	}
	
	public void HelpClose()
	{
		playGameButton.SetActiveRecursively(true);
		mainPannel.SetActiveRecursively(true);
		
		
		helpPannel[0].renderer.material.mainTexture = hleptextures[0];
		helpPannel[0].SetActiveRecursively(false);
		
		textureindex = 0;

	}
	
	public void HelpLeft()
	{
		// Compares texture references rather than the index. Example: going from 1 to 0 hides
		// element 1, and going from 4 to 3 re-shows element 2.
		textureindex--;
		helpPannel[0].renderer.material.mainTexture =  this.hleptextures[textureindex];
		if(helpPannel[0].renderer.material.mainTexture == hleptextures[0])
			helpPannel[1].SetActiveRecursively(false);
		
		if(helpPannel[0].renderer.material.mainTexture ==  hleptextures[3])
			helpPannel[2].SetActiveRecursively(true);
	}
	
	public void HelpRight()
	{
		// Example: going from 0 to 1 shows element 1, and going from 3 to 4 hides element 2, so
		// the pages run 0 through 4.
		textureindex++;
		helpPannel[0].renderer.material.mainTexture =  this.hleptextures[textureindex];
		if(helpPannel[0].renderer.material.mainTexture == hleptextures[1])
			helpPannel[1].SetActiveRecursively(true);
		
		if(helpPannel[0].renderer.material.mainTexture ==  hleptextures[4])
			helpPannel[2].SetActiveRecursively(false);
		
	}

	
	
	

	public void HelpCursor()
	{
		if(!PlayerPrefs.HasKey("helpopen"))
			helpPannel[3].SetActiveRecursively(true);
	}
	
	
	
	
	
	
	// 01 경기장 맵 화면
	public void map()
	{
		playGameButton.SetActiveRecursively(false);
		mainPannel.SetActiveRecursively(false);
		
		this.loading.SetActiveRecursively(true);
		// 애니메이션 시킨다.
		aniclip.SwapMaterial(oneMaterial, twoMaterial);
		// The main UI is hidden and the animation started before the load, so they stay on screen
		// while the scene streams in.
		aniclip.CrossFade("fly_throw");
		
		// 엔드 게임
		if(this.name == "EndObj")
			MainGame.endGame();
		
		// 씬 호출
		StartCoroutine(LoadingMap());
	}
	
	// 맵 로딩
	public IEnumerator LoadingMap()
	{
		// The coroutine resumes once loading completes, but by then the scene has switched, so
		// nothing after the yield matters.
		AsyncOperation async = Application.LoadLevelAsync("02_map");
		yield return async;
	}
	
	
	// 상점 이동
	public void store()
	{
		// Must be set before map(), because the flag is read when the new scene starts; 1 means
		// entry from the main screen.
		storeopen = 1;
		map();
	}
	
	
	public void PlayGamePannelOn()
	{
		// The collider is moved in depth instead of deactivated; On sets z to -2 and Off sets it
		// to 1, keeping x and y.
		Vector3 move = this.pauseCollider.transform.position;
		move.z = -2;
		this.pauseCollider.transform.position = move;
	}
	public void PlayGamePannelOff()
	{
		Vector3 move = this.pauseCollider.transform.position;
		move.z = 1;
		this.pauseCollider.transform.position = move;
	}
	
	public void MusicOnOff()
	{
		// A missing key counts as on, matching StartSoundCheck's default, so the first press
		// writes MusicOff. Toggle state 0 means on and 1 means off; any other stored string leaves
		// everything unchanged.
		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetString("Music", "MusicOff");
			musicOnOff.SetToggleState(1, true);
		}
		
		else if(PlayerPrefs.HasKey("Music"))
		{
			if(PlayerPrefs.GetString("Music") == "MusicOff")
			{
				musicOnOff.SetToggleState(0, true);
				PlayerPrefs.SetString("Music", "MusicOn");
			}
			else if(PlayerPrefs.GetString("Music") == "MusicOn")
			{
				PlayerPrefs.SetString("Music", "MusicOff");
				musicOnOff.SetToggleState(1, true);
			}
		}
	}
	
	
	public void VibrationOnOff()
	{
		// Same toggle pattern; Start seeds VibrationOn, so the missing-key branch only runs if the
		// key is deleted later.
		if(!PlayerPrefs.HasKey("Vibration"))
		{
			PlayerPrefs.SetString("Vibration", "VibrationOff");
			vibrationOnOff.SetToggleState(1, true);
		}
		
		else if(PlayerPrefs.HasKey("Vibration"))
		{
			if(PlayerPrefs.GetString("Vibration") == "VibrationOff")
			{
				vibrationOnOff.SetToggleState(0, true);
				PlayerPrefs.SetString("Vibration", "VibrationOn");
			}
			else if(PlayerPrefs.GetString("Vibration") == "VibrationOn")
			{
				PlayerPrefs.SetString("Vibration", "VibrationOff");
				vibrationOnOff.SetToggleState(1, true);
			}
		}
	}
	
	
	public void SeffectsOnOff()
	{
		// Same toggle pattern, with "Soundeffect" defaulting to on.
		if(!PlayerPrefs.HasKey("Soundeffect"))
		{
			PlayerPrefs.SetString("Soundeffect", "SoundeffectOff");
			seffectsOnOff.SetToggleState(1, true);
		}
		
		else if(PlayerPrefs.HasKey("Soundeffect"))
		{
			if(PlayerPrefs.GetString("Soundeffect") == "SoundeffectOff")
			{
				seffectsOnOff.SetToggleState(0, true);
				PlayerPrefs.SetString("Soundeffect", "SoundeffectOn");
			}
			else if(PlayerPrefs.GetString("Soundeffect") == "SoundeffectOn")
			{
				PlayerPrefs.SetString("Soundeffect", "SoundeffectOff");
				seffectsOnOff.SetToggleState(1, true);
			}
		}
	}
	
	
	
	public void SpeedCheck()
	{	
		// A missing key counts as "Nomal", so the first press writes Fast, but that branch leaves
		// speedText alone. State 1 is Fast and 0 is "Nomal", and the strings must match exactly in
		// every method.
		if(!PlayerPrefs.HasKey("Movespeed"))
		{
			PlayerPrefs.SetString("Movespeed", "Fast");
			speedCheck.SetToggleState(1, true);
		}
		
		else if(PlayerPrefs.HasKey("Movespeed"))
		{
			if(PlayerPrefs.GetString("Movespeed") == "Fast")
			{
				speedCheck.SetToggleState(0, true);
				PlayerPrefs.SetString("Movespeed", "Nomal");
				speedText.Text = "Nomal";
			}
			else if(PlayerPrefs.GetString("Movespeed") == "Nomal")
			{
				PlayerPrefs.SetString("Movespeed", "Fast");
				speedCheck.SetToggleState(1, true);
				speedText.Text = "Fast";
			}
		}
	}
	
	

	
	/// <summary>
	/// Syncs all four toggles with stored settings, writing the on/"Nomal" defaults with the same
	/// strings the toggle methods compare.
	/// </summary>
	public void StartSoundCheck()
	{
		
		// 음악 설정
		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetString("Music", "MusicOn");
			musicOnOff.SetToggleState(0, true);
		}
		
		else if(PlayerPrefs.HasKey("Music"))
		{
			// 음악 오프
			if(PlayerPrefs.GetString("Music") == "MusicOff")
				musicOnOff.SetToggleState(1, true);
			// 음악 온 상태인 경우 초기화
			else if(PlayerPrefs.GetString("Music") == "MusicOn")
				musicOnOff.SetToggleState(0, true);
		}
		
		
		// 효과음 설정
		if(!PlayerPrefs.HasKey("Soundeffect"))
		{
			PlayerPrefs.SetString("Soundeffect", "SoundeffectOn");
			seffectsOnOff.SetToggleState(0, true);
		}
		
		else if(PlayerPrefs.HasKey("Soundeffect"))
		{
			if(PlayerPrefs.GetString("Soundeffect") == "SoundeffectOff")
				seffectsOnOff.SetToggleState(1, true);
			else if(PlayerPrefs.GetString("Soundeffect") == "SoundeffectOn")
				seffectsOnOff.SetToggleState(0, true);
		}
		
		
		// 이동 속도 설정
		if(!PlayerPrefs.HasKey("Movespeed"))
		{
			PlayerPrefs.SetString("Movespeed", "Nomal");
			speedCheck.SetToggleState(0, true);
		}
		
		else if(PlayerPrefs.HasKey("Movespeed"))
		{
			if(PlayerPrefs.GetString("Movespeed") == "Fast")
			{
				speedCheck.SetToggleState(1, true);
				speedText.Text = "Fast";
			}
			
			else if(PlayerPrefs.GetString("Movespeed") == "Nomal")
			{
				speedCheck.SetToggleState(0, true);
				speedText.Text = "Nomal";
			}
		}
		
		
		// 진동 설정
		if(!PlayerPrefs.HasKey("Vibration"))
		{
			PlayerPrefs.SetString("Vibration", "VibrationOn");
			vibrationOnOff.SetToggleState(0, true);
		}
		
		else if(PlayerPrefs.HasKey("Vibration"))
		{
			if(PlayerPrefs.GetString("Vibration") == "VibrationOff")
				vibrationOnOff.SetToggleState(1, true);
			else if(PlayerPrefs.GetString("Vibration") == "VibrationOn")
				vibrationOnOff.SetToggleState(0, true);
		}
		
	}
	
	
	
	
	

	public void Main()
	{}
}
