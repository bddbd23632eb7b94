using System;
using UnityEngine;

[Serializable]
public class sound_shoot : MonoBehaviour
{
	/// <summary>
	/// Plays this object's sound unless maploading's toggle saved "Soundeffect" as
	/// "SoundeffectOff"; a missing key counts as on.
	/// </summary>
	public virtual void Pangsound_m()
	{
		if (PlayerPrefs.GetString("Soundeffect") != "SoundeffectOff")
			GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Pangsound_m, and vibrates unless "Vibration" is "VibrationOff".
	/// </summary>
	public virtual void Pangsound_W()
	{
		Pangsound_m();
		if (PlayerPrefs.GetString("Vibration") != "VibrationOff")
			Handheld.Vibrate();
	}
}
