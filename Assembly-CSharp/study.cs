/*
 * Nests an animal class and a dog class; dog inherits the age and speech defaults and adds name.
 */
using UnityEngine;

public class study : MonoBehaviour {

	public class animal{
		public int age = 100;
		public string speech = "pow";
		}

		public class dog : animal{
		public string name = "jake";

		}
}
