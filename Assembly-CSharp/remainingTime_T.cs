/*
 * Shows the cooldown for the "twitterpost" reward. Each frame it reads the saved flag. While
 * cooling down, it works out the minutes elapsed since "twitterpostTime" and sets the flag back to
 * 1 once collTime_H hours have passed. It then shows the remaining hours and minutes in two
 * SpriteTexts and arranges the three indicator objects.
 */
using UnityEngine;

public class remainingTime_T : MonoBehaviour{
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
		

		// 1 (or unset) means the reward is available and clears the stored time; 0 means cooling down.
		remainCount = PlayerPrefs.HasKey("twitterpost") ? PlayerPrefs.GetInt("twitterpost") : 1;
			if( remainCount == 1 ){
				PlayerPrefs.SetInt("twitterpost",1);
				if( PlayerPrefs.HasKey("twitterpostTime") ){
					PlayerPrefs.DeleteKey("twitterpostTime" );
				}	
			}else if(remainCount == 0){
					RemainFull();
			}
		TimeAttack();
		
	}
	
	
	public void RemainFull(){	//seveTime 가져옴
		string saveTime = PlayerPrefs.GetString("twitterpostTime");
			
		System.DateTime getTime;	//stevTime 시간을 계산위해서 다시 불러오고
					
		// Reached only with the flag written as 0, which must come with this timestamp.
		getTime = System.DateTime.Parse(saveTime);
			
		System.TimeSpan count;		//차이를 구하기위해 변수 선언
			
		count =  System.DateTime.Now - getTime;	// 차이 구함
			
		collTime = (int)count.TotalMinutes;	//총 경과 분 
				
		// This also writes a new timestamp, but on the next frame RemainCheck sees flag 1 and
		// deletes it.
		if(collTime >= 60*collTime_H){
			PlayerPrefs.SetInt("twitterpost",1);
			PlayerPrefs.SetString("twitterpostTime",System.DateTime.Now.ToString());
		}
	}
				
	public void TimeAttack(){
		int minutesIntoHour = collTime %60;
		Vector3 pos;
		
 		// Indicator 0 is visible and pulled forward to z −2 only while cooling down.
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
			
		// These layout checks use Timer_h and Timer_m from the previous call, since both are
		// recomputed further down. On the first call, Timer_m still holds its initial 60.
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
			
		// For example, with collTime_H 2: 45 minutes elapsed gives 1 hour and 15 minutes, and 90
		// minutes gives 2 − 1 − 1 = 0 hours and 60 − 30 = 30 minutes.
		if( collTime == 0 ){
			Timer_h = collTime_H;
		}
		else if( collTime > 0 && collTime < 61 ){
			Timer_h = collTime_H -1 ;
		}
		else if(collTime >60 ){
			Timer_h = collTime_H -((collTime - 1) /60) - 1 ;	
		}
			
		// A whole number of hours, such as 60 or 120 minutes, shows 0 minutes.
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
	
	public void Update () {
		RemainCheck();

	}
}
