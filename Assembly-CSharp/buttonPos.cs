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
			float par;
			Vector3 par_0001;
			par = PosValue[0];
			par_0001 = transform.position;
			par_0001.y = par;
			transform.position = par_0001;
		}
		else if (screen.uiValue == "0302")
		{
			float par_0002;
			Vector3 par_0003;
			par_0002 = PosValue[1];
			par_0003 = transform.position;
			par_0003.y = par_0002;
			transform.position = par_0003;
		}
		else if (screen.uiValue == "0304")
		{
			float par_0004;
			Vector3 par_0005;
			par_0004 = PosValue[2];
			par_0005 = transform.position;
			par_0005.y = par_0004;
			transform.position = par_0005;
		}
		else if (screen.uiValue == "0305")
		{
			float par_0006;
			Vector3 par_0007;
			par_0006 = PosValue[3];
			par_0007 = transform.position;
			par_0007.y = par_0006;
			transform.position = par_0007;
		}
		else if (screen.uiValue == "1024")
		{
			float par_0008;
			Vector3 par_0009;
			par_0008 = PosValue[4];
			par_0009 = transform.position;
			par_0009.y = par_0008;
			transform.position = par_0009;
		}
	}

	public virtual void Main()
	{
	}
}
