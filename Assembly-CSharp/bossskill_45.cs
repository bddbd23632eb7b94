/*
 * Runs a boss's three-bomb attack whenever gameManger.Bossskill45 is raised. Each frame both
 * routines are started by name. BombNumber picks one of four orders, then BombOn clears the flag
 * and plays a timed sequence. bomboff stops a new sequence from starting while one is still
 * running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class bossskill_45 : MonoBehaviour
{
	public GameObject[] bomb;
	public GameObject[] bombCollider;
	public GameObject[] bombSpell;
	private int bombOrder;
	private bool bomboff;

	public bossskill_45()
	{
	}

	public virtual void Update()
	{
		// BombNumber is started before BombOn, so the order is chosen before BombOn reads and
		// clears the flag.
		StartCoroutine("BombNumber");
		StartCoroutine("BombOn");
	}

	public virtual void BombNumber()
	{

		if (gameManger.Bossskill45 == true)
		{
			// Gives a value from 0 to 3, one for each branch in BombOn.
			bombOrder = UnityEngine.Random.Range(0, 4);
		}
	}

	public virtual IEnumerator BombOn()
	{

		if (gameManger.Bossskill45 == true)
		{
			// The flag is cleared even when bomboff blocks a sequence, so a request made during a
			// running attack is dropped.
			gameManger.Bossskill45 = false;

			// Timeline for every branch: the three bombs appear at 1, 2 and 3 s. The first bomb's
			// spell and collider fire at 3 s, the second at 4 s and the third at 5 s. Each bomb's
			// objects are removed as the next one fires, and the last is cleared at about 6 s.
			if (bombOrder == 0 && bomboff == false)
			{
				bomboff = true;
				yield return new WaitForSeconds(1f);
				bomb[0].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bomb[2].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bomb[1].SetActiveRecursively(true);

				// A zero wait only pauses until the next frame, so these steps follow almost at
				// once.
				yield return new WaitForSeconds(0);
				bombSpell[0].SetActiveRecursively(true);
				bombCollider[0].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bombSpell[2].SetActiveRecursively(true);
				bombCollider[2].SetActiveRecursively(true);

				yield return new WaitForSeconds(0);
				bomb[0].SetActiveRecursively(false);
				bombSpell[0].SetActiveRecursively(false);
				bombCollider[0].SetActiveRecursively(false);

				yield return new WaitForSeconds(1f);
				bombSpell[1].SetActiveRecursively(true);
				bombCollider[1].SetActiveRecursively(true);

				yield return new WaitForSeconds(0);
				bomb[2].SetActiveRecursively(false);
				bombSpell[2].SetActiveRecursively(false);
				bombCollider[2].SetActiveRecursively(false);

				yield return new WaitForSeconds(1f);
				bomb[1].SetActiveRecursively(false);
				bombSpell[1].SetActiveRecursively(false);
				bombCollider[1].SetActiveRecursively(false);
				// Releasing bomboff lets the next raised flag start a new attack.
				bomboff = false;
			}
			else if (bombOrder == 1 && bomboff == false)
			{
				bomboff = true;
				yield return new WaitForSeconds(1f);
				bomb[1].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bomb[2].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bomb[0].SetActiveRecursively(true);

				yield return new WaitForSeconds(0);
				bombSpell[1].SetActiveRecursively(true);
				bombCollider[1].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bombSpell[2].SetActiveRecursively(true);
				bombCollider[2].SetActiveRecursively(true);

				yield return new WaitForSeconds(0);
				bomb[1].SetActiveRecursively(false);
				bombSpell[1].SetActiveRecursively(false);
				bombCollider[1].SetActiveRecursively(false);

				yield return new WaitForSeconds(1f);
				bombSpell[0].SetActiveRecursively(true);
				bombCollider[0].SetActiveRecursively(true);

				yield return new WaitForSeconds(0);
				bomb[2].SetActiveRecursively(false);
				bombSpell[2].SetActiveRecursively(false);
				bombCollider[2].SetActiveRecursively(false);

				yield return new WaitForSeconds(1f);
				bomb[0].SetActiveRecursively(false);
				bombSpell[0].SetActiveRecursively(false);
				bombCollider[0].SetActiveRecursively(false);
				bomboff = false;
			}
			else if (bombOrder == 2 && bomboff == false)
			{
				bomboff = true;
				yield return new WaitForSeconds(1f);
				bomb[2].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bomb[0].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bomb[1].SetActiveRecursively(true);

				yield return new WaitForSeconds(0);
				bombSpell[2].SetActiveRecursively(true);
				bombCollider[2].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bombSpell[0].SetActiveRecursively(true);
				bombCollider[0].SetActiveRecursively(true);

				yield return new WaitForSeconds(0);
				bomb[2].SetActiveRecursively(false);
				bombSpell[2].SetActiveRecursively(false);
				bombCollider[2].SetActiveRecursively(false);

				yield return new WaitForSeconds(1f);
				bombSpell[1].SetActiveRecursively(true);
				bombCollider[1].SetActiveRecursively(true);

				yield return new WaitForSeconds(0);
				bomb[0].SetActiveRecursively(false);
				bombSpell[0].SetActiveRecursively(false);
				bombCollider[0].SetActiveRecursively(false);

				yield return new WaitForSeconds(1f);
				bomb[1].SetActiveRecursively(false);
				bombSpell[1].SetActiveRecursively(false);
				bombCollider[1].SetActiveRecursively(false);
				bomboff = false;
			}
			else if (bombOrder == 3 && bomboff == false)
			{
				bomboff = true;
				yield return new WaitForSeconds(1f);
				bomb[1].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bomb[0].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bomb[2].SetActiveRecursively(true);

				yield return new WaitForSeconds(0);
				bombSpell[1].SetActiveRecursively(true);
				bombCollider[1].SetActiveRecursively(true);

				yield return new WaitForSeconds(1f);
				bombSpell[0].SetActiveRecursively(true);
				bombCollider[0].SetActiveRecursively(true);

				yield return new WaitForSeconds(0);
				bomb[1].SetActiveRecursively(false);
				bombSpell[1].SetActiveRecursively(false);
				bombCollider[1].SetActiveRecursively(false);

				yield return new WaitForSeconds(1f);
				bombSpell[2].SetActiveRecursively(true);
				bombCollider[2].SetActiveRecursively(true);

				yield return new WaitForSeconds(0);
				bomb[0].SetActiveRecursively(false);
				bombSpell[0].SetActiveRecursively(false);
				bombCollider[0].SetActiveRecursively(false);

				yield return new WaitForSeconds(1f);
				bomb[2].SetActiveRecursively(false);
				bombSpell[2].SetActiveRecursively(false);
				bombCollider[2].SetActiveRecursively(false);
				bomboff = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
