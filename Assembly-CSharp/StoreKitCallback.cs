using System;
using UnityEngine;

[Serializable]
public class StoreKitCallback : MonoBehaviour
{
	// The store's in-app purchase panel (storecallback.inAppBanner).
	public GameObject inAppBanner;

	public virtual void InappPanelOpen()
	{
		inAppBanner.SetActiveRecursively(true);
	}
}
