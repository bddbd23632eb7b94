/*
 * Builds the stage background when the scene starts. It loads and creates the prefab numbered by
 * mapmove.stageNumber, then may add a leaves or snowfall effect chosen by mapmove.stageLevel.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class bgManger : MonoBehaviour
{
	public GameObject Stage;
	public GameObject bgeffect;
	private int randomeffect;

	public bgManger()
	{
	}

	public virtual void Start()
	{
		// Gives a value from 1 to 10; the checks below use values under 6, which is five out of
		// ten.
		randomeffect = UnityEngine.Random.Range(1, 11);

		Stage = (GameObject)Resources.Load(RuntimeServices.op_Addition("prefabs/background/bg", mapmove.stageNumber));
		UnityEngine.Object.Instantiate(Stage);

		// Levels 1 and 25 always get leaves and level 19 always gets snowfall. Levels 2–6 and
		// 26–30 get leaves, and 20–24 get snowfall, only on that roll. All other levels get no
		// effect.
		if (mapmove.stageLevel == 1)
		{
			bgeffect = (GameObject)Resources.Load("prefabs/background/bg_leaves");
			UnityEngine.Object.Instantiate(bgeffect);
		}
		else if (mapmove.stageLevel == 25)
		{
			bgeffect = (GameObject)Resources.Load("prefabs/background/bg_leaves");
			UnityEngine.Object.Instantiate(bgeffect);
		}
		else if (mapmove.stageLevel == 19)
		{
			bgeffect = (GameObject)Resources.Load("prefabs/background/bg_snowfall");
			UnityEngine.Object.Instantiate(bgeffect);
		}
		else if (mapmove.stageLevel > 1 && mapmove.stageLevel < 7 && randomeffect < 6)
		{
			bgeffect = (GameObject)Resources.Load("prefabs/background/bg_leaves");
			UnityEngine.Object.Instantiate(bgeffect);
		}
		else if (mapmove.stageLevel > 19 && mapmove.stageLevel < 25 && randomeffect < 6)
		{
			bgeffect = (GameObject)Resources.Load("prefabs/background/bg_snowfall");
			UnityEngine.Object.Instantiate(bgeffect);
		}
		else if (mapmove.stageLevel > 25 && mapmove.stageLevel < 31 && randomeffect < 6)
		{
			bgeffect = (GameObject)Resources.Load("prefabs/background/bg_leaves");
			UnityEngine.Object.Instantiate(bgeffect);
		}
	}

	public virtual void Main()
	{
	}
}
