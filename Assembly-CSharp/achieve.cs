/*
 * Reports Social achievements from PlayerPrefs flags, checking every flag on each frame. Each flag
 * acts as a three-state marker: 0 (also returned when the key is missing) means not earned, 1
 * means earned but not yet reported, and 2 means reported. When a flag reads 1, Update calls
 * Social.ReportProgress with 100 percent, which completes that achievement. The success callback
 * then sets the flag to 2, so later frames skip it.
 */
using UnityEngine;

public class achieve : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			// The flag stays at 1 until a success callback arrives, so this check passes on later
			// frames and the report is sent again until one succeeds.
			if(PlayerPrefs.GetInt("firstbosskill")==1){
			Social.ReportProgress("ACHIEVEMENT_ID_FIRST_BOSS_KILL", 100.0f, (bool success) =>
			                      {
				// A failed report leaves the value at 1, which retries it on later frames instead
				// of dropping it.
				if (success)	
					PlayerPrefs.SetInt("firstbosskill",2);
				});
		}
			if(PlayerPrefs.GetInt("lastbosskill")==1){
			Social.ReportProgress("ACHIEVEMENT_ID_LAST_BOSS_KILL", 100.0f, (bool success) =>
			                      {
				if (success)	
					PlayerPrefs.SetInt("lastbosskill",2);
				});
		}
			if(PlayerPrefs.GetInt("stageclear11")==1){
			Social.ReportProgress("ACHIEVEMENT_ID_STAGE_CLEAR_11", 100.0f, (bool success) =>
			                      {
				if (success)	
					PlayerPrefs.SetInt("stageclear11",2);
				});
		}
			if(PlayerPrefs.GetInt("stageclear20")==1){
			Social.ReportProgress("ACHIEVEMENT_ID_STAGE_CLEAR_20", 100.0f, (bool success) =>
			                      {
				if (success)	
					PlayerPrefs.SetInt("stageclear20",2);
				});
		}
			if(PlayerPrefs.GetInt("stageclear30")==1){
			Social.ReportProgress("ACHIEVEMENT_ID_STAGE_CLEAR_30", 100.0f, (bool success) =>
			                      {
				if (success)	
					PlayerPrefs.SetInt("stageclear30",2);
				});
		}
			if(PlayerPrefs.GetInt("stageclear41")==1){
			Social.ReportProgress("ACHIEVEMENT_ID_STAGE_CLEAR_41", 100.0f, (bool success) =>
			                      {
				if (success)	
					PlayerPrefs.SetInt("stageclear41",2);
				});
		}
			if(PlayerPrefs.GetInt("stageclear45")==1){
			Social.ReportProgress("ACHIEVEMENT_ID_STAGE_CLEAR_45", 100.0f, (bool success) =>
			                      {
				if (success)	
					PlayerPrefs.SetInt("stageclear45",2);
				});
		}
			// The monster-count flags follow the same 1-to-2 pattern as the stage and boss flags
			// above.
			if(PlayerPrefs.GetInt("killmonster100")==1){
			Social.ReportProgress("ACHIEVEMENT_ID_KILL_MONSTER_100", 100.0f, (bool success) =>
			                      {
				if (success)	
					PlayerPrefs.SetInt("killmonster100",2);
				});
		}
			if(PlayerPrefs.GetInt("killmonster500")==1){
			Social.ReportProgress("ACHIEVEMENT_ID_KILL_MONSTER_500", 100.0f, (bool success) =>
			                      {
				if (success)	
					PlayerPrefs.SetInt("killmonster500",2);
				});
		}
			// This is the last flag checked.
			if(PlayerPrefs.GetInt("killmonster1000")==1){
			Social.ReportProgress("ACHIEVEMENT_ID_KILL_MONSTER_1000", 100.0f, (bool success) =>
			                      {
				if (success)	
					PlayerPrefs.SetInt("killmonster1000",2);
				});
		}
	}
}
