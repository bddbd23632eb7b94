/*
 * On Start, one player field chosen by ImmuneType is multiplied by ImmunePercent. While
 * gameManger.playerCheck is false, Update asks gameManger to spawn an effect at this object's
 * position and then deactivates the object. Tagged trigger walls move the objects named
 * "dracomove" and "dracomove_front" to follow the "PlayerMove" object. Entering a wall snaps to
 * the player's x or y, and leaving it adds an offset.
 */
using UnityEngine;

public enum Immune{ fireImmune, frostImmune, infecImmune, darkImmune}

[System.Serializable]
public class draco : MonoBehaviour
{
    public Immune ImmuneType;
    /// <summary>
    /// Used as a multiplier rather than an added amount, so 0.5 halves the chosen field and 1
    /// leaves it unchanged.
    /// </summary>
    public float ImmunePercent;
    private Vector3 dracoPosition;

    public virtual void Start()
    {
        player playerScript = (player)GameObject.Find("Player").GetComponent(typeof(player));
        // Each Start multiplies the field again, so two draco objects with 0.5 leave enemyFire at
        // 0.25 of its value.
        immune(ImmunePercent);
    }

    public virtual void immune(float percent)
    {
        player playerScript = (player)GameObject.Find("Player").GetComponent(typeof(player));
        if (ImmuneType == Immune.fireImmune) { playerScript.enemyFire = playerScript.enemyFire * percent; }
        if (ImmuneType == Immune.frostImmune) { playerScript.enemyfrost = playerScript.enemyfrost * percent; }
        if (ImmuneType == Immune.infecImmune) { playerScript.enemyinfecTime = playerScript.enemyinfecTime * percent; }
        if (ImmuneType == Immune.darkImmune) { playerScript.enemyDarkTime = playerScript.enemyDarkTime * percent; }
    }

    public virtual void Update()
    {
        gameManger functionCallScript = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));

        dracoPosition = transform.position;
        // playerCheck is read as a static field of gameManger. Once this object is deactivated,
        // Update stops, so the message below is sent once per deactivation.
        if (!(gameManger.playerCheck))
        {
            // SendMessage calls FxdeadSpawn by name on the gameManger object and passes the
            // position as its argument.
            functionCallScript.SendMessage("FxdeadSpawn", dracoPosition);
            transform.gameObject.SetActiveRecursively(false);
        }
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        gameManger functionCallScript = (gameManger)GameObject.Find("gameManger").GetComponent(typeof(gameManger));

        GameObject dracoWallLeft = GameObject.Find("dracomove");
        GameObject dracoWallRight = GameObject.Find("dracomove_front");
        GameObject playerMove = GameObject.Find("PlayerMove");

        if (col.CompareTag("dracowallleft"))
        {
            float playerXPosition = playerMove.transform.position.x;
            Vector3 dracoPosition = dracoWallLeft.transform.position;
            dracoPosition.x = playerXPosition;
            dracoWallLeft.transform.position = dracoPosition;
        }
        // The "dracowallup" case moves the y of the "dracomove" object; there is no separate
        // up-wall object.
        if (col.CompareTag("dracowallup"))
        {
            float playerYPosition = playerMove.transform.position.y;
            Vector3 dracoPosition = dracoWallLeft.transform.position;
            dracoPosition.y = playerYPosition;
            dracoWallLeft.transform.position = dracoPosition;
        }
        if (col.CompareTag("dracowallright"))
        {
            float playerXPosition = playerMove.transform.position.x;
            Vector3 dracoPosition = dracoWallRight.transform.position;
            dracoPosition.x = playerXPosition;
            dracoWallRight.transform.position = dracoPosition;
        }
    }

    public virtual void OnTriggerExit(Collider col)
    {

        GameObject dracoWallLeft = GameObject.Find("dracomove");
        GameObject dracoPlayer = GameObject.Find("PlayerMove");
        GameObject dracoWallRight = GameObject.Find("dracomove_front");

        if (col.CompareTag("dracowallleft"))
        {
            // On exit the walls sit off the player: left wall 1.5 units back on x, right wall 2
            // units ahead, up wall 2 units above. With the player at x=10, the left wall goes to
            // 8.5 and the right wall to 12.
            float playerXPosition = dracoPlayer.transform.position.x - 1.5f;
            Vector3 dracoPosition = dracoWallLeft.transform.position;
            dracoPosition.x = playerXPosition;
            dracoWallLeft.transform.position = dracoPosition;
        }

        if (col.CompareTag("dracowallup"))
        {
            float playerYPosition = dracoPlayer.transform.position.y + 2f;
            Vector3 dracoPosition = dracoWallLeft.transform.position;
            dracoPosition.y = playerYPosition;
            dracoWallLeft.transform.position = dracoPosition;
        }

        if (col.CompareTag("dracowallright"))
        {
            float playerXPosition = dracoPlayer.transform.position.x + 2f;
            Vector3 dracoPosition = dracoWallRight.transform.position;
            dracoPosition.x = playerXPosition;
            dracoWallRight.transform.position = dracoPosition;
        }
    }
}
