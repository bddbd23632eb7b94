/*
 * Sets up the boss-kill reward when the scene starts. It picks a random coin amount from the stage
 * level and how mapmove.itemLevel compares with the summed weapon and dragon levels, unlocks the
 * next map, and records stage-clear and review flags. After a delay it enables the coin collider.
 * boxopen pays out the reward once per gm.boxpress.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bosskill : MonoBehaviour
{
	private int bosskillcoin;
	private int mapclear;
	private int stamina;
	public SpriteText bosskillCount;
	public GameObject cointexture;
	public GameObject bosskillCoin_G;

	public bosskill()
	{
	}

	public virtual void Start()
	{
		gameManger gm = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));

		float maxReward = default(float);
		int Max_par = default(int);
		float minReward = default(float);
		int min_par = default(int);

		int SumWDLevel = gm.WeaponLevel + gm.DragonLevel;
		stamina = PlayerPrefs.GetInt("Stamina");

		// The three checks together cover every integer case, so a range is always chosen. The
		// tiers are 0.7–1.2, 0.4–0.6 and 0.1–0.2 times 1000 times the stage level.
		if (mapmove.itemLevel >= SumWDLevel)
		{
			maxReward = mapmove.stageLevel * 1200;
			Max_par = UnityBuiltins.parseInt(maxReward);
			minReward = mapmove.stageLevel * 1000 * 0.7f;
			min_par = UnityBuiltins.parseInt(minReward);
		}
		else if (mapmove.itemLevel == SumWDLevel - 1)
		{
			maxReward = mapmove.stageLevel * 1000 * 0.6f;
			Max_par = UnityBuiltins.parseInt(maxReward);
			minReward = mapmove.stageLevel * 1000 * 0.4f;
			min_par = UnityBuiltins.parseInt(minReward);
		}
		else if (mapmove.itemLevel < SumWDLevel - 1)
		{
			maxReward = mapmove.stageLevel * 1000 * 0.2f;
			Max_par = UnityBuiltins.parseInt(maxReward);
			minReward = mapmove.stageLevel * 1000 * 0.1f;
			min_par = UnityBuiltins.parseInt(minReward);
		}

		// The integer Range excludes the top value. Example: stage 10 in the top tier gives a
		// range near 7000 to 12000. A roll of 9347 is rounded down by the next step to 9340.
		bosskillcoin = UnityEngine.Random.Range(min_par, Max_par);
		bosskillcoin = (bosskillcoin / 10) * 10;

		mapclear = PlayerPrefs.GetInt("mapload");

		// Only clearing the newest unlocked stage moves mapload forward, and it stops at 48.
		if (mapmove.stageLevel == mapclear && mapclear < 48)
		{
			PlayerPrefs.SetInt("mapload", mapclear + 1);
		}
		else if (mapmove.stageLevel == mapclear && mapclear == 48)
		{
			PlayerPrefs.SetInt("mapload", mapclear);
		}

		ReviewCheck();
		StageCheck();
		StartCoroutine("CollderDelay");
	}

	public virtual void StageCheck()
	{
		// Each flag is set once, the first time its stage is cleared.
		if (mapmove.stageLevel == 11 && PlayerPrefs.GetInt("stageclear11") == 0)
		{
			PlayerPrefs.SetInt("stageclear11", 1);
		}
		else if (mapmove.stageLevel == 20 && PlayerPrefs.GetInt("stageclear20") == 0)
		{
			PlayerPrefs.SetInt("stageclear20", 1);
		}
		else if (mapmove.stageLevel == 30 && PlayerPrefs.GetInt("stageclear30") == 0)
		{
			PlayerPrefs.SetInt("stageclear30", 1);
		}
		else if (mapmove.stageLevel == 41 && PlayerPrefs.GetInt("stageclear41") == 0)
		{
			PlayerPrefs.SetInt("stageclear41", 1);
		}
		else if (mapmove.stageLevel == 45 && PlayerPrefs.GetInt("stageclear45") == 0)
		{
			PlayerPrefs.SetInt("stageclear45", 1);
		}
	}

	public virtual IEnumerator CollderDelay()
	{
		yield return new WaitForSeconds(1f);
		cointexture.collider.enabled = true;
	}

	public virtual void ReviewCheck()
	{
		// Asks for the review prompt only when the boss spawn time is 0 or 1 and the onereview key
		// has never been written.
		if (mapmove.BossSpawnTime == 0 || mapmove.BossSpawnTime == 1)
		{
			if (!PlayerPrefs.HasKey("onereview"))
			{
				PlayerPrefs.SetString("reviewopen", "reviewopen");
			}
		}
	}

	public virtual void Update()
	{
		bosskillCount.Text = RuntimeServices.op_Addition(string.Empty, bosskillcoin);
	}

	public virtual void boxopen()
	{
		counter c = (counter)GameObject.Find("gameManger").GetComponent(typeof(counter));
		gameManger gm = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));

		// Clearing boxpress first makes a repeated call pay nothing until gm.boxpress is set
		// again.
		if (gm.boxpress)
		{
			gm.boxpress = false;
			bosskillCoin_G.SetActiveRecursively(true);
			// Adds the reward to the shared counter on gameManger, and counter shows the new
			// total.
			c.coin = c.coin + bosskillcoin;
			StartCoroutine("resultSpawan");
		}
	}

	public virtual IEnumerator resultSpawan()
	{
		yield return new WaitForSeconds(2f);
		bosskillCoin_G.SetActiveRecursively(false);
		cointexture.SetActiveRecursively(false);
	}

	public virtual void Main()
	{
	}
}
