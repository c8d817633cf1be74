/*
 * Each test builds a fresh Level, which clears the scene and sets the static level, mode and
 * vehicle. It then plays the level forward with Engine.Frame, Level.Run or Stay. The tests assert
 * on the manager's panels, controls, messages, fuel gauge, sounds and clock text, or on where the
 * chosen vehicle stands. Triggers are fired by hand through Stay, the way the physics would fire
 * them.
 */
using System;
using UnityEngine;
using Xunit;

// The scripts share statics and one scene, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class LevelTests
{
	/// <summary>
	/// Index of the lowest-numbered sound with isPlaying set, or -1; Play only ever sets the flag,
	/// so a test that checks several sounds builds a new Level for each.
	/// </summary>
	static int Playing (Level level)
	{
		return Array.FindIndex (level.manager.sounds, s => s.isPlaying);
	}

	[Fact]
	public void ParkingTheStoppedBusCompletesTheLevelOnce ()
	{
		Level level = new Level (1, 0, 0);
		level.parking.SetActive (true);
		// A speed of -2 still counts as stopped here, while 3 and -3 in the test below do not.
		level.Stay (level.parking, -2);
		Assert.True (level.manager.panels [3].activeSelf);
		Assert.Null (GameObject.Find ("Parking"));
		level.manager.panels [3].SetActive (false);
		level.Stay (level.parking, 0);
		Assert.False (level.manager.panels [3].activeSelf);
	}

	[Fact]
	public void RefuellingFillsTheTankAndShowsTheNextTarget ()
	{
		Level level = new Level (1, 0, 0);
		level.Stay (level.refuel, 0);
		Assert.False (level.manager.controls.activeSelf);
		Assert.True (level.manager.messages [3].activeSelf);
		// Stay ran its frame at 0.5 s, so three more frames bring the clock to 2 s with the tank
		// still empty; the next half second fills it, which puts the refuelling wait above 1.5 s
		// and at most 2 s.
		Level.Run (1.5f);
		Assert.Equal (0, level.manager.fuel.fillAmount);
		Level.Run (0.5f);
		Assert.Equal (1, level.manager.fuel.fillAmount);
		Assert.True (level.parking.activeSelf);
		Assert.Null (GameObject.Find ("Refuel"));
		Assert.True (level.manager.controls.activeSelf);
	}

	[Fact]
	public void AMovingBusNeitherRefuelsNorParks ()
	{
		Level level = new Level (1, 0, 0);
		level.Stay (level.refuel, 1);
		level.Stay (level.refuel, -1);
		Level.Run (2);
		Assert.True (level.manager.controls.activeSelf);
		Assert.Equal (0, level.manager.fuel.fillAmount);
		level.parking.SetActive (true);
		level.Stay (level.parking, 3);
		level.Stay (level.parking, -3);
		Assert.False (level.manager.panels [3].activeSelf);
	}

	[Fact]
	public void TheClockCountsDownStopsAndResumes ()
	{
		Level level = new Level (1, 0, 0);
		Engine.Frame (1);
		Assert.Equal ("04:59", level.time_system.timer.text);
		level.manager.ActivePanel (3);
		Engine.Frame (1);
		Assert.Equal ("04:59", level.time_system.timer.text);
		Assert.Equal ("04:59", level.time_system.timer1.text);
		level.time_system.ResumeTime ();
		Engine.Frame (1);
		Assert.Equal ("04:58", level.time_system.timer.text);
	}

	[Fact]
	public void EachModeHasItsTimeAndItsBonus ()
	{
		// Per mode, the starting time and then the time ResetTime leaves, which replaces the count
		// rather than adding to it (05:00 becomes 01:30, not 06:30).
		string[] times = { "05:00 01:30", "04:00 01:00", "03:00 00:30" };
		for (int i = 0; i < 3; i++)
		{
			Level level = new Level (10 * i + 1, 10 * i, 0);
			Engine.Frame (0);
			string start = level.time_system.timer.text;
			level.time_system.ResetTime ();
			Engine.Frame (0);
			Assert.Equal (times [i], start + " " + level.time_system.timer.text);
		}
	}

	[Fact]
	public void TimeOutFailsTheTutorialAndOffersAVideoElsewhere ()
	{
		foreach (int current_level in new int[] { 0, 1 })
		{
			Level level = new Level (current_level, 0, 0);
			Engine.Frame (299);
			Assert.False (level.manager.panels [2].activeSelf || level.manager.rewarded_video.activeSelf);
			Engine.Frame (1);
			Assert.Equal (current_level == 0, level.manager.panels [2].activeSelf);
			Assert.Equal (current_level != 0, level.manager.rewarded_video.activeSelf);
		}
	}

	[Fact]
	public void TheControlsDriveTheBus ()
	{
		Level level = new Level (1, 0, 0);
		Engine.Frame (0);
		VehicleInput input = level.controls;
		input.Velocity (1);
		Assert.Equal (1, VehicleInput.velocity);
		input.GearMode ();
		Assert.Same (input.gear_images [1], input.gear_img_position.sprite);
		input.Velocity (1);
		Assert.Equal (-1, VehicleInput.velocity);
		input.TurnInput (-1);
		Assert.Equal (-1, VehicleInput.steer_input);
		input.Brake (1);
		Assert.Equal (1, VehicleInput.brake);
		Assert.Equal (-1, Playing (level));
		input.Horn ();
		Assert.Equal (5, Playing (level));
	}

	[Fact]
	public void BrakingSkidsBySpeed ()
	{
		// Paired by index: 25 and -25 give the hard skid; 24, 6 and -7 give the skid; -6 and 5
		// give nothing. Because 6 skids but -6 does not, reverse needs more speed to skid.
		int[] speeds = { 25, -25, 24, 6, -7, -6, 5 };
		int[] sounds = { 4, 4, 3, 3, 3, -1, -1 };
		for (int i = 0; i < speeds.Length; i++)
		{
			Level level = new Level (1, 0, 0);
			Engine.Frame (0);
			level.bus.GetComponent<EVP.VehicleController> ().speed = speeds [i];
			level.controls.Brake (0);
			Assert.Equal (-1, Playing (level));
			level.controls.Brake (1);
			Assert.Equal (sounds [i], Playing (level));
		}
	}

	[Fact]
	public void TheSelectedVehicleAppearsAtTheLevelsSpawnPoint ()
	{
		// No frame has run, so the vehicle is placed while the LevelManager is being activated;
		// level 13 uses spawn point 3, at x = 300.
		Level level = new Level (13, 10, 2);
		Assert.True (level.bus.activeSelf);
		Assert.False (GameObject.Find ("LevelManager").GetComponent<VehicleManager> ().vehicles [0].activeSelf);
		Assert.Equal (300, level.bus.transform.position.x);
		Assert.Same (level.bus, GameObject.Find ("MiniMap").GetComponent<bl_MiniMap> ().target);
	}

	[Fact]
	public void TheFacingFollowsTheLevelOfTheMode ()
	{
		// In mode 10, levels 12 and 18 face 270 degrees, 19 faces 180, and 13 and 2 face 0; the
		// spawn point is the level's last digit, so 19 uses point 9 at x = 900.
		int[] levels = { 12, 18, 19, 13, 2 };
		int[] facings = { 270, 270, 180, 0, 0 };
		for (int i = 0; i < levels.Length; i++)
		{
			Level level = new Level (levels [i], 10, 0);
			Assert.Equal (facings [i], level.bus.transform.localRotation.eulerAngles.y);
			Assert.Equal (100 * (levels [i] % 10), level.bus.transform.position.x);
		}
	}
}
