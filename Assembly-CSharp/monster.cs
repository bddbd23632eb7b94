/*
 * On start, swaps the texture of bone monster_002_02 using entry 0 of the inherited list, which
 * must be non-empty.
 */
using UnityEngine;
using SmoothMoves;

public class monster : TextureFunctionMonoBehaviour {

	public BoneAnimation _monster;
	// Use this for initialization
	void Start () {

		_monster.ReplaceBoneTexture("monster_002_02",textureSearchReplaceList[0]);
		}

}
