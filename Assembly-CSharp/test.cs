/*
 * Prints how many fingers are touching the screen, each frame while any touch is down.
 */
using UnityEngine;

public class test : MonoBehaviour {

 void Update(){
	if(Input.touchCount > 0)
		print(Input.touchCount);
}

}
