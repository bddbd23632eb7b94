/*
 * Moves one background layer left at a speed taken from gameManger for its preftype. When the
 * layer reaches x ≤ −26, it jumps to 26 units past objcheck, so paired layers swap places and keep
 * the scroll continuous.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

public enum preftype{ middle, down, fog}

[Serializable]
public class bgtest : MonoBehaviour
{
	public preftype Preftype;
	public GameObject objcheck;

	public bgtest()
	{
	}

	public virtual void Update()
	{
		gameManger gm = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));

		if (transform.position.x <= -26)
		{
			Vector3 position = transform.position;
			position.x = objcheck.transform.position.x + 26;
			transform.position = position;
		}

		if (Preftype == preftype.middle)
		{
			// Example: a speed of 1000 × 0.001 moves the layer 1 unit per second.
			transform.Translate(new Vector3(-gm.bgPrefMiddle, 0, 0) * Time.deltaTime * 0.001f);
		}
		else if (Preftype == preftype.down)
		{
			transform.Translate(new Vector3(-gm.bgPrefDown, 0, 0) * Time.deltaTime * 0.001f);
		}
		else if (Preftype == preftype.fog)
		{
			transform.Translate(new Vector3(-gm.bgPreffog, 0, 0) * Time.deltaTime * 0.001f);
		}
	}

	public virtual void Main()
	{
	}
}
