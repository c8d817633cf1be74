/*
 * Sends a purchase of inAppItemName to the PurchaseHandler on the "IAP" object when the button is
 * clicked. Every frame it also hides the button once the item is owned, read from PlayerPrefs and
 * PluginsInitialization.isRemoveAds.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[AddComponentMenu("UHMobileNative/InApp/InApp Simplifier")]
[RequireComponent (typeof(Button))]
public class UHIAPSimplifier : MonoBehaviour 
{
	public string inAppItemName = "RemoveAds";

	void Start()
	{		
		GetComponent<Button>().onClick.AddListener(() =>
			{        
				Debug.Log(" UHD Trying to purchase " + inAppItemName);
				GameObject.Find("IAP").GetComponent<PurchaseHandler>().Purchase(inAppItemName);
			});
	}
	void Update () 
	{
		if (!enabled) {
			return;
		}

		// A stored "RemoveAds" of 1 sets the shared flag, and the checks below use that flag.
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			PluginsInitialization.isRemoveAds = true;
		}
		if (inAppItemName == "RemoveAds" && PluginsInitialization.isRemoveAds) {
			gameObject.SetActive (false);
		}
		if (inAppItemName == "UnlockVehicles" && PlayerPrefs.GetInt ("UnlockVehicles") == 1) {
			gameObject.SetActive (false);
		}
		// "UnlockAll" hides only when vehicles are unlocked and ads are removed.
		if (inAppItemName == "UnlockAll" && PlayerPrefs.GetInt ("UnlockVehicles") == 1 && PluginsInitialization.isRemoveAds) {
			gameObject.SetActive (false);
		}
	}

}
