/*
 * Makes an object blink by raising and lowering its material alpha between 0 and 1. Update starts
 * fadein or fadeout depending on fadeCheck. Each coroutine changes alpha by one step, then flips
 * fadeCheck 0.4 s later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class danger : MonoBehaviour
{
	private bool fadeCheck;
	public float alpha;
	public float fadeSpeed;

	public danger()
	{
		alpha = 1f;
		fadeSpeed = 0.2f;
	}

	public virtual void Start()
	{
		fadeCheck = false;
	}

	public virtual void Update()
	{
		if (fadeCheck == false)
		{
			StartCoroutine("fadein");
		}
		else if (fadeCheck)
		{
			StartCoroutine("fadeout");
		}
	}

	public virtual IEnumerator fadeout()
	{
		// With fadeSpeed 0.2 the step is 1 × deltaTime, so alpha can go from 1 to 0 in about a
		// second. The clamp keeps alpha within 0–1.
		alpha += -1 * fadeSpeed * Time.deltaTime * 5;
		alpha = Mathf.Clamp01(alpha);
		Color color = renderer.material.color;
		color.a = alpha;
		renderer.material.color = color;

		yield return new WaitForSeconds(0.4f);
		fadeCheck = false;
	}

	public virtual IEnumerator fadein()
	{
		alpha += 1 * fadeSpeed * Time.deltaTime * 5;
		alpha = Mathf.Clamp01(alpha);

		Color color = renderer.material.color;
		color.a = alpha;
		renderer.material.color = color;

		yield return new WaitForSeconds(0.4f);
		// Coroutines started on earlier frames are still waiting, so their flips keep landing one
		// after another after the first.
		fadeCheck = true;
	}

	public virtual void Main()
	{
	}
}
