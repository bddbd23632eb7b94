/*
 * Holds the session's score and coins and shows them on the result and play screens. It also keeps
 * the high score and starting coin count in PlayerPrefs.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class counter : MonoBehaviour
{
	public float killmonster;
	public int score;
	public int coin;
	public int resulttotalscore;
	public SpriteText[] resultT;
	public SpriteText playcoins;

	public counter()
	{
	}

	public virtual void Update()
	{
		// Started by name every frame, so the stored values are checked again each frame.
		StartCoroutine("Bdhiscore");

		resulttotalscore = PlayerPrefs.GetInt("bdhiscore");
		resultT[0].Text = RuntimeServices.op_Addition(string.Empty, coin);
		resultT[1].Text = RuntimeServices.op_Addition(string.Empty, score);
		resultT[2].Text = RuntimeServices.op_Addition(string.Empty, resulttotalscore);
		playcoins.Text = RuntimeServices.op_Addition(string.Empty, coin);
	}

	public virtual void Bdhiscore()
	{
		if (!PlayerPrefs.HasKey("bdhiscore"))
		{
			// The high score is written when missing or when the current score is at least the
			// stored value, so it never goes down.
			PlayerPrefs.SetInt("bdhiscore", score);
		}
		else if (score >= PlayerPrefs.GetInt("bdhiscore"))
		{
			PlayerPrefs.SetInt("bdhiscore", score);
		}

		// bdcoins is written only when missing, so later coin changes do not update it here.
		if (!PlayerPrefs.HasKey("bdcoins"))
		{
			PlayerPrefs.SetInt("bdcoins", coin);
		}
	}

	public virtual void Main()
	{
	}
}
