/*
 * Drives the tutorial flow through level objects built in code. The step tutorial pauses the bus
 * and shows its steps in turn, toggles its gear boxes, and is hidden on other levels. Its triggers
 * move it on and parking ends it. The button-driven tutorial leads from button to button, dims and
 * clears its background, and swaps the gear sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
	/// <summary>
	/// Child 0 of the tutorial is the dim image and children 1 to 5 are steps created inactive. A
	/// frame then runs so the handler starts with this layout in place.
	/// </summary>
	static TutorialHandling Steps ()
	{
		TutorialHandling handling = Level.Make ("Tutorial Triggers").AddComponent<TutorialHandling> ();
		handling.tutorial = Level.Make ("Steps");
		Level.Make ("Dim", handling.tutorial).AddComponent<Image> ();
		for (int i = 1; i < 6; i++)
		{
			Level.Make ("Step " + i, handling.tutorial, "Untagged", false);
		}
		handling.gear_box = new GameObject[] { Level.Make ("Gear Box 0"), Level.Make ("Gear Box 1"), Level.Make ("Gear Box 2") };
		Engine.Frame (0);
		return handling;
	}

	static string Shown (TutorialHandling handling)
	{
		// Step indices are joined, so "13" means steps 1 and 3 are active and "" means none is.
		string shown = "";
		for (int i = 1; i < 6; i++)
		{
			if (handling.tutorial.transform.GetChild (i).gameObject.activeSelf)
			{
				shown += i;
			}
		}
		return shown;
	}

	[Fact]
	public void TheTutorialLevelWalksThroughItsSteps ()
	{
		Level level = new Level (0, 0, 0);
		TutorialHandling handling = Steps ();
		EVP.RigidbodyPause pause = level.bus.GetComponent<EVP.RigidbodyPause> ();
		Assert.Equal ("1", Shown (handling));
		Assert.True (pause.pause);
		// Showing step 3 hides step 1.
		handling.TutorialSequence (3);
		Assert.Equal ("3", Shown (handling));
		// Setting is expected to unpause the bus, show step 1 again beside step 3, and clear the
		// dim image's alpha to 0.
		handling.Setting ();
		Assert.False (pause.pause);
		Assert.Equal ("13", Shown (handling));
		Assert.Equal (0, handling.tutorial.transform.GetChild (0).GetComponent<Image> ().color.a);
		// Each GearBox call swaps which of boxes 1 and 2 is active, and the first call shows box
		// 2.
		handling.GearBox ();
		Assert.True (handling.gear_box [2].activeSelf && !handling.gear_box [1].activeSelf);
		handling.GearBox ();
		Assert.True (handling.gear_box [1].activeSelf && !handling.gear_box [2].activeSelf);
		// Built again after level 1 is made, the tutorial starts hidden.
		new Level (1, 0, 0);
		Assert.False (Steps ().tutorial.activeSelf);
	}

	[Fact]
	public void TheTutorialsTriggersMoveItOnAndParkingEndsIt ()
	{
		Level level = new Level (0, 0, 0);
		TutorialHandling handling = Steps ();
		Level.Make ("First").AddComponent<TutorialCollision> ();
		// The police bus entering the first trigger moves the tutorial to step 2, and the trigger
		// object is gone afterwards.
		GameObject.Find ("First").SendMessage ("OnTriggerEnter", level.police_bus);
		Assert.Equal ("2", Shown (handling));
		Assert.Null (GameObject.Find ("First"));
		GameObject parking = Level.Make ("Parking Spot", null, "Parking");
		parking.AddComponent<TutorialCollision> ();
		level.police_bus.transform.position = new Vector3 (10, 0, -7);
		// Staying in the parking spot with 5 does not yet open panel 3; staying with 0 does.
		level.Stay (parking, 5);
		Assert.False (level.manager.panels [3].activeSelf);
		level.Stay (parking, 0);
		Assert.True (level.manager.panels [3].activeSelf);
	}

	[Fact]
	public void TutorialButtonsLeadOnAndTheGearButtonToggles ()
	{
		Engine.Clear ();
		Tutorial tutorial = Level.Make ("Tutorial").AddComponent<Tutorial> ();
		tutorial.bg = Level.Make ("Bg").AddComponent<Image> ();
		tutorial.btns = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			// Only button 0 starts active, and each button gets a Highlight and a Hand child.
			tutorial.btns [i] = Level.Make ("Button " + i, null, "Untagged", i == 0);
			Level.Make ("Highlight", tutorial.btns [i]);
			Level.Make ("Hand", tutorial.btns [i]);
		}
		tutorial.ButtonEventsDown (tutorial.btns [0]);
		tutorial.ButtonEventsUp (tutorial.btns [0]);
		Assert.True (tutorial.btns [1].activeSelf);
		// After button 0 is released, the background alpha is 150 of 255.
		Assert.Equal (150 / 255f, tutorial.bg.color.a);
		tutorial.ButtonEventsDown (tutorial.btns [1]);
		Assert.Equal (0, tutorial.bg.color.a);
		// Pressing button 1 leaves it with one of its two children.
		Assert.Equal (1, tutorial.btns [1].transform.childCount);
		tutorial.gear_images = new Sprite[] { new Sprite (), new Sprite () };
		tutorial.gear_img_position = Level.Make ("Gear").AddComponent<Image> ();
		tutorial.gear_box = Level.Make ("Gear Box");
		// A frame runs after the gear fields are assigned and before GearMode is first called.
		Engine.Frame (0);
		// GearMode alternates between the two sprites, and the first call shows sprite 1 and hides
		// the gear box.
		tutorial.GearMode ();
		Assert.Same (tutorial.gear_images [1], tutorial.gear_img_position.sprite);
		Assert.False (tutorial.gear_box.activeSelf);
		tutorial.GearMode ();
		Assert.Same (tutorial.gear_images [0], tutorial.gear_img_position.sprite);
	}
}
