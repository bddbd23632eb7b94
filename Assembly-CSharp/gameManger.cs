using UnityEngine;
using System.Collections;

/// <summary>
/// The play scene's manager on the object "gameManger" (beside counter): the run's flags, timers
/// and stats, the effect and drop pools the scripts send to, and the stage run itself.
/// </summary>
[System.Serializable]
public class gameManger : MonoBehaviour
{
	// BossCheck stays true while the stage runs (false once the boss is down or time attack is
	// over); playerCheck stays true while the player lives.
	public static bool BossCheck;
	public static bool playerCheck;
	public static bool Pnodead;
	public static bool BossAttack;
	public static bool Blizzard;
	public static bool Bossskill24;
	public static bool Bossskill43;
	public static bool Bossskill45;
	public static bool Bossskill36delay;
	public static bool BlackdragonSkill;

	public float myTimer;
	public int _myTimer;
	public int Timer_mm;
	public int monsterCount;
	public float Boss36Speed;
	public bool boxpress;
	public bool playerHit;
	public Vector2 WeaponPosition;

	// Written by player.Start from the equipped weapon and dragon.
	public float WeaponDamage;
	public float WeaponAttriDamage;
	public int WeaponAttribute;
	public int WeaponLevel;
	public int WeaponGrade;
	public float DragonDamage;
	public int DragonLevel;
	public float DracoDamage;
	public int dWeaponAttribute;

	public float enemyDamage;
	public int enemyHealth1_2;
	public int enemyHealth3;
	public int enemyHealth4;
	public int enemyBossHealth;
	public int enemyBossDraco;
	public int ManaDrop;
	public int CoinDrop;

	public float bgPrefMiddle;
	public float bgPrefDown;
	public float bgPreffog;

	public GameObject[] monsterSound;
	public GameObject[] fxdeadSpawn;
	public GameObject[] fxdeadSpawn_B;
	public GameObject[] hitFxSpawn;
	public GameObject[] addSpawn;
	public GameObject[] coinSpawn;
	public GameObject[] starSpawn;
	public GameObject[] rubySpawn;
	public GameObject[] enemySpawn_WBC;
	public GameObject[] enemySpawn_WB;
	// Enemy, draco and dragon shots; grows as new shot names are fired.
	public GameObject[] enemySpawn_W = new GameObject[0];
	public GameObject dropbox;
	public GameObject dropboxMonster;
	public GameObject blackdragonFx;
	public GameObject bosskillPanel;
	public GameObject resultPanel;

	private GameObject[] monsters;
	private bool[] isBoss;
	private bool bossIn;
	private bool waves;
	private int wave;
	private float nextUnit;
	private float boxTimer;
	private bool ended;

	public virtual void Start()
	{
		BossCheck = true;
		playerCheck = true;
		Pnodead = false;
		BossAttack = false;
		Blizzard = false;
		Bossskill24 = false;
		Bossskill43 = false;
		Bossskill45 = false;
		Bossskill36delay = false;
		BlackdragonSkill = false;

		// BossSpawnTime 0 stages bring their units in the waves teammove schedules.
		waves = mapmove.BossSpawnTime == 0;

		// The stage's monsters wait off screen at the recycle spot (x 15), inactive until brought in.
		string[] names = mapmove.MonsterNumber.Split(',');
		monsters = new GameObject[mapmove.MonsterLength];
		isBoss = new bool[mapmove.MonsterLength];
		for (int i = 0; i < monsters.Length; i++)
		{
			monsters[i] = (GameObject)Instantiate(Resources.Load("prefabs/monster/" + names[i]));
			monsters[i].transform.position = new Vector3(15, Random.Range(-3.5f, 4f), 0);
			isBoss[i] = ((enemy_01_01)monsters[i].GetComponentInChildren(typeof(enemy_01_01))).healthType == enemyHealth.enemybossHealth;
			monsters[i].SetActiveRecursively(false);
		}
	}

	public virtual void Update()
	{
		myTimer += Time.deltaTime;
		_myTimer = (int)myTimer;
		// Whole minutes left of BossSpawnTime seconds (rounded down), negative once time is up.
		Timer_mm = -(int)Mathf.Ceil((myTimer - mapmove.BossSpawnTime) / 60f);

		if (blackdragonFx.active != BlackdragonSkill)
			blackdragonFx.SetActiveRecursively(BlackdragonSkill);

		if (ended)
			return;
		if (!playerCheck)
		{
			ended = true;
			resultPanel.SetActiveRecursively(true);
		}
		else if (!BossCheck || (mapmove.timeattack && Timer_mm < 0))
		{
			// Cleared: the stage stops (BossCheck false also tells MainGame.endGame to keep the
			// coins), the player can no longer die, and the reward box can be opened once.
			ended = true;
			BossCheck = false;
			Pnodead = true;
			boxpress = true;
			bosskillPanel.SetActiveRecursively(true);
			resultPanel.SetActiveRecursively(true);
		}
		else
		{
			MonsterIn();
			CrateIn();
		}
	}

	/// <summary>
	/// The boss comes once myTimer passes BossSpawnTime (on a time attack stage that is the end).
	/// Units come one a second and come back the same way after they fall (killed or gone off
	/// screen, both leave them inactive); on BossSpawnTime 0 stages every fallen unit comes back
	/// at each wave time teammove sets instead.
	/// </summary>
	public virtual void MonsterIn()
	{
		if (!bossIn && myTimer > mapmove.BossSpawnTime)
		{
			bossIn = true;
			for (int i = 0; i < monsters.Length; i++)
				if (isBoss[i])
					monsters[i].SetActiveRecursively(true);
		}
		if (waves)
		{
			if (mapmove.BossSpawnTime > 0 && myTimer >= mapmove.BossSpawnTime && mapmove.BossSpawnTime != wave)
			{
				wave = mapmove.BossSpawnTime;
				for (int i = 0; i < monsters.Length; i++)
					if (!monsters[i].active && (bossIn || !isBoss[i]))
						monsters[i].SetActiveRecursively(true);
			}
		}
		else if (myTimer >= nextUnit)
		{
			for (int i = 0; i < monsters.Length; i++)
				if (!monsters[i].active && (bossIn || !isBoss[i]))
				{
					monsters[i].SetActiveRecursively(true);
					nextUnit = myTimer + 1;
					break;
				}
		}
	}

	/// <summary>
	/// The crate comes back respawnTime seconds after it went (enemy_01_01 rolls a new time when it
	/// breaks).
	/// </summary>
	public virtual void CrateIn()
	{
		if (dropbox.active)
			boxTimer = 0;
		else
		{
			boxTimer += Time.deltaTime;
			if (boxTimer >= ((teammove)dropbox.GetComponent(typeof(teammove))).respawnTime)
				dropbox.SetActiveRecursively(true);
		}
	}

	// Shows the first inactive object of the pool at the point, as player._FxdeadSpawn does.
	void PoolSpawn(GameObject[] pool, Vector3 point)
	{
		for (int i = 0; i < pool.Length; i++)
		{
			if (!pool[i].active)
			{
				pool[i].transform.position = point;
				pool[i].SetActiveRecursively(true);
				break;
			}
		}
	}

	public virtual void FxdeadSpawn(Vector3 point) { PoolSpawn(fxdeadSpawn, point); }
	public virtual void FxdeadSpawn_B(Vector3 point) { PoolSpawn(fxdeadSpawn_B, point); }
	public virtual void HitFxSpawn() { PoolSpawn(hitFxSpawn, WeaponPosition); }
	public virtual void AddSpawn(Vector3 point) { PoolSpawn(addSpawn, point); }
	public virtual void CoinSpawn(Vector3 point) { PoolSpawn(coinSpawn, point); }
	public virtual void StarSpawn(Vector3 point) { PoolSpawn(starSpawn, point); }
	public virtual void RubySpawn(Vector3 point) { PoolSpawn(rubySpawn, point); }
	public virtual void EnemySpawn_WBC(Vector3 point) { PoolSpawn(enemySpawn_WBC, point); }

	public virtual void DropboxMonster(Vector3 point)
	{
		dropboxMonster.transform.position = point;
		dropboxMonster.SetActiveRecursively(true);
	}

	public virtual void EnemySpawn_W(Vector3 position, Quaternion rotation, string shotName)
	{
		ShotSpawn("prefabs/fx/Enemy_weapon/", position, rotation, shotName);
	}

	public virtual void DracoSpawn_W(Vector3 position, Quaternion rotation, string shotName)
	{
		ShotSpawn("prefabs/fx/Draco_weapon/", position, rotation, shotName);
	}

	public virtual void DragonSpawn_W(Vector3 position, Quaternion rotation, string shotName)
	{
		ShotSpawn("prefabs/fx/Dragon_weapon/", position, rotation, shotName);
	}

	// Reuses an inactive shot of that name, else makes one from its prefab and keeps it in the pool.
	void ShotSpawn(string path, Vector3 position, Quaternion rotation, string shotName)
	{
		for (int i = 0; i < enemySpawn_W.Length; i++)
		{
			if (!enemySpawn_W[i].active && enemySpawn_W[i].name == shotName + "(Clone)")
			{
				enemySpawn_W[i].transform.position = position;
				enemySpawn_W[i].transform.rotation = rotation;
				enemySpawn_W[i].SetActiveRecursively(true);
				return;
			}
		}
		System.Array.Resize(ref enemySpawn_W, enemySpawn_W.Length + 1);
		enemySpawn_W[enemySpawn_W.Length - 1] = (GameObject)Instantiate(Resources.Load(path + shotName), position, rotation);
	}
}
