/*
 * Shows one randomly picked gameplay tip in a text mesh when the object starts. The tip list is
 * rebuilt in code here, so any array set in the inspector is replaced before the pick.
 */
using UnityEngine;

public class tipchange : MonoBehaviour
{
	public TextMesh tiptext;
	public string[] tipstring;
	void Start ()
	{
		// Twelve slots, one for each tip filled below.
		tipstring = new string[12];
		
		tipstring[0] = "Tip : Ice Monster is immune to cold attack.";
		tipstring[1] = "Tip : If you feel difficult to kill monsters, upgrade your weapons";
		tipstring[2] = "Tip : If your health is poor, upgrade the Dragon.";
		tipstring[3] = "Tip : Fire monsters is immune to fire attack.";
		tipstring[4] = "Tip : Poison monsters is immune to poison attack.";
		tipstring[5] = "Tip : Dark monster is immune to dark attack.";
		tipstring[6] = "Tip : If you want better abilities, buy new abilities from store.";
		tipstring[7] = "Tip : Please use the bomb when you're get in emergency.";
		tipstring[8] = "Tip : Draco disappears when player dies.";
		tipstring[9] = "Tip : Draco is available as offensive, immune and special type.";
		tipstring[10] = "Tip : Endless mode doesn't spend stone.";
		tipstring[11] = "Tip : You can find treasure from Endless mode.";
		// Integer Range excludes the max, so tipIndex is 0 to 11; keep it equal to the array size when
		// adding tips.
		int tipIndex = Random.Range(0,12);
		
		// Start runs once, so each object picks and shows a single tip for its whole life.
		tiptext.text = tipstring[tipIndex];
	}
}
