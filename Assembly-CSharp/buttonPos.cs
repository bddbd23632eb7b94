/*
 * Sets the object's height once at start, using the screen.uiValue code. Codes 1610, 0302, 0304,
 * 0305 and 1024 take PosValue entries 0 to 4, so the array needs five entries. Code 1609 and any
 * other code leave the position as it is.
 */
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

	public virtual void Start()
	{
		if (screen.uiValue == "1609")
		{
			return;
		}

		if (screen.uiValue == "1610")
		{
			// Only y changes; x and z keep their scene values.
			Vector3 position;
			position = transform.position;
			position.y = PosValue[0];
			transform.position = position;
		}
		else if (screen.uiValue == "0302")
		{
			Vector3 position;
			position = transform.position;
			position.y = PosValue[1];
			transform.position = position;
		}
		else if (screen.uiValue == "0304")
		{
			Vector3 position;
			position = transform.position;
			position.y = PosValue[2];
			transform.position = position;
		}
		else if (screen.uiValue == "0305")
		{
			Vector3 position;
			position = transform.position;
			position.y = PosValue[3];
			transform.position = position;
		}
		else if (screen.uiValue == "1024")
		{
			Vector3 position;
			position = transform.position;
			position.y = PosValue[4];
			transform.position = position;
		}
	}

	public virtual void Main()
	{
	}
}
