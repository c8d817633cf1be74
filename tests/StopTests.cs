/*
 * Tests the stop and traffic scripts: police-station doors, the prisoner exit and movement,
 * pick-up and drop-off stops, and traffic that waits or joins by level. Triggers are fired by hand
 * with SendMessage, after a zero-length frame has given new scripts their Start call. Tests that
 * need the bus build a Level; the others call Engine.Clear themselves, because the scene and
 * statics outlast each test.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class StopTests
{
	// Opens the station doors that the bus enters; returns the stations opened, e.g. "12".
	static string OpenStations (Level level, GameObject doors)
	{
		for (int i = 0; i < 6; i++)
		{
			// Every door starts at 45 degrees, so a door that keeps that angle was not turned by
			// any station.
			Level.Make ("Door " + i, doors).transform.localRotation = Quaternion.Euler (new Vector3 (0, 45, 0));
		}
		string opened = "";
		for (int station = 1; station <= 3; station++)
		{
			GameObject trigger = Level.Make ("Police Station " + station + " Door");
			trigger.AddComponent<PoliceDoorHandling> ();
			Engine.Frame (0);
			trigger.SendMessage ("OnTriggerEnter", level.police_bus);
			// Find skips inactive and removed objects, so a station counts as opened when its
			// trigger is gone after the bus enters.
			if (GameObject.Find (trigger.name) == null)
			{
				opened += station;
			}
		}
		return opened;
	}

	[Fact]
	public void TheBusOpensTheDoorsOfItsStations ()
	{
		Level level = new Level (11, 10, 0);
		GameObject doors = Level.Make ("Doors");
		Assert.Equal ("12", OpenStations (level, doors));
		float[] angles = { 0, 0, -90, -90, 45, 45 };
		for (int i = 0; i < 6; i++)
		{
			Assert.Equal (angles [i], doors.transform.GetChild (i).localRotation.eulerAngles.y);
		}
	}

	[Fact]
	public void EachStationOpensOnItsOwnLevelsOfTheMode ()
	{
		string[] opened = new string[10];
		for (int i = 0; i < 10; i++)
		{
			// Each Level clears the scene, so the Doors object made here is the only one; levels
			// 20 to 29 of mode 20 pair in order with the strings below.
			opened [i] = OpenStations (new Level (20 + i, 20, 0), Level.Make ("Doors"));
		}
		Assert.Equal (new string[] { "1", "12", "12", "1", "", "1", "13", "2", "12", "3" }, opened);
	}

	[Fact]
	public void ADroppedPrisonerLeavesTheScene ()
	{
		Engine.Clear ();
		GameObject exit = Level.Make ("Exit");
		exit.AddComponent<PassengerDestroy> ();
		exit.SendMessage ("OnTriggerEnter", Level.Make ("Prisoner", null, "PassengerDrop").AddComponent<Collider> ());
		exit.SendMessage ("OnTriggerEnter", Level.Make ("Walker", null, "Passenger").AddComponent<Collider> ());
		Assert.Null (GameObject.Find ("Prisoner"));
		Assert.NotNull (GameObject.Find ("Walker"));
	}

	[Fact]
	public void APrisonerFollowsItsTarget ()
	{
		Engine.Clear ();
		GameObject prisoner = Level.Make ("Prisoner");
		NavMeshAgent agent = prisoner.AddComponent<NavMeshAgent> ();
		PrisonsMovement movement = prisoner.AddComponent<PrisonsMovement> ();
		movement.target = Level.Make ("Bus");
		for (int z = 1; z < 3; z++)
		{
			movement.target.transform.position = new Vector3 (0, 0, z);
			Engine.Frame (0.5f);
			Assert.Equal (z, agent.destination.z);
		}
	}

	static GameObject Stop (string tag, int people)
	{
		// Pick stops and their walkers start active; drop stops start inactive until they are
		// shown as a target.
		GameObject stop = Level.Make (tag + " Stop", null, tag, tag == "Pick");
		stop.AddComponent<PoliceParking> ();
		for (int i = 0; i < people; i++)
		{
			GameObject person = Level.Make ("Person", stop, "Passenger", tag == "Pick");
			person.AddComponent<NavMeshAgent> ();
			person.AddComponent<Animation> ();
			person.AddComponent<Collider> ();
		}
		return stop;
	}

	// The walkers of a stop reach the bus; returns the seats shown then, e.g. "012".
	static string Board (Level level, GameObject stop)
	{
		Assert.False (level.manager.controls.activeSelf);
		// Walks the children from the last one, so a walker that leaves the stop's children on
		// boarding would not shift those still to visit.
		for (int i = stop.transform.childCount - 1; i >= 0; i--)
		{
			Transform walker = stop.transform.GetChild (i);
			Assert.Equal (2, walker.GetComponent<NavMeshAgent> ().speed);
			Assert.True (walker.GetComponent<Animation> ().isPlaying);
			stop.SendMessage ("OnTriggerEnter", walker.GetComponent<Collider> ());
		}
		Assert.True (level.manager.controls.activeSelf);
		string seats = "";
		for (int i = 0; i < 7; i++)
		{
			// Seats are the children of the bus's second child, all made inactive, so each shown
			// seat was turned on by boarding.
			if (level.bus.transform.GetChild (1).GetChild (i).gameObject.activeSelf)
			{
				seats += i;
			}
		}
		return seats;
	}

	// Both pick stops of a prisoner level; returns the seats shown after each, e.g. "01|012".
	static string PickUp (Level level, int first_walkers, int second_walkers)
	{
		GameObject first = Stop ("Pick", first_walkers);
		GameObject second = Stop ("Pick", second_walkers);
		// The manager's targets now run from the second pick stop to the drop stop, in place of
		// the level's refuel and parking.
		level.manager.targets = new GameObject[] { second, Stop ("Drop", 3) };
		Engine.Frame (0);
		first.SendMessage ("OnTriggerEnter", level.police_bus);
		string seats = Board (level, first) + "|";
		// The second stop is stayed in at speed 0 rather than entered, and its walkers are checked
		// only after two more seconds.
		level.Stay (second, 0);
		Assert.True (level.manager.messages [1].activeSelf);
		Level.Run (2);
		return seats + Board (level, second);
	}

	[Fact]
	public void PrisonersArePickedUpAndDroppedOff ()
	{
		Level level = new Level (5, 0, 0);
		Assert.Equal ("01|012", PickUp (level, 2, 1));
		GameObject drop = GameObject.Find ("Drop Stop");
		GameObject[] views = level.manager.GetComponent<CameraControl> ().views;
		level.Stay (drop, 0);
		Assert.True (views [5].activeSelf);
		Assert.False (level.bus.transform.GetChild (1).gameObject.activeSelf);
		Level.Run (2);
		// Drop walkers start inactive; two seconds after stopping, the second one is shown but not
		// the third, and the level completes only once the view returns to 0.
		Assert.True (drop.transform.GetChild (1).gameObject.activeSelf);
		Assert.False (drop.transform.GetChild (2).gameObject.activeSelf);
		Assert.False (level.manager.panels [3].activeSelf);
		Level.Run (5);
		Assert.True (views [0].activeSelf && !views [5].activeSelf);
		Assert.True (level.manager.panels [3].activeSelf);
	}

	[Fact]
	public void PickStopsFillTheSeatsOfMirrorBusesOrCompleteTheLevel ()
	{
		// Level 19 of mode 10 with vehicle 2 shows one seat per walker, up to all seven; vehicle 4
		// shows no seats, though its walkers still board.
		Assert.Equal ("012|0123456", PickUp (new Level (19, 10, 2), 3, 4));
		Assert.Equal ("|", PickUp (new Level (5, 0, 4), 2, 1));
		foreach (int current_level in new int[] { 4, 28 })
		{
			// Levels 4 and 28, with modes 0 and 20; stopping at a pick stop with no walkers
			// completes the level at once.
			Level level = new Level (current_level, current_level / 10 * 10, 0);
			level.Stay (Stop ("Pick", 0), 0);
			Assert.True (level.manager.panels [3].activeSelf);
		}
	}

	[Fact]
	public void TrafficWaitsWhileTheBusIsInItsWay ()
	{
		Level level = new Level (1, 0, 0);
		NavMeshAgent agent = Level.Make ("Car").AddComponent<NavMeshAgent> ();
		GameObject trigger = Level.Make ("Car Trigger", agent.gameObject);
		trigger.AddComponent<TrafficHandling> ();
		agent.speed = 5;
		for (int i = 0; i < 4; i++)
		{
			Level.Make ("Wheel", trigger);
		}
		Transform wheel = trigger.transform.GetChild (3);
		Engine.Frame (0.5f);
		trigger.SendMessage ("OnTriggerEnter", level.police_bus);
		Engine.Frame (0.5f);
		// The bus's entry stops the car; after it exits, the car runs at 10, not the 5 set above,
		// and the wheel's x angle grows from 10 to 20.
		Assert.Equal (0, agent.speed);
		Assert.Equal (10, wheel.localRotation.eulerAngles.x);
		trigger.SendMessage ("OnTriggerExit", level.police_bus);
		Engine.Frame (0.5f);
		Assert.Equal (10, agent.speed);
		Assert.Equal (20, wheel.localRotation.eulerAngles.x);
	}

	[Fact]
	public void TrafficGroupsJoinAboveLevelsNineAndNineteen ()
	{
		foreach (int current_level in new int[] { 9, 10, 20 })
		{
			Engine.Clear ();
			// No Level is built, so the static level is set directly; group 1 joins above level 9
			// and group 2 above level 19.
			LevelSelection.current_level = current_level;
			GameObject traffic = Level.Make ("Traffic");
			for (int i = 0; i < 3; i++)
			{
				Level.Make ("Group " + i, traffic, "Untagged", false);
			}
			traffic.AddComponent<TrafficMode> ();
			Engine.Frame (0);
			Assert.Equal (current_level > 9, traffic.transform.GetChild (1).gameObject.activeSelf);
			Assert.Equal (current_level > 19, traffic.transform.GetChild (2).gameObject.activeSelf);
		}
	}
}
