/*
 * Sweeps an object left and right at 20 units per second between x = 8 and x = −8, but only while
 * the static gameManger.Blizzard is true. Otherwise it holds its place and remembers its
 * direction. The two flags always change together.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class blizzard : MonoBehaviour
{
	public bool _TopDownC;
	public bool _TopDownCC;

	public blizzard()
	{
	}

	public virtual void Update()
	{

		if (gameManger.Blizzard == true)
		{
			if (_TopDownC == false && _TopDownCC == false)
			{
				transform.Translate(new Vector3(20, 0, 0) * Time.deltaTime);

				if (transform.position.x > 8)
				{
					_TopDownC = true;
					_TopDownCC = true;
				}
			}
			else if (_TopDownC == true && _TopDownCC == true)
			{
				transform.Translate(new Vector3(-20, 0, 0) * Time.deltaTime);

				if (transform.position.x < -8)
				{
					_TopDownC = false;
					_TopDownCC = false;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
