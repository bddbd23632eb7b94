/*
 * On start, swaps the axe bone's texture on the assigned BoneAnimation using entry 0 of the
 * inherited list, which must be non-empty.
 */
using UnityEngine;
using SmoothMoves;

public class bdWeapon : TextureFunctionMonoBehaviour {

	public BoneAnimation _Weapon;
	// Use this for initialization
	void Start () {

		_Weapon.ReplaceBoneTexture("axe",textureSearchReplaceList[0]);
		
	}
}
