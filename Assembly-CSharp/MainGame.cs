using System;
using UnityEngine;

[Serializable]
public class MainGame : MonoBehaviour
{
	/// <summary>
	/// Ends the run from the result button. A cleared stage (BossCheck false) adds this run's
	/// coins, the reward box's included, to "bdcoins"; a death mid-stage was already saved by
	/// player.CoinGet.
	/// </summary>
	public static void endGame()
	{
		if (!gameManger.BossCheck)
		{
			counter counter = (counter)GameObject.Find("gameManger").GetComponent(typeof(counter));
			PlayerPrefs.SetInt("bdcoins", PlayerPrefs.GetInt("bdcoins") + counter.coin);
		}
	}
}
