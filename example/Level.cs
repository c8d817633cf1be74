// One level's scene, built from the game's classes as a Unity scene holds them; the engine would load
// it from the level's scene file. The tests build their scenes on it too.
using UnityEngine;
using UnityEngine.UI;

public class Level
{
	public GameManager manager;
	public TimeSystem time_system;
	public VehicleInput controls;
	public GameObject bus;
	// Two levels below the bus root, as the stops expect.
	public Collider police_bus;
	public GameObject refuel;
	public GameObject parking;

	public static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.transform.SetParent (parent == null ? null : parent.transform);
		go.SetActive (active);
		return go;
	}

	static GameObject[] Many (string name, int count, GameObject parent = null, bool active = false)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			all [i] = Make (name + " " + i, parent, "Untagged", active);
		}
		return all;
	}

	public Level (int level, int mode, int vehicle)
	{
		Engine.Clear ();
		LevelSelection.current_level = level;
		MainMenu.mode = mode;
		VehicleSelection.vehicle_select = vehicle;

		// Every vehicle waits inactive; VehicleManager shows the selected one.
		GameObject[] vehicles = new GameObject[5];
		for (int v = 0; v < vehicles.Length; v++)
		{
			vehicles [v] = Make ("Vehicle " + v, null, "Player", false);
			vehicles [v].AddComponent<EVP.VehicleController> ();
			vehicles [v].AddComponent<EVP.RigidbodyPause> ();
			Make ("Collider", Make ("Body", vehicles [v]), "Police Bus").AddComponent<Collider> ();
			Many ("Seat", 7, Make ("Seats", vehicles [v]));
		}
		bus = vehicles [vehicle];
		police_bus = bus.transform.GetChild (0).GetChild (0).GetComponent<Collider> ();

		GameObject level_manager = Make ("LevelManager", null, "Untagged", false);
		manager = level_manager.AddComponent<GameManager> ();
		manager.panels = Many ("Panel", 4);
		manager.controls = Make ("Controls");
		manager.messages = Many ("Message", 4);
		refuel = Make ("Refuel");
		refuel.AddComponent<RefuelingHandling> ();
		parking = Make ("Parking", null, "Parking", false);
		parking.AddComponent<ParkingBus> ();
		manager.targets = new GameObject[] { refuel, parking };
		manager.fuel = Make ("Fuel").AddComponent<Image> ();
		manager.rewarded_video = Make ("Rewarded Video", null, "Untagged", false);
		manager.sounds = new AudioSource[6];
		for (int i = 0; i < manager.sounds.Length; i++)
		{
			manager.sounds [i] = Make ("Sound " + i, level_manager).AddComponent<AudioSource> ();
		}
		time_system = level_manager.AddComponent<TimeSystem> ();
		time_system.timer = Make ("Timer").AddComponent<Text> ();
		time_system.timer1 = Make ("Result Time", manager.panels [3]).AddComponent<Text> ();
		level_manager.AddComponent<CameraControl> ().views = Many ("Camera View", 8);
		VehicleManager vehicle_manager = level_manager.AddComponent<VehicleManager> ();
		vehicle_manager.vehicles = vehicles;
		vehicle_manager.positions = Many ("Spawn Point", 10);
		for (int i = 0; i < 10; i++)
		{
			vehicle_manager.positions [i].transform.position = new Vector3 (100 * i, 0, 10 * i);
		}
		vehicle_manager.map_target = Make ("MiniMap").AddComponent<bl_MiniMap> ();

		controls = manager.controls.AddComponent<VehicleInput> ();
		controls.gear_images = new Sprite[] { new Sprite (), new Sprite () };
		controls.gear_img_position = Make ("Gear", manager.controls).AddComponent<Image> ();
		level_manager.SetActive (true);
	}

	/// <summary>
	/// The physics' part: the bus runs at speed for a frame, then the trigger feels it staying inside.
	/// </summary>
	public void Stay (GameObject trigger, float speed)
	{
		bus.GetComponent<EVP.VehicleController> ().speed = speed;
		Engine.Frame (0.5f);
		trigger.SendMessage ("OnTriggerStay", police_bus);
	}

	// Runs the frames of so many seconds, half a second each.
	public static void Run (float seconds)
	{
		for (float t = 0; t < seconds; t += 0.5f)
		{
			Engine.Frame (0.5f);
		}
	}
}
