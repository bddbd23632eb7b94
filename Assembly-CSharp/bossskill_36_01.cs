/*
 * On stage 36, while gameManger.playerCheck holds, keeps the object above the player at height
 * 5.12, following the player's x.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class bossskill_36_01 : MonoBehaviour
{
	public bossskill_36_01()
	{
	}

	public virtual void Update()
	{
		GameObject target = GameObject.Find("Player");

		if (mapmove.stageLevel == 36 && gameManger.playerCheck == true)
		{
			transform.position = new Vector3(target.transform.position.x, 5.12F, 0);
		}
	}

	public virtual void Main()
	{
	}
}
