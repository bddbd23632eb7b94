/*
 * Moves an object up and down at 20 units per second, turning around past y = −4 and y = 4. The
 * two flags are always set together, so they act as one direction flag.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class blackdragon : MonoBehaviour
{
	public bool _TopDownC;
	public bool _TopDownCC;

	public blackdragon()
	{
	}

	public virtual void Update()
	{

		// If the flags were ever set to different values, neither branch would match and the
		// object would stay still.
		if (_TopDownC == false && _TopDownCC == false)
		{
			transform.Translate(new Vector3(0, -20, 0) * Time.deltaTime);

			if (transform.position.y < -4)
			{
				_TopDownC = true;
				_TopDownCC = true;
			}
		}
		else if (_TopDownC == true && _TopDownCC == true)
		{
			transform.Translate(new Vector3(0, 20, 0) * Time.deltaTime);

			if (transform.position.y > 4)
			{
				_TopDownC = false;
				_TopDownCC = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
