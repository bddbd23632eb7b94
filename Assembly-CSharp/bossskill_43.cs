/*
 * On stage 43, while gameManger.playerCheck holds, pins the object at x = 9.45 and follows the
 * player's y.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class bossskill_43 : MonoBehaviour
{
	public bool _TopDownC;
	public bool _TopDownCC;

	public bossskill_43()
	{
	}

	public virtual void Update()
	{
		GameObject target = GameObject.Find("Player");

		if (mapmove.stageLevel == 43 && gameManger.playerCheck == true)
		{
			transform.position = new Vector3(9.45f, target.transform.position.y, 0);
		}
	}

	public virtual void Main()
	{
	}
}
