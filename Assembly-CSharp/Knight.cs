using System;
using System.Collections;
using UnityEngine;
using SmoothMoves;

/// <summary>
/// The rider of the dragons: shows the equipped weapon and keeps the short invulnerability after
/// a hit. textureSearchReplaceList holds one entry per weapon, in weapon number order.
/// </summary>
[Serializable]
public class Knight : TextureFunctionMonoBehaviour
{
	public bool KnighON;
	public bool PlyerHitOff = true;
	public int weaponNumber;
	public int PlayerNumber;
	// One rider animation per dragon, indexed by PlayerNumber.
	public BoneAnimation[] dragonBones;
	// The rider's weapon bone.
	public string weaponBone;
	public float hitTime = 0.5f;
	private int shownWeapon = -1;
	private int shownPlayer = -1;

	/// <summary>
	/// player.Start only sets the numbers, so a change is put on the rider here.
	/// </summary>
	public virtual void Update()
	{
		if (KnighON && (weaponNumber != shownWeapon || PlayerNumber != shownPlayer))
			WeaponChanged();
	}

	public virtual void WeaponChanged()
	{
		if (!KnighON)
			return;
		dragonBones[PlayerNumber].ReplaceBoneTexture(weaponBone, textureSearchReplaceList[weaponNumber]);
		shownWeapon = weaponNumber;
		shownPlayer = PlayerNumber;
	}

	/// <summary>
	/// Hits are ignored for hitTime seconds; another hit starts the time again.
	/// </summary>
	public virtual void PlayerHit()
	{
		StopCoroutine("HitDelay");
		StartCoroutine("HitDelay");
	}

	public virtual IEnumerator HitDelay()
	{
		PlyerHitOff = false;
		yield return new WaitForSeconds(hitTime);
		PlyerHitOff = true;
	}
}
