using System;
using UnityEngine;

[Serializable]
public class screen : MonoBehaviour
{
	/// <summary>
	/// Screen profile read by buttonPos: "1024" for a 1024-wide screen, else the aspect
	/// 16:9 "1609", 16:10 "1610", 3:2 "0302", 4:3 "0304" or 5:3 "0305" nearest the screen's.
	/// </summary>
	public static string uiValue;

	public virtual void Awake()
	{
		if (Screen.width == 1024)
		{
			uiValue = "1024";
			return;
		}
		string[] profiles = { "1609", "1610", "0302", "0304", "0305" };
		float[] aspects = { 16f / 9f, 16f / 10f, 3f / 2f, 4f / 3f, 5f / 3f };
		float aspect = (float)Screen.width / Screen.height;
		int best = 0;
		for (int i = 1; i < aspects.Length; i++)
		{
			if (Math.Abs(aspect - aspects[i]) < Math.Abs(aspect - aspects[best]))
				best = i;
		}
		uiValue = profiles[best];
	}
}
