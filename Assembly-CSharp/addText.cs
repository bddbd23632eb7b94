/*
 * Briefly shows an object with one of four random texture frames on hk, then hides it after one
 * second. fadeCheck makes sure a new frame is chosen once each time the object becomes active.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class addText : MonoBehaviour
{
	public GameObject hk;
	private int offsetRandom;
	public bool fadeCheck;

	public addText()
	{
	}

	public virtual void Start()
	{
		OffsetRandom();
		fadeCheck = false;
	}

	public virtual void Update()
	{
		if (!fadeCheck)
		{
			fadeCheck = true;
			// Runs on the first update after each activation, because respawn clears fadeCheck
			// when it hides the object.
			OffsetRandom();
		}

		StartCoroutine("respawn");
	}

	public virtual IEnumerator respawn()
	{
		yield return new WaitForSeconds(1f);
		gameObject.SetActiveRecursively(false);
		fadeCheck = false;
	}

	public virtual void OffsetRandom()
	{
		// The integer Range excludes the upper bound, so the result is 1 to 4. Each value moves
		// the texture down by a quarter.
		offsetRandom = UnityEngine.Random.Range(1, 5);

		if (offsetRandom == 1)
		{
			hk.renderer.material.mainTextureOffset = new Vector2(0, 0);
		}
		else if (offsetRandom == 2)
		{
			hk.renderer.material.mainTextureOffset = new Vector2(0, 0.25f);
		}
		else if (offsetRandom == 3)
		{
			hk.renderer.material.mainTextureOffset = new Vector2(0, 0.5f);
		}
		else if (offsetRandom == 4)
		{
			hk.renderer.material.mainTextureOffset = new Vector2(0, 0.75f);
		}
	}

	public virtual void Main()
	{
	}
}
