/*
 * A projectile moves forward each frame at WeaponSpeed and is deactivated after firedel seconds,
 * or when it hits a wall or an object tagged as an enemy. On Start it records its attribute as a
 * number in gameManger.dWeaponAttribute. On an enemy hit it stores its position in
 * gameManger.WeaponPosition. The DragonBomb type also plays a sound and places the first inactive
 * bomb collider from the player's pool at that spot.
 */
using UnityEngine;
using System.Collections;

public enum dweapon{ Draco, DragonBomb}
public enum dweaponattri{ none, posion, frost, fire, dark}

[System.Serializable]
public class draco_01_01_W : MonoBehaviour
{
    public dweapon WeaponType;
    public dweaponattri WeaponAttri;
    public float firedel;
    public float WeaponSpeed;
    private gameManger functionCall;

    public virtual void Start()
    {
        functionCall = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));

        // Codes are none 0, posion 1, frost 2, fire 3, dark 4. The field lives on the shared
        // gameManger, so the projectile that started last decides its value.
        if (WeaponAttri == dweaponattri.posion) functionCall.dWeaponAttribute = 1;
        if (WeaponAttri == dweaponattri.frost) functionCall.dWeaponAttribute = 2;
        if (WeaponAttri == dweaponattri.fire) functionCall.dWeaponAttribute = 3;
        if (WeaponAttri == dweaponattri.dark) functionCall.dWeaponAttribute = 4;
        if (WeaponAttri == dweaponattri.none) functionCall.dWeaponAttribute = 0;
    }

    public virtual void Update()
    {
        StartCoroutine("respawn");
        // TransformDirection turns local forward into world space, so the velocity follows the
        // projectile's current rotation.
        rigidbody.velocity = transform.TransformDirection(((Vector3.forward) * (WeaponSpeed)));
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if ((WeaponType == dweapon.Draco))
        {
            if ((col.CompareTag("enemy_01_01")) || (col.CompareTag("adddead")))
            {
                // The cast to Vector2 drops the z component of the hit position.
                functionCall.WeaponPosition = (Vector2)transform.position;
                transform.gameObject.SetActiveRecursively(false);
            }
            else if ((col.CompareTag("wall"))) transform.gameObject.SetActiveRecursively(false);
        }
        if ((WeaponType == dweapon.DragonBomb))
        {
            if ((col.CompareTag("enemy_01_01")) || (col.CompareTag("adddead")))
            {
                functionCall.WeaponPosition = (Vector2)transform.position;
                BombSound();
                ColliderSpawn();
                transform.gameObject.SetActiveRecursively(false);
            }
            else if ((col.CompareTag("wall"))) transform.gameObject.SetActiveRecursively(false);
        }
    }

    public virtual IEnumerator respawn()
    {
        yield return new WaitForSeconds(firedel);
        transform.gameObject.SetActiveRecursively(false);
    }

    public virtual void ColliderSpawn()
    {
        player playerScript = (player)GameObject.Find("Player").GetComponent(typeof(player));

        {
            var i = default(int);
            while (i < playerScript.bombSpawn.Length)
            {
                // Reuses the first inactive collider in pool order; if every one is active,
                // nothing is placed.
                if (!(playerScript.bombSpawnCollider[i].active))
                {
                    playerScript.bombSpawnCollider[i].transform.position = transform.position;
                    playerScript.bombSpawnCollider[i].SetActiveRecursively(true);
                    break;
                }
                {
                    ++i;
                }
            }
        }
    }

    public virtual void BombSound()
    {
        ((sound_shoot)functionCall.monsterSound[4].GetComponent(typeof(sound_shoot))).Pangsound_m();
    }
}
