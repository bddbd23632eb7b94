/*
 * Scrolls the material's texture sideways; the offset grows with Time.time, so it does not depend
 * on frame rate.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class background : MonoBehaviour
{
	public float scrollSpeed;

	public background()
	{
		scrollSpeed = 0.02f;
	}

	public virtual void Update()
	{
		float offset = Time.time * scrollSpeed;
		renderer.material.mainTextureOffset = new Vector2(offset, 0);
	}

	public virtual void Main()
	{
	}
}
