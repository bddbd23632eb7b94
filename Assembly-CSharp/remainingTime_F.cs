using UnityEngine;

/// <summary>
/// Shows hours and minutes left before the Facebook share reward is available again.
/// </summary>
public class remainingTime_F : MonoBehaviour{
	public GameObject[] remainTime_G;
	public SpriteText[] remainTextT;
	
	private int remainCount;	

	private int Timer_m = 60;	//보이는 분
	private int Timer_h;		//보이는 시간
	private int collTime;		//흐른시간
	
	public int collTime_H;	//최대시간
	
	public void Start () {
		Timer_h = collTime_H;
	}
	
	public void RemainCheck(){
		

		// "facebookpost" 1 (or unset, as on a fresh save) means available, so the timestamp is
		// dropped; 0 means cooling down and needs "facebookpostTime".
		remainCount = PlayerPrefs.HasKey("facebookpost") ? PlayerPrefs.GetInt("facebookpost") : 1;
			if( remainCount == 1 ){
				PlayerPrefs.SetInt("facebookpost",1);
				if( PlayerPrefs.HasKey("facebookpostTime") ){
					PlayerPrefs.DeleteKey("facebookpostTime" );
				}	
			}else if(remainCount == 0){
					RemainFull();
			}
		TimeAttack();
		
	}
	
	
	public void RemainFull(){	//seveTime 가져옴
		string saveTime = PlayerPrefs.GetString("facebookpostTime");
			
		System.DateTime getTime;	//stevTime 시간을 계산위해서 다시 불러오고
					
		// Reached only with the flag written as 0, which must come with this timestamp.
		getTime = System.DateTime.Parse(saveTime);
			
		System.TimeSpan count;		//차이를 구하기위해 변수 선언
			
		count =  System.DateTime.Now - getTime;	// 차이 구함
			
		collTime = (int)count.TotalMinutes;	//총 경과 분 
				
		// Once collTime_H hours have elapsed the reward is available again.
		if(collTime >= 60*collTime_H){
			PlayerPrefs.SetInt("facebookpost",1);
			PlayerPrefs.SetString("facebookpostTime",System.DateTime.Now.ToString());
		}
	}
				
	public void TimeAttack(){
		// Minutes into the current hour, e.g. collTime 125 gives 5.
		int minutesIntoHour = collTime %60;
		Vector3 pos;
		
 		if( remainCount == 1 ){
			remainTime_G[0].SetActiveRecursively(false);
			pos = remainTime_G[0].transform.localPosition;
			pos.z = 0;
			remainTime_G[0].transform.localPosition = pos;
		}else if( remainCount == 0 ){
			remainTime_G[0].SetActiveRecursively(true);
			pos = remainTime_G[0].transform.localPosition;
			pos.z = -2;
			remainTime_G[0].transform.localPosition = pos;
		}
			
		if(Timer_h == 0 ){
			remainTime_G[1].SetActiveRecursively(false);
			pos = remainTime_G[2].transform.localPosition;
			pos.x = -0.5f;
			remainTime_G[2].transform.localPosition = pos;
		}
			
		if(Timer_m == 0){
			remainTime_G[2].SetActiveRecursively(false);
			pos = remainTime_G[1].transform.localPosition;
			pos.x = 0.5f;
			remainTime_G[1].transform.localPosition = pos;
		}
		if( Timer_h > 0 && Timer_m >0 ){
			pos = remainTime_G[2].transform.localPosition;
			pos.x = 0;
			remainTime_G[2].transform.localPosition = pos;
			pos = remainTime_G[1].transform.localPosition;
			pos.x = 0;
			remainTime_G[1].transform.localPosition = pos;
		}
			
		if( collTime == 0 ){
			Timer_h = collTime_H;
		}
		else if( collTime > 0 && collTime < 61 ){
			Timer_h = collTime_H -1 ;
		}
		else if(collTime >60 ){
			// With collTime_H 3 and collTime 125, hours shown are 3 - 2 - 1 = 0 and minutes 60 - 5
			// = 55; collTime 120 shows 3 - 1 - 1 = 1 hour and 0 minutes.
			Timer_h = collTime_H -((collTime - 1) /60) - 1 ;	
		}
			
		// Exact hour multiples show 0 minutes, with the hour left as computed above.
		if( collTime ==0 || collTime %60 == 0){
			Timer_m = 0;
		}
		else if( collTime < 60 && collTime > 0){
			Timer_m = 60 - collTime;
		}
		else if( collTime > 60){
			Timer_m = 60 - minutesIntoHour;
		}
			
		remainTextT[0].Text = "" + Timer_h;
		remainTextT[1].Text = "" + Timer_m;
		
		

	}
	
	/// <summary>
	/// Reads PlayerPrefs and refreshes the display every frame.
	/// </summary>
	public void Update () {
		RemainCheck();

	}
}
