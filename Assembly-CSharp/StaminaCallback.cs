/*
 * Tracks a stamina count capped at 5, stored in PlayerPrefs, and regains it over time. Every
 * frame, StaminaCheck reads the stored count and shows it. While the count is below 5, StaminaFull
 * works out how much time has passed since the saved timestamp and stores the stamina earned.
 * TimeAttack then turns that elapsed time into a minutes:seconds countdown and switches the timer
 * objects on or off. collTime and extraTime carry the elapsed time from one method to the next.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class StaminaCallback : MonoBehaviour
{
	public SpriteText staminaCountText;
	public SpriteText staminaCountText_S;
	public GameObject[] staminaTime_G;
	public SpriteText[] staminaTimeText;
	private int stamina;
	private int extraTime;
	private int Timer_s;
	private int Timer_m;
	/// <summary>
	/// Seconds counted toward the next refill: the time since SaveLastTime plus the leftover in
	/// extraTime.
	/// </summary>
	private int collTime;
	private int addStamina;
	/// <summary>
	/// Minutes needed to earn one stamina point; every interval is 60 × collTime_M seconds.
	/// </summary>
	public int collTime_M;

	public StaminaCallback()
	{
		Timer_s = 60;
	}

	public virtual void Start()
	{
		// This is only a starting value; TimeAttack recomputes Timer_m on the first Update.
		Timer_m = collTime_M;
	}

	public virtual void StaminaCheck()
	{
		stamina = PlayerPrefs.GetInt("Stamina");
		staminaCountText.Text = RuntimeServices.op_Addition(string.Empty, stamina);
		staminaCountText_S.Text = RuntimeServices.op_Addition(string.Empty, stamina);

		if (stamina >= 5)
		{
			if (PlayerPrefs.HasKey("SaveLastTime"))
			{
				// Once stamina is full, the timestamp is removed, so no time builds up while the
				// count sits at the cap.
				PlayerPrefs.DeleteKey("SaveLastTime");
			}
		}
		else if (stamina < 5)
		{
			StaminaFull();
		}

		TimeAttack();
	}

	public virtual void StaminaFull()
	{
		// Expects SaveLastTime to hold text written by DateTime.ToString, because DateTime.Parse
		// throws on text it cannot read.
		string saveTime = PlayerPrefs.GetString("SaveLastTime");
		DateTime oldDate = DateTime.Parse(saveTime);
		TimeSpan difference = DateTime.Now.Subtract(oldDate);
		int time = (int)difference.TotalSeconds;

		collTime = time + extraTime;

		// Example with collTime_M = 5: the interval is 300 s, and collTime = 650 gives addStamina
		// = 2 and extraTime = 50. From 4 stamina, 4 + 2 exceeds 5, so the count is clamped to 5.
		if (collTime >= 60 * collTime_M)
		{
			if (collTime % (60 * collTime_M) == 0)
			{
				addStamina = collTime / (60 * collTime_M);

				if (stamina + addStamina > 5 && stamina < 5)
				{
					PlayerPrefs.SetInt("Stamina", 5);
				}
				else if (stamina + addStamina <= 5)
				{
					PlayerPrefs.SetInt("Stamina", stamina + addStamina);
				}

				// The timestamp restarts at now, so elapsed time already turned into stamina is
				// not counted again; the leftover seconds go into extraTime.
				PlayerPrefs.SetString("SaveLastTime", DateTime.Now.ToString());
				extraTime = 0;
			}
			else if (collTime % (60 * collTime_M) > 0)
			{
				addStamina = collTime / (60 * collTime_M);

				if (stamina + addStamina > 5 && stamina < 5)
				{
					PlayerPrefs.SetInt("Stamina", 5);
				}
				else if (stamina + addStamina <= 5)
				{
					PlayerPrefs.SetInt("Stamina", stamina + addStamina);
				}

				PlayerPrefs.SetString("SaveLastTime", DateTime.Now.ToString());
				extraTime = collTime % (60 * collTime_M);
			}
		}
	}

	public virtual void TimeAttack()
	{
		// Seconds already spent within the current minute of the countdown.
		int secondsIntoMinute = collTime % 60;

		if (stamina < 5)
		{
			// Objects 0 and 4 show the countdown, and 3 and 7 show the full state. Index 0 being
			// active also decides whether the leading zeros below are shown.
			staminaTime_G[0].SetActiveRecursively(true);
			staminaTime_G[4].SetActiveRecursively(true);
			staminaTime_G[3].SetActiveRecursively(false);
			staminaTime_G[7].SetActiveRecursively(false);
		}
		else if (stamina >= 5)
		{
			staminaTime_G[0].SetActiveRecursively(false);
			staminaTime_G[1].SetActiveRecursively(false);
			staminaTime_G[2].SetActiveRecursively(false);
			staminaTime_G[4].SetActiveRecursively(false);
			staminaTime_G[5].SetActiveRecursively(false);
			staminaTime_G[6].SetActiveRecursively(false);
			staminaTime_G[3].SetActiveRecursively(true);
			staminaTime_G[7].SetActiveRecursively(true);
		}

		if (collTime < 60)
		{
			Timer_m = collTime_M - 1;
		}
		else if (collTime >= 60)
		{
			// Example with collTime_M = 5 and collTime = 125: Timer_m = 5 − 2 − 1 = 2, and Timer_s
			// = 59 − 5 = 54, so the display reads 2:54.
			Timer_m = (collTime_M - (collTime / 60) - 1);
		}

		if (collTime == 0 || collTime % 60 == 0)
		{
			Timer_s = 59;
		}
		else if (collTime < 60 && collTime > 0)
		{
			Timer_s = 59 - collTime;
		}
		else if (collTime > 60)
		{
			Timer_s = 59 - secondsIntoMinute;
		}


		// Objects 1 and 5 pad single-digit seconds with a leading zero, and objects 2 and 6 do the
		// same for minutes.
		if (Timer_s < 10 && staminaTime_G[0].active)
		{
			staminaTime_G[1].SetActiveRecursively(true); // Second - Zero
			staminaTime_G[5].SetActiveRecursively(true);
		}
		else if (Timer_s > 9)
		{
			staminaTime_G[1].SetActiveRecursively(false);
			staminaTime_G[5].SetActiveRecursively(false);
		}

		if (Timer_m < 10 && staminaTime_G[0].active)
		{
			staminaTime_G[2].SetActiveRecursively(true);  //Minute - Zero
			staminaTime_G[6].SetActiveRecursively(true);
		}
		else if (Timer_m > 9)
		{
			staminaTime_G[2].SetActiveRecursively(false);
			staminaTime_G[6].SetActiveRecursively(false);
		}


		// Each value is written to two text fields: entries 0 and 2 get the minutes, entries 1 and
		// 3 get the seconds.
		staminaTimeText[0].Text = RuntimeServices.op_Addition(string.Empty, Timer_m);
		staminaTimeText[2].Text = RuntimeServices.op_Addition(string.Empty, Timer_m);
		staminaTimeText[1].Text = RuntimeServices.op_Addition(string.Empty, Timer_s);
		staminaTimeText[3].Text = RuntimeServices.op_Addition(string.Empty, Timer_s);
	}

	public virtual void Update()
	{
		StaminaCheck();
	}

	public virtual void Main()
	{
	}
}
