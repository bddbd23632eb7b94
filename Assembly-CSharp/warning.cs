/*
 * Switches the material's grey level by alternating two coroutines, each setting a brightness and
 * flipping the flag after 0.4 seconds.
 */
using UnityEngine;
using System.Collections;

public class warning : MonoBehaviour {

	bool fadeCheck;
	public float alpha = 1f;
	
	public float min = 0.5f;
	public float max = 1f;
	
	void Start () {
		fadeCheck = false;
		
	}
	// Update is called once per frame
	void Update () {
		
		if(!fadeCheck)
			StartCoroutine(fadein());

		else if( fadeCheck)
			StartCoroutine(fadeout());
	}
	
	public IEnumerator fadeout()
	{
		// Lerp clamps t to 0..1, so after the first second this yields max, 1 by default.
		alpha = Mathf.Lerp(min,max , Time.time);
		renderer.material.SetColor("_Color", new Color(alpha,alpha,alpha,1.0f));
		
		yield return new WaitForSeconds(0.4f);
		fadeCheck = false;
	}
	public IEnumerator fadein()
	{
		// After the first second this yields min, 0.5 by default.
		alpha = Mathf.Lerp(max,min , Time.time);

		renderer.material.SetColor("_Color", new Color(alpha,alpha,alpha,1.0f));
		
		yield return new WaitForSeconds(0.4f);
		fadeCheck = true;
	}
	
}
