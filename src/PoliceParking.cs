using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs pick-up and drop-off stops for the "Police Bus". At level offsets 5 and 9, entering the
/// first "Pick" trigger locks controls and walks passengers toward it. Each "Passenger" collider
/// that touches the trigger is destroyed and counted, and once the count reaches the stop's size
/// the passengers seated in the bus are shown and controls come back. A later "Pick" stop takes
/// effect when the bus stops inside it. A "Drop" stop switches the camera, shows this trigger's
/// children and finally restores the camera and opens panel 3.
/// </summary>
public class PoliceParking : MonoBehaviour {

	float angle;
	GameManager manager;
	EVP.VehicleController vehicle_controller;
	CameraControl camera_view;
	int count_passenger;
	/// <summary>
	/// Static, so every instance shares it; each OnEnable sets it back to 0. It counts the pick-up
	/// stops that have begun.
	/// </summary>
	static int count_stop;
	bool check;
	GameObject vehicle;
	bool is_transparent_mirror_bus ;
	/// <summary>
	/// size[0] is the first stop's passenger count and size[1] the second's: offset 5 gives 2 and
	/// 1, offset 9 gives 3 and 4, and other levels keep 0 and 0.
	/// </summary>
	int[] size = new int[2];
	void OnEnable ()
	{
		manager = GameObject.Find ("LevelManager").GetComponent<GameManager>();
		vehicle_controller = GameObject.FindGameObjectWithTag ("Player").GetComponent <EVP.VehicleController>();
		camera_view = GameObject.Find ("LevelManager").GetComponent <CameraControl>();
		// Vehicles 1 and 4 are left out of showing seated passengers and of hiding child 1 at the
		// drop.
		if (VehicleSelection.vehicle_select != 1 && VehicleSelection.vehicle_select != 4) 
		{
			is_transparent_mirror_bus = true;
		} 
		else 
		{
			is_transparent_mirror_bus = false;
		}
		count_stop = 0;
		if (LevelSelection.current_level == 5+MainMenu.mode ) 
		{
			size [0] = 2;
			size [1] = 1;
		} 
		else if (LevelSelection.current_level == 9+MainMenu.mode) 
		{
			size [0] = 3;
			size [1] = 4;
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Police Bus") {
			if (this.tag == "Pick") {
				if (LevelSelection.current_level == 5+MainMenu.mode ||  LevelSelection.current_level == 9+MainMenu.mode) {
					if (count_stop == 0) 
					{
						check = true;
						// The bus's seat holder is child 1 of the bus collider's grandparent; its
						// children become visible as passengers board.
						vehicle = other.transform.parent.transform.parent.transform.GetChild (1).gameObject;
						count_stop++;
						manager.VehicleControlsHandling (0, -1);
						PassengerHandling (0, size [0], 0);
					}
				}
			}
		}
		if (other.tag == "Passenger") 
		{
			Destroy (other.gameObject);
			// Kept per instance and never reset, so each trigger counts only the passengers
			// destroyed on it.
			count_passenger++;
		}
		// Checked after any collider enters. For example, at offset 5, the second passenger
		// entering the first stop makes 2 == size[0], so seats 0 and 1 show and the trigger goes
		// away.
		if (count_stop == 1 && count_passenger == size [0]) {
			PassengerHandling (0, size [0], 1);
			manager.VehicleControlsHandling (1, 0);
		}
		else if (count_stop == 2 && count_passenger == size [1]) {
			// The second stop fills the seats that come after the first stop's, so at offset 9
			// seats 3 to 6 show.
			PassengerHandling (size [0], size [0] + size [1], 1);
			manager.VehicleControlsHandling (1, 0);
			manager.TargetsHandling ();
		}
	}

	void OnTriggerStay (Collider other)
	{
		Vector3 toOther = other.transform.position - transform.position;

		angle = Vector3.Angle (Vector3.forward, toOther);

		if (other.tag == "Police Bus") 
		{
			if (this.tag == "Pick") 
			{
				// check makes a stop take effect only once, even though OnTriggerStay fires on
				// every physics step.
				if (vehicle_controller.speed < 1 && vehicle_controller.speed > -1 &&!check) {
					if (LevelSelection.current_level == 4+MainMenu.mode ||  LevelSelection.current_level == 8+MainMenu.mode) 
					{
						manager.ActivePanel (3);
					} 
					else 
					{
						// The walk starts only when this is the second stop; the shared count then
						// rises to 2, which the passenger check above needs.
						if (count_stop == 1) 
						{
							manager.VehicleControlsHandling (0, 1);
							StartCoroutine (waitForPassengerWalk ());
						}
						Debug.Log (angle);
						vehicle = other.transform.parent.transform.parent.transform.GetChild (1).gameObject;
						count_stop++;
					}
					Debug.Log (vehicle_controller.speed + "  1  " + angle);
					check = true;
				}
			}
			if (this.tag == "Drop") 
			{
				if (vehicle_controller.speed < 1 && vehicle_controller.speed > -1 && !check) {
					Debug.Log (vehicle_controller.speed + "  1  " + angle);
					check = true;
					manager.VehicleControlsHandling (0, 2);
					if (LevelSelection.current_level == 5+MainMenu.mode) {
						// Offset 5 uses camera view 5 and offset 9 uses view 7.
						camera_view.CameraViewChange (5);
					} else if (LevelSelection.current_level == 9+MainMenu.mode) {
						camera_view.CameraViewChange (7);
					}
					if (is_transparent_mirror_bus) 
					{
						other.transform.parent.transform.parent.GetChild(1).gameObject.SetActive (false);	
					}
					StartCoroutine (WaitForActivePassenger ());
				}
			}
		}
	}

	void PassengerHandling (int start, int end,int condition)
	{
		// Covers children from start up to end, not including end; condition 1 ends by destroying
		// this trigger.
		for (int i = start; i < end; i++) 
		{
			if (condition == 0) 
			{
				transform.GetChild (i).GetComponent <UnityEngine.AI.NavMeshAgent> ().speed = 2;
				transform.GetChild (i).GetComponent <Animation> ().Play ("Walk");	
			}
			else if (condition == 1) 
			{
				if (is_transparent_mirror_bus) 
				{
					vehicle.transform.GetChild (i).gameObject.SetActive (true);
				}
			}
			Debug.Log ("i "+i);
		}
		if (condition == 1) 
		{
			Destroy (this.gameObject);
		}
	}

	IEnumerator waitForPassengerWalk ()
	{
		yield return new WaitForSeconds (2);
		PassengerHandling (0, size[1], 0);
	}

	IEnumerator WaitForActivePassenger ()
	{
		yield return new WaitForSeconds (2);

		// Turns on every child except the last, so with 4 children it turns on 0 to 2.
		for (int i = 0; i < gameObject.transform.childCount-1; i++) 
		{
			gameObject.transform.GetChild (i).gameObject.SetActive (true);
		}
		StartCoroutine (wait ());
	}

	IEnumerator wait ()
	{
		Debug.Log (" 2 ");

		yield return new WaitForSeconds (5);
		Debug.Log (" 3 ");

		// Goes back to the camera view whose index is the selected vehicle's number.
		camera_view.CameraViewChange (VehicleSelection.vehicle_select);
		manager.ActivePanel (3);
		Destroy (this.gameObject);
	}
}
