using UnityEngine;

public class study1 : study {

	// Use this for initialization
	void Start () {
		// dog is visible here because study1 inherits from study.
		dog jake = new dog();
		
		print (jake.name);

	
	}
	
	// Update is called once per frame
	void Update () {
	}
	}
