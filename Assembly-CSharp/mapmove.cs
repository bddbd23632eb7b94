/*
 * Runs a stage-select map. It restores the number of unlocked stage buttons from PlayerPrefs,
 * centres the map and a flag on the newest one, and lets a one-finger drag pan the map within
 * fixed bounds. Each stageNN handler fills the static stage settings and moves a selection marker
 * onto its button. StartPlay then runs playLoading, which spends stamina and starts loading, or
 * opens the cash panel when stamina is zero. The stamina it checks is the value Update last read
 * from PlayerPrefs, and it treats a stage as chosen whenever stageText no longer reads its Start
 * text.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class mapmove : MonoBehaviour {
	public float speed;
	/// <summary>
	/// Whether a drag may move the map along x. PositionCheck turns it off past an x bound while
	/// the last drag heads outward, and back on when the drag heads inward.
	/// </summary>
	public bool positionCheckX = true;
	public bool positionCheckY = true;
	/// <summary>
	/// World point of the previous touch sample. Moved overwrites it after each step, so every
	/// delta is measured per frame, not from where the touch began.
	/// </summary>
	private Vector3 startPos ;
	private Vector3 endPos ;
	private Vector3 targetPos ;
	/// <summary>
	/// Last drag delta on each axis. It is kept between frames, so PositionCheck keeps judging by
	/// the direction of the most recent movement even when no finger is down.
	/// </summary>
	private float targetPosX ;
	private float targetPosY;
	
	public Touch curTouch;
	
	//maploader
	public GameObject[] mapButton;
	/// <summary>
	/// Marker placed on the newest unlocked button by Start and _fieldnextopen.
	/// </summary>
	public GameObject flag;
	/// <summary>
	/// Marker placed on the chosen stage's button by StagePanel.
	/// </summary>
	public GameObject select;
	/// <summary>
	/// Besides showing the stage name, its exact text "Stage select!!" is how playLoading tells
	/// that no stage is chosen. Changing that string in only one place breaks the test.
	/// </summary>
	public SpriteText stageText;
	//stage select
	public static int stageNumber;
	/// <summary>
	/// -1 marks the endless stages. playLoading starts those without spending stamina and never
	/// shows the cash panel for them. The other handlers use 0, 1, 90 or 120.
	/// </summary>
	public static int BossSpawnTime;
	public static bool BossUnitCheck;
	public static int stageLevel;
	public static int itemLevel;
	public static bool timeattack;
	public static int MonsterLength;
	/// <summary>
	/// Comma-separated entries whose count matches MonsterLength, e.g. seven entries and 7 for
	/// stage 1.
	/// </summary>
	public static string MonsterNumber;
	
	//for stamina
	public GameObject goCash;
	/// <summary>
	/// Moved to x = 0 while the cash panel is open, and back to x = 30 by GocashClose.
	/// </summary>
	public GameObject pauseCollider;
	public GameObject startStone;
	public GameObject comingsoon;
	/// <summary>
	/// Index 1 plays on a stamina-spending start. Index 0 plays on every other outcome of
	/// playLoading.
	/// </summary>
	public GameObject[] startSound;
	/// <summary>
	/// Copy of the "Stamina" pref, refreshed every Update. playLoading reads this copy, not
	/// PlayerPrefs.
	/// </summary>
	private int stamina;
	/// <summary>
	/// Static, so all instances share one count, and it is not saved to PlayerPrefs here. It goes
	/// up once per stamina-spending start.
	/// </summary>
	public static int adsCount;
	public SmoothMoves.BoneAnimation aniclip;
	public Material oneMaterial;
	public Material twoMaterial;
	
	//stage load
	int mapload = 0;
	int i;
	
	public void Start () {
		timeattack = false;
		BossUnitCheck = false;
		stageText.Text = "Stage select!!";
		// The coming-soon object is shown once the stageclear48 pref holds a positive value.
		if ( PlayerPrefs.HasKey("stageclear48") && PlayerPrefs.GetInt("stageclear48") > 0 )
			comingsoon.SetActiveRecursively(true);
		//stage loader
		if ( !PlayerPrefs.HasKey("mapload") )
			PlayerPrefs.SetInt("mapload", 1);
		// Number of unlocked buttons. A first run stores 1, so stage 1 alone is open. The value
		// must lie between 1 and mapButton.Length, because mapButton[mapload-1] below needs it.
		mapload = PlayerPrefs.GetInt("mapload");

		// Activates buttons 0 through mapload-1. With mapload 3, stages 1 to 3 become visible,
		// since index k belongs to stage k+1.
		for ( i = 0; i < mapload; i++ )
		 	mapButton[i].SetActiveRecursively(true);

		// Shifts the map by minus the newest button's world x. A map at x 0 with that button at x
		// 4 ends at x -4. The y step after it works the same way on y.
		float movepos = transform.position.x - mapButton[mapload-1].transform.position.x;
		Vector3 v = transform.position;
		v.x = movepos;
		transform.position = v;
		
		float movepos1 = transform.position.y - mapButton[mapload-1].transform.position.y;
		Vector3 f = transform.position;
		f.y = movepos1;
		transform.position = f;
		
		// The flag takes the newest button's world x and y, and its z is left as it was.
		float flagpos = mapButton [mapload-1].transform.position.x;
		Vector3 g = flag.transform.position;
		g.x = flagpos;
		flag.transform.position = g;

		float flagpos1 = mapButton [mapload-1].transform.position.y;
		Vector3 h = flag.transform.position;
		h.y = flagpos1;
		flag.transform.position = h;
		
		// Runs after the map and flag are placed, so at a milestone count it re-places both on the
		// next button.
		fieldnextopen();
	}
	public void fieldnextopen(){
		// Milestone counts 4, 10, 16, 22, 28, 34 and 40 are six apart. Only at these does the next
		// button open by itself.
		if ( mapload == 4 || mapload == 10 || mapload == 16 || mapload == 22 || mapload == 28 || mapload == 34 || mapload == 40 )
			_fieldnextopen();
	}

	/// <summary>
	/// Activates button index mapload, which is the next stage, and stores mapload+1. The mapload
	/// field itself is not raised, so the extra button shows now and the larger count takes effect
	/// when Start next reads the pref. For example, a stored 4 opens stage 5 and saves 5.
	/// </summary>
	public void _fieldnextopen(){
		mapButton[mapload].SetActiveRecursively(true);

		PlayerPrefs.SetInt("mapload", mapload+1);
		
		// Same centring as in Start, applied to the newly opened button.
		float movepos = transform.position.x - mapButton[mapload].transform.position.x;
		Vector3 v = transform.position;
		v.x = movepos;
		transform.position = v;
		
		float movepos1 = transform.position.y - mapButton[mapload].transform.position.y;
		Vector3 f = transform.position;
		f.y = movepos1;
		transform.position = f;
		
		float flagpos = mapButton [mapload].transform.position.x;
		Vector3 g = flag.transform.position;
		g.x = flagpos;
		flag.transform.position = g;

		float flagpos1 = mapButton [mapload].transform.position.y;
		Vector3 h = flag.transform.position;
		h.y = flagpos1;
		flag.transform.position = h;
	}

	public void Update(){
		// Looked up by name every frame. Dragging only works while this object's x is above zero.
		var Store_all = GameObject.Find("Store_All"); 
		// 드레그시 맵 움직이기
		stamina = PlayerPrefs.GetInt("Stamina");
		if ( Store_all.transform.position.x > 0 ){
			// Only exactly one touch with finger id 0 drags. Adding a second finger stops the
			// drag.
			if (Input.touchCount == 1)
			{
				curTouch = Input.touches [0];
				if (curTouch.phase == TouchPhase.Began && curTouch.fingerId == 0 )
				{
					// Touch point in world space, which becomes the base for the first Moved
					// delta.
					startPos = Camera.main.ScreenToWorldPoint(curTouch.position);
				}
				if (curTouch.phase == TouchPhase.Moved && curTouch.fingerId == 0)
				{
					endPos = Camera.main.ScreenToWorldPoint(curTouch.position);
					// Per-frame delta in world units. Start (1, 0) and a new point (1.5, 0.2) move
					// the map 0.5 right and 0.2 up, and the new point then becomes the base.
					targetPos = endPos - startPos;
					startPos = endPos;
					targetPosX = targetPos.x;
					targetPosY = targetPos.y;
					// The delta is stored before this test, so even a locked axis records the drag
					// direction that PositionCheck needs to unlock it.
					if( positionCheckX ){
						float movepos = transform.position.x + targetPosX;
						Vector3 v = transform.position;
						v.x = movepos;
						transform.position = v;
					}
					if( positionCheckY ){
						float movepos = transform.position.y + targetPosY;
						Vector3 v = transform.position;
						v.y = movepos;
						transform.position = v;
					}
				}
				if (curTouch.phase == TouchPhase.Ended && curTouch.fingerId == 0)
				{	
				}
			}
		}
			
		// Runs every frame, touch or not, after any move, so the flags it sets govern the next
		// frame's drag.
		PositionCheck();
		// Escape closes the cash panel only while the panel is active.
		if ( Input.GetKeyUp (KeyCode.Escape) && goCash.active ){
			GocashClose();
		}
	}
	/// <summary>
	/// Bounds are ±10 on x and ±6 on y. Past a bound, a last delta pointing outward locks that axis
	/// and one pointing back unlocks it. Inside the bounds, or with a zero delta, the flags stay as
	/// they were. For example, x = -10.3 after a -0.2 step locks x, and a later +0.1 step unlocks
	/// it. The map can pass a bound by up to one frame's delta.
	/// </summary>
	public void PositionCheck(){
		if( transform.position.x < -10 && targetPosX < 0){
			positionCheckX = false;
		} else if ( transform.position.x < -10 && targetPosX > 0 ){
			positionCheckX = true;
		} else if ( transform.position.x > 10 && targetPosX < 0  ){
			positionCheckX = true;
		} else if ( transform.position.x > 10 && targetPosX > 0  ){
			positionCheckX = false;
		}
		if ( transform.position.y > 6 && targetPosY < 0){
			positionCheckY = true;
		} else if ( transform.position.y > 6 && targetPosY > 0 ){
			positionCheckY = false;
		} else if ( transform.position.y < -6 && targetPosY < 0  ){
			positionCheckY = false;
		} else if ( transform.position.y < -6 && targetPosY > 0  ){
			positionCheckY = true;
		}
	}

	// 스테이지 정보 셋팅하기
	public void StagePanel( int number ) {
		// A new choice clears the unit flag; stages 6 and 15 raise it again after this.
		BossUnitCheck = false;
		// The button index is number - 1, so number must be from 1 to mapButton.Length. The marker
		// takes the button's x and y and keeps its own z.
		float selectpos = mapButton[number - 1].transform.position.x;
		Vector3 v = select.transform.position;
		v.x = selectpos;
		select.transform.position = v;
		
		float selectpos1 = mapButton[number - 1].transform.position.y;
		Vector3 f = select.transform.position;
		f.y = selectpos1;
		select.transform.position = f;

		select.SetActiveRecursively(true);
	}
	//게임시작하기
	//loading on
	public void StartPlay(){	
		// The coroutine is started by its name string, so renaming playLoading without updating
		// this string breaks the start.
		StartCoroutine("playLoading");
	}
	public void stage01(){
		// Each stageNN handler only sets the shared statics the next scene reads. None of them
		// sets every static. BossUnitCheck is cleared by StagePanel and set true by stages 6
		// and 15, so choosing 6 and then 3 leaves it false.
		stageNumber = 1;
		stageLevel = 1;
		itemLevel = 2;
		BossSpawnTime = 90;
		timeattack = false;
		MonsterLength = 7;
		MonsterNumber = "1_1,1_1,1_1,1_2,1_2,1_3,1_4";
		stageText.Text = "Stage 1 [field]";
		StagePanel(1);
	}
	public void stage02(){
		stageNumber = 1;
		stageLevel = 2;
		itemLevel = 2;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 7;
		MonsterNumber = "2_1,2_1,2_2,2_1,2_1,2_2,2_1";
		stageText.Text = "Stage 2 [Time attack]";
		StagePanel(2);
	}
	public void stage03(){
		stageNumber = 1;
		stageLevel = 3;
		itemLevel = 2;
		BossSpawnTime = 1;
		timeattack = false;
		MonsterLength = 2;
		MonsterNumber = "3_1,3_2";
		stageText.Text = "Stage 3 [Boss]";
		StagePanel(3);
	}

	public void stage04(){
		stageNumber = 1;
		stageLevel = 4;
		itemLevel = 2;
		// -1 marks this stage as endless, so playLoading starts it at no stamina cost, even with
		// zero stamina.
		BossSpawnTime = -1;
		timeattack = false;
		MonsterLength = 9;
		MonsterNumber = "4_1,4_1,4_1,4_2,4_1,4_1,4_1,4_2,4_1";
		stageText.Text = "Stage 4 [endless]";
		StagePanel(4);
	}
	public void stage05(){
		stageNumber = 1;
		stageLevel = 5;
		itemLevel = 2;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 8;
		MonsterNumber = "5_1,5_1,5_2,5_1,5_1,5_2,5_1,5_1";
		stageText.Text = "Stage 5 [Time attack]";
		StagePanel(5);
	}
	public void stage06(){
		stageNumber = 1;
		stageLevel = 6;
		itemLevel = 2;
		BossSpawnTime = 0;
		timeattack = false;
		MonsterLength = 11;
		MonsterNumber = "6_1,6_1,6_1,6_1,6_1,6_1,6_1,6_1,6_1,6_1,6_2";
		stageText.Text = "Stage 6 [Boss]";
		StagePanel(6);
		// This must come after StagePanel, because StagePanel clears the flag. Moving it above
		// that call would leave the flag false.
		BossUnitCheck = true;
	}
	public void stage07(){
		stageNumber = 2;
		stageLevel = 7;
		itemLevel = 3;
		BossSpawnTime = 90;
		timeattack = false;
		MonsterLength = 11;
		// Entries may have more than two underscore-separated parts, as 7_1_1 does here. These
		// still count one each toward MonsterLength.
		MonsterNumber = "7_3,7_1,7_1,7_1_1,7_2,7_1,7_1,7_1_1,7_1,7_2,7_4";
		stageText.Text = "Stage 7 [field]";
		StagePanel(7);
	}
	public void stage08(){
		stageNumber = 2;
		stageLevel = 8;
		itemLevel = 3;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 8;
		MonsterNumber = "8_1,8_1,8_2,8_1,8_1,8_2,8_1,8_1";
		stageText.Text = "Stage 8 [Time attack]";
		StagePanel(8);
	}
	public void stage09(){
		stageNumber = 2;
		stageLevel = 9;
		itemLevel = 3;
		BossSpawnTime = 1;
		timeattack = false;
		MonsterLength = 2;
		MonsterNumber = "9_1,9_2";
		stageText.Text = "Stage 9 [Boss]";
		StagePanel(9);
	}
	public void stage10(){
		stageNumber = 2;
		stageLevel = 10;
		itemLevel = 3;
		BossSpawnTime = -1;
		timeattack = false;
		MonsterLength = 9;
		MonsterNumber = "10_1,10_2,10_1,10_1,10_2,10_1,10_2,10_1,10_1";
		stageText.Text = "Stage 10 [endless]";
		StagePanel(10);
	}
	public void stage11(){
		stageNumber = 2;
		stageLevel = 11;
		itemLevel = 3;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 8;
		MonsterNumber = "11_1,11_2,11_1,11_1,11_2,11_1,11_1,11_2";
		stageText.Text = "Stage 11 [Time attack]";
		StagePanel(11);
	}
	public void stage12(){
		stageNumber = 2;
		stageLevel = 12;
		itemLevel = 3;
		BossSpawnTime = 1;
		timeattack = false;
		MonsterLength = 2;
		MonsterNumber = "12_1,12_2";
		stageText.Text = "Stage 12 [Boss]";
		StagePanel(12);
	}
	public void stage13(){
		stageNumber = 3;
		stageLevel = 13;
		itemLevel = 5;
		BossSpawnTime = 90;
		timeattack = false;
		MonsterLength = 7;
		MonsterNumber = "13_1,13_1,13_1,13_2,13_2,13_3,13_4";
		stageText.Text = "Stage 13 [field]";
		StagePanel(13);
	}
	public void stage14(){
		stageNumber = 3;
		stageLevel = 14;
		itemLevel = 5;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 8;
		MonsterNumber = "14_1,14_1,14_2,14_3,14_1,14_1,14_2,14_3";
		stageText.Text = "Stage 14 [Time attack]";
		StagePanel(14);
	}
	public void stage15(){
		stageNumber = 3;
		stageLevel = 15;
		itemLevel = 5;
		BossSpawnTime = 0;
		timeattack = false;
		MonsterLength = 11;
		MonsterNumber = "15_1,15_1,15_1,15_1,15_1,15_1,15_1,15_1,15_1,15_1,15_2";
		stageText.Text = "Stage 15 [Boss]";
		StagePanel(15);
		BossUnitCheck = true;
	}
	public void stage16(){
		stageNumber = 3;
		stageLevel = 16;
		itemLevel = 5;
		BossSpawnTime = -1;
		timeattack = false;
		MonsterLength = 8;
		MonsterNumber = "16_1,16_2,16_1,16_1,16_2,16_1,16_2,16_1";
		stageText.Text = "Stage 16 [endless]";
		StagePanel(16);
	}
	public void stage17(){
		stageNumber = 3;
		stageLevel = 17;
		itemLevel = 5;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 7;
		MonsterNumber = "17_1,17_1,17_2,17_1,17_1,17_2,17_1";
		stageText.Text = "Stage 17 [Time attack]";
		StagePanel(17);
	}
	public void stage18(){
		stageNumber = 3;
		stageLevel = 18;
		itemLevel = 5;
		BossSpawnTime = 1;
		timeattack = false;
		// StagePanel clears this flag too, so this handler leaves it false either way.
		BossUnitCheck = false;
		MonsterLength = 2;
		MonsterNumber = "18_1,18_2";
		stageText.Text = "Stage 18 [Boss]";
		StagePanel(18);
	}
	public void stage19(){
		stageNumber = 4;
		stageLevel = 19;
		itemLevel = 6;
		BossSpawnTime = 90;
		timeattack = false;
		MonsterLength = 10;
		MonsterNumber = "19_1,19_1,19_2,19_1,19_1,19_2,19_1,19_1,19_2,19_3";
		stageText.Text = "Stage 19 [field]";
		StagePanel(19);
	}
	public void stage20(){
	  stageNumber = 4;
		stageLevel = 20;
		itemLevel = 6;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 8;
		MonsterNumber = "20_1,20_1,20_2,20_3,20_1,20_1,20_2,20_3";
		stageText.Text = "Stage 20 [Time attack]";
		StagePanel(20);
	}
	public void stage21(){
	  stageNumber = 4;
		stageLevel = 21;
		itemLevel = 6;
		BossSpawnTime = 1;
		timeattack = false;
		BossUnitCheck = false;
		MonsterLength = 2;
		MonsterNumber = "21_1,21_2";
		stageText.Text = "Stage 21 [Boss]";
		StagePanel(21);
	}
	public void stage22(){
  	stageNumber = 4;
		stageLevel = 22;
		itemLevel = 6;
		BossSpawnTime = -1;
		timeattack = false;
		MonsterLength = 8;
		MonsterNumber = "22_1,22_1,22_1,22_2,22_1,22_1,22_2,22_1";
		stageText.Text = "Stage 22 [endless]";
		StagePanel(22);
	}
	public void stage23(){
	  stageNumber = 4;
		stageLevel = 23;
		itemLevel = 6;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 8;
		MonsterNumber = "23_1,23_2,23_1,23_3,23_2,23_1,23_1,23_3";
		stageText.Text = "Stage 23 [Time attack]";
		StagePanel(23);
	}
	public void stage24(){
	  stageNumber = 4;
		stageLevel = 24;
		itemLevel = 6;
		BossSpawnTime = 1;
		timeattack = false;
		MonsterLength = 2;
		MonsterNumber = "24_1,24_2";
		stageText.Text = "Stage 24 [Boss]";
		StagePanel(24);
	}
	public void stage25(){
	  stageNumber = 5;
		stageLevel = 25;
		itemLevel = 8;
		BossSpawnTime = 90;
		timeattack = false;
		MonsterLength = 9;
		MonsterNumber = "25_4,25_1,25_1,25_1,25_1,25_2,25_1,25_3,25_5";
		stageText.Text = "Stage 25 [field]";
		StagePanel(25);
	}
	public void stage26(){
	  stageNumber = 5;
		stageLevel = 26;
		itemLevel = 8;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 6;
		MonsterNumber = "26_2,26_2,26_2,26_2,26_1,26_2";
		stageText.Text = "Stage 26 [Time attack]";
		StagePanel(26);
	}
	public void stage27(){
	  stageNumber = 5;
		stageLevel = 27;
		itemLevel = 8;
		BossSpawnTime = 1;
		timeattack = false;
		MonsterLength = 2;
		MonsterNumber = "27_1,27_2";
		stageText.Text = "Stage 27 [Boss]";
		StagePanel(27);
	}
	public void stage28(){
	  stageNumber = 5;
		stageLevel = 28;
		itemLevel = 8;
		BossSpawnTime = -1;
		timeattack = false;
		MonsterLength = 8;
		MonsterNumber = "28_1,28_1,28_1,28_2,28_1,28_1,28_2,28_1";
		stageText.Text = "Stage 28 [endless]";
		StagePanel(28);
	}
	public void stage29(){
	  stageNumber = 5;
		stageLevel = 29;
		itemLevel = 8;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 7;
		MonsterNumber = "29_1,29_1,29_2,29_1,29_1,29_2,29_1";
		stageText.Text = "Stage 29 [Time attack]";
		StagePanel(29);
	}
	public void stage30(){
	  stageNumber = 5;
		stageLevel = 30;
		itemLevel = 8;
		BossSpawnTime = 0;
		timeattack = false;
		MonsterLength = 1;
		MonsterNumber = "30_1";
		stageText.Text = "Stage 30 [Boss]";
		StagePanel(30);
	}
	public void stage31(){
	  stageNumber = 6;
		stageLevel = 31;
		itemLevel = 9;
		BossSpawnTime = 90;
		timeattack = false;
		MonsterLength = 8;
		MonsterNumber = "31_4,31_1,31_2,31_1,31_2,31_3,31_1,31_5";
		stageText.Text = "Stage 31 [field]";
		StagePanel(31);
	}
	public void stage32(){
	  stageNumber = 6;
		stageLevel = 32;
		itemLevel = 9;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 7;
		MonsterNumber = "32_1,32_1,32_2,32_1,32_1,32_2,32_1";
		stageText.Text = "Stage 32 [Time attack]";
		StagePanel(32);
	}
	public void stage33(){
	  stageNumber = 6;
		stageLevel = 33;
		itemLevel = 9;
		BossSpawnTime = 1;
		timeattack = false;
		MonsterLength = 2;
		MonsterNumber = "33_1,33_2";
		stageText.Text = "Stage 33 [Boss]";
		StagePanel(33);
	}
	public void stage34(){
	  stageNumber = 6;
		stageLevel = 34;
		itemLevel = 9;
		BossSpawnTime = -1;
		timeattack = false;
		MonsterLength = 8;
		MonsterNumber = "34_1,34_1,34_1,34_2,34_1,34_1,34_2,34_1";
		stageText.Text = "Stage 34 [endless]";
		StagePanel(34);
	}
	public void stage35(){
	  stageNumber = 6;
		stageLevel = 35;
		itemLevel = 9;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 8;
		MonsterNumber = "35_1,35_1,35_2,35_1,35_1,35_2,35_1,35_1";
		stageText.Text = "Stage 35 [Time attack]";
		StagePanel(35);
	}
	public void stage36(){
	  stageNumber = 6;
		stageLevel = 36;
		itemLevel = 9;
		BossSpawnTime = 0;
		timeattack = false;
		MonsterLength = 11;
		MonsterNumber = "36_1,36_1,36_1,36_1,36_1,36_1,36_1,36_1,36_1,36_1,36_2";
		stageText.Text = "Stage 36 [Boss]";
		StagePanel(36);
	}
	public void stage37(){
	  stageNumber = 7;
		stageLevel = 37;
		itemLevel = 11;
		BossSpawnTime = 90;
		timeattack = false;
		MonsterLength = 9;
		MonsterNumber = "37_1,37_1,37_2,37_1,37_2,37_1,37_2,37_1,37_3";
		stageText.Text = "Stage 37 [field]";
		StagePanel(37);
	}
	public void stage38(){
	  stageNumber = 7;
		stageLevel = 38;
		itemLevel = 11;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 10;
		MonsterNumber = "38_1,38_1,38_2,38_3,38_1,38_1,38_2,38_1,38_1,38_2";
		stageText.Text = "Stage 38 [Time attack]";
		StagePanel(38);
	}
	public void stage39(){
	  stageNumber = 7;
		stageLevel = 39;
		itemLevel = 11;
		BossSpawnTime = 1;
		timeattack = false;
		BossUnitCheck = false;
		MonsterLength = 3;
		MonsterNumber = "39_1,39_2,39_3";
		stageText.Text = "Stage 39 [Boss]";
		StagePanel(39);
	}
	public void stage40(){
	  stageNumber = 7;
		stageLevel = 40;
		itemLevel = 11;
		BossSpawnTime = -1;
		timeattack = false;
		MonsterLength = 7;
		MonsterNumber = "40_1,40_2,40_2,40_1,40_2,40_2,40_1";
		stageText.Text = "Stage 40 [endless]";
		StagePanel(40);
	}
	public void stage41(){
	  stageNumber = 7;
		stageLevel = 41;
		itemLevel = 11;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 7;
		MonsterNumber = "41_1,41_2,41_2,41_1,41_2,41_2,41_1";
		stageText.Text = "Stage 41 [Time attack]";
		StagePanel(41);
	}
	public void stage42(){
	  stageNumber = 7;
		stageLevel = 42;
		itemLevel = 11;
		BossSpawnTime = 0;
		timeattack = false;
		MonsterLength = 1;
		MonsterNumber = "42_1";
		stageText.Text = "Stage 42 [Boss]";
		StagePanel(42);
	}
	public void stage43(){
	  stageNumber = 8;
		stageLevel = 43;
		itemLevel = 12;
		BossSpawnTime = 90;
		timeattack = false;
		MonsterLength = 11;
		MonsterNumber = "43_1,43_1,43_2,43_1,43_1,43_2,43_1,43_1,43_2,43_1,43_3";
		stageText.Text = "Stage 43 [field]";
		StagePanel(43);
	}
	public void stage44(){
	  stageNumber = 8;
		stageLevel = 44;
		itemLevel = 12;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 7;
		MonsterNumber = "44_1,44_1,44_1,44_2,44_1,44_1,44_1";
		stageText.Text = "Stage 44 [Time attack]";
		StagePanel(44);
	}
	public void stage45(){
	  stageNumber = 8;
		stageLevel = 45;
		itemLevel = 12;
		BossSpawnTime = 0;
		timeattack = false;
		MonsterLength = 6;
		MonsterNumber = "45_1,45_1,45_1,45_1,45_1,45_2";
		stageText.Text = "Stage 45 [Boss]";
		StagePanel(45);
	}
	public void stage46(){
	  stageNumber = 8;
		stageLevel = 46;
		itemLevel = 12;
		BossSpawnTime = -1;
		timeattack = false;
		MonsterLength = 6;
		MonsterNumber = "46_1,46_2,46_1,46_1,46_2,46_1";
		stageText.Text = "Stage 46 [endless]";
		StagePanel(46);
	}
	public void stage47(){
	  stageNumber = 8;
		stageLevel = 47;
		itemLevel = 12;
		BossSpawnTime = 120;
		timeattack = true;
		MonsterLength = 7;
		MonsterNumber = "47_1,47_1,47_2,47_1,47_1,47_2,47_1";
		stageText.Text = "Stage 47 [Time attack]";
		StagePanel(47);
	}
	public void stage48(){
	  stageNumber = 8;
		stageLevel = 48;
		itemLevel = 12;
		BossSpawnTime = 0;
		timeattack = false;
		MonsterLength = 6;
		// This list is the only one whose entries include names without a stage-number prefix. Its
		// six entries still match MonsterLength.
		MonsterNumber = "adddead,adddead,adddead,adddead,adddead,48_1";
		stageText.Text = "Stage 48 [Boss]";
		StagePanel(48);
	}
	
	public IEnumerator playLoading() {
		// Looked up by name on every start. If the object is missing, the call throws before any
		// stamina check.
		var _loading = GameObject.Find("callback_store_map").GetComponent("maploading_S_T") as maploading_S_T;
		
		// There are three cases: stamina above 0 with a stage chosen, stamina exactly 0 with a
		// stage chosen, and no stage chosen. A negative stored stamina with a stage chosen matches
		// none of them, so nothing happens.
		if ( stamina > 0 && stageText.Text != "Stage select!!" ){
			if( BossSpawnTime  > -1 ){
				(startSound[1].GetComponent("sound_shoot") as sound_shoot).Pangsound_m();

				startStone.SetActiveRecursively(true);
				// After this half-second wait, stamina holds whatever Update read last, and the
				// value stored is one less than that.
				yield return new WaitForSeconds(0.5f);
				PlayerPrefs.SetInt("Stamina", stamina-1);
				adsCount = adsCount + 1;
				// SaveLastTime is written only when absent, as local-time text from
				// DateTime.ToString, so an existing value is kept.
				if ( !PlayerPrefs.HasKey("SaveLastTime") )
					PlayerPrefs.SetString("SaveLastTime", System.DateTime.Now.ToString());
			} else if( BossSpawnTime == -1 ){
				(startSound[0].GetComponent("sound_shoot") as sound_shoot).Pangsound_m();
			}

			// Shared by the paid start and the free endless start. It shows the loading object,
			// swaps the animation material and runs LoadingPlay as a separate coroutine.
			_loading.loading.SetActiveRecursively(true);
			aniclip.SwapMaterial(oneMaterial, twoMaterial);
			StartCoroutine(_loading.LoadingPlay());
		} else if ( stamina == 0 && stageText.Text != "Stage select!!" ){			
			(startSound[0].GetComponent("sound_shoot") as sound_shoot).Pangsound_m();
			
			// With no stamina, endless stages (-1) still load. Any other stage opens the cash
			// panel and brings pauseCollider to x = 0 instead.
			if( BossSpawnTime == -1 ){
				_loading.loading.SetActiveRecursively(true);
				aniclip.SwapMaterial(oneMaterial, twoMaterial);
				StartCoroutine(_loading.LoadingPlay());
			} else if( BossSpawnTime > -1 ){
				goCash.SetActiveRecursively(true);
				Vector3 v = pauseCollider.transform.position;
				v.x = 0;
				pauseCollider.transform.position = v;
			}
		} else if ( stageText.Text == "Stage select!!" ){
			(startSound[0].GetComponent("sound_shoot") as sound_shoot).Pangsound_m();
		}
	}
	/*
	 * GO CASH GUI.
	 */
	public void GocashClose(){
		// Hides the cash panel and returns pauseCollider to x = 30, undoing what playLoading did
		// at zero stamina.
		goCash.SetActiveRecursively(false);
		Vector3 v = pauseCollider.transform.position;
		v.x = 30;
		pauseCollider.transform.position = v;
	}
	
	public void GocashOk(){
		// The three objects are found by name each time. A missing one throws before any
		// PlayerPrefs change.
		var _loading = GameObject.Find("callback_store_map").GetComponent("maploading_S_T") as maploading_S_T;
		var inapp = GameObject.Find("StoreKitCallback").GetComponent("StoreKitCallback") as StoreKitCallback;
		var manager = GameObject.Find("storecallback").GetComponent("storecallback") as storecallback;
		// Clears the reviewopen pref and hides the first review panel before the store opens.
		PlayerPrefs.DeleteKey("reviewopen");
		manager.reviewPannel[0].SetActiveRecursively(false);

		Vector3 v = manager.PauseCollider.transform.position;
		v.z = 1;
		manager.PauseCollider.transform.position = v;
		
		// The store and in-app panels are opened first, and the cash panel is closed last.
		_loading.store();
		inapp.InappPanelOpen();
		// ok 누르면 gocash 끄기
		GocashClose();
	}
	public void Main(){
	}
}
