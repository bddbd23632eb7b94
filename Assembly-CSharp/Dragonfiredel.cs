/*
 * Hides its game object about one and a half seconds after it starts updating, through a timed
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Dragonfiredel : MonoBehaviour
{
	public Dragonfiredel()
	{
	}

	public virtual void Update()
	{
		// This runs every frame, so each frame starts another respawn coroutine; the first one
		// started ends the object's active time.
		StartCoroutine("respawn");
	}

	public virtual IEnumerator respawn()
	{
		yield return new WaitForSeconds(1.5f);
		gameObject.SetActiveRecursively(false);
	}

	public virtual void Main()
	{
	}
}
