/*
 * Shows a map stage's stars from saved progress: the current stage hides starobj, and passed
 * stages show their saved clear count of five starobjN entries.
 */
using UnityEngine;

public class mapstar : MonoBehaviour
{
	
	public GameObject starobj;
	public GameObject []starobjN;
	
	int mapclear;
	string laststage;
	int laststageN;
	int stageClear;
	
	// Use this for initialization
	void Start ()
	{
		mapclear = PlayerPrefs.GetInt("mapload");
		
		// Text after the parent name's first three characters must be an integer.
		laststage = transform.parent.name.Substring(3);
		laststageN = int.Parse(laststage);
		
		stageClear = PlayerPrefs.GetInt("stageclear"+laststageN);
		
		if(mapclear == laststageN && mapclear < 48)
			starobj.SetActiveRecursively(false);
		else if(mapclear > laststageN || mapclear == 48)
		{
			for(int i = 0; i < 5; i++)
				starobjN[i].SetActiveRecursively(false);
			for(int i = 0; i < stageClear; i++)
				starobjN[i].SetActiveRecursively(true);
		}
	}
}
