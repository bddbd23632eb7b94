/*
 * Raises a boss-skill object at 20 units per second while it is below y = −0.5 and
 * gameManger.Bossskill24 is set. It stops once it reaches that height.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class bossskill_24_01_C : MonoBehaviour
{

	public bossskill_24_01_C()
	{
	}

	public virtual void Update()
	{

		if (transform.position.y < -0.5f && gameManger.Bossskill24 == true)
		{
			transform.Translate(new Vector3(0, 20, 0) * Time.deltaTime);
		}
	}

	public virtual void Main()
	{
	}
}
