using UnityEngine;

/// <summary>
/// On the object "IAP". A paid item is stored as owned in PlayerPrefs, where UHIAPSimplifier reads it.
/// </summary>
public class PurchaseHandler : MonoBehaviour
{
	public void Purchase (string item)
	{
		if (!Billing.Buy (item))
		{
			Debug.Log ("Purchase not paid: " + item);
			return;
		}
		PlayerPrefs.SetInt (item, 1);
		// UnlockAll owns both of the others.
		if (item == "UnlockAll")
		{
			PlayerPrefs.SetInt ("RemoveAds", 1);
			PlayerPrefs.SetInt ("UnlockVehicles", 1);
		}
	}
}
