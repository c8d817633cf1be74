/*
 * Checks that clicking an in-app item's button hides it once billing answers paid, and that an
 * unpaid click on the bundle item leaves the button shown and sets neither stored ownership flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests
{
	// Clicks the in-app button of the item; returns whether it is still shown a frame later.
	static bool ClickShows (string item, bool paid)
	{
		// Each call starts from a cleared scene with both ownership flags and the ad-removal
		// switch reset, so an earlier call cannot make an item look owned.
		Engine.Clear ();
		PlayerPrefs.SetInt ("RemoveAds", 0);
		PlayerPrefs.SetInt ("UnlockVehicles", 0);
		PluginsInitialization.isRemoveAds = false;
		Billing.AnswerPaid (paid);
		Level.Make ("IAP").AddComponent<PurchaseHandler> ();
		GameObject button = Level.Make ("In-App Button");
		button.AddComponent<UHIAPSimplifier> ().inAppItemName = item;
		Engine.Frame (0);
		button.GetComponent<Button> ().onClick.Invoke ();
		Engine.Frame (0);
		// The billing answer goes back to unpaid so it does not carry into later calls.
		Billing.AnswerPaid (false);
		return button.activeSelf;
	}

	[Fact]
	public void APaidItemHidesItsButton ()
	{
		Assert.False (ClickShows ("RemoveAds", true));
		Assert.False (ClickShows ("UnlockVehicles", true));
		Assert.False (ClickShows ("UnlockAll", true));
	}

	[Fact]
	public void AnUnpaidItemIsNotOwned ()
	{
		Assert.True (ClickShows ("UnlockAll", false));
		Assert.Equal (0, PlayerPrefs.GetInt ("UnlockVehicles") + PlayerPrefs.GetInt ("RemoveAds"));
	}
}
