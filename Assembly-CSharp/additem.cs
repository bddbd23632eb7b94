/*
 * Pushes a pickup left at a fixed speed and hides it once it passes x = −10 or touches the player.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class additem : MonoBehaviour
{
	public float speed;

	public additem()
	{
	}

	public virtual void Update()
	{
		// Velocity is set again every frame, so any other force on the rigidbody is overridden.
		rigidbody.velocity = transform.right * -speed;
		
		if (transform.position.x < -10)
		{
			gameObject.SetActiveRecursively(false);
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("Player"))
		{
			gameObject.SetActiveRecursively(false);
		}
	}

	public virtual void Main()
	{
	}
}
