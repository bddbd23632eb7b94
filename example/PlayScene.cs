using UnityEngine;

public static partial class Scenes
{
	static void PlayAssets()
	{
	}

	static void PlayScene()
	{
		MainCamera();
	}
}
