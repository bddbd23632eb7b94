using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class buttonPos : MonoBehaviour
{
	public float[] PosValue;

	public buttonPos()
	{
	}

	/// <summary>
	/// Sets the y position for each screen profile. Profile "1609" keeps the position from the
	/// scene, and any unlisted profile also leaves it unchanged.
	/// </summary>
	public virtual void Start()
	{
		if (screen.uiValue == "1609")
		{
			return;
		}

		// PosValue needs at least five entries, in this order: 1610, 0302, 0304, 0305, 1024.
		if (screen.uiValue == "1610")
		{
			Vector3 par_0001;
			par_0001 = transform.position;
			par_0001.y = PosValue[0];
			transform.position = par_0001;
		}
		else if (screen.uiValue == "0302")
		{
			Vector3 par_0003;
			par_0003 = transform.position;
			par_0003.y = PosValue[1];
			transform.position = par_0003;
		}
		else if (screen.uiValue == "0304")
		{
			Vector3 par_0005;
			par_0005 = transform.position;
			par_0005.y = PosValue[2];
			transform.position = par_0005;
		}
		else if (screen.uiValue == "0305")
		{
			Vector3 par_0007;
			par_0007 = transform.position;
			par_0007.y = PosValue[3];
			transform.position = par_0007;
		}
		else if (screen.uiValue == "1024")
		{
			Vector3 par_0009;
			par_0009 = transform.position;
			par_0009.y = PosValue[4];
			transform.position = par_0009;
		}
	}

	public virtual void Main()
	{
	}
}
