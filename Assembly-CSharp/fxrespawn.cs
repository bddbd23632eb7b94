/*
 * Deactivates an effect object after a delay, two seconds when bomb is set and otherwise one, with
 * a new coroutine started every frame.
 */
using UnityEngine;
using System.Collections;

public class fxrespawn : MonoBehaviour {
	
	public bool bomb;
	void Update () {
	
			StartCoroutine("respawn");
	}

	
	IEnumerator respawn(){
			if(bomb)
			yield return new WaitForSeconds(2f);
			
			else
			yield return new WaitForSeconds(1f);
		
		this.gameObject.SetActiveRecursively(false);
		
	}
}
