/*
 * Opens police station gates when a "Police Bus" enters one of three door triggers, picked by this
 * object's name, on levels that use that station. Each level is checked as an offset above
 * MainMenu.mode, so one offset list serves every mode. A matching trigger destroys itself and
 * rotates its pair of children of the "Doors" object.
 */
using UnityEngine;

public class PoliceDoorHandling : MonoBehaviour
{
	GameObject doors;
	void Start () {
		
		doors = GameObject.Find ("Doors");

	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Police Bus") 
		{
			if (this.name == "Police Station 1 Door") 
			{
				// Station 1 opens at offsets 0, 1, 2, 3, 5, 6 and 8; for example, with mode 10,
				// level 13 is offset 3 and opens it.
				if (LevelSelection.current_level == MainMenu.mode ||  LevelSelection.current_level == 1+MainMenu.mode || LevelSelection.current_level == 2+MainMenu.mode ||  LevelSelection.current_level == 3+MainMenu.mode || LevelSelection.current_level == 5+MainMenu.mode  ||  LevelSelection.current_level == 6+MainMenu.mode || LevelSelection.current_level == 8+MainMenu.mode) 
				{
					Destroy (this.gameObject);
					// Children 0 and 1 of "Doors" belong to station 1 and get a zero local
					// rotation.
					doors.transform.GetChild (0).transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
					doors.transform.GetChild (1).transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
				}
			}
			if (this.name == "Police Station 2 Door") 
			{
				if (LevelSelection.current_level == 1+MainMenu.mode || LevelSelection.current_level == 2+MainMenu.mode || LevelSelection.current_level == 7+MainMenu.mode || LevelSelection.current_level == 8+MainMenu.mode) 
				{
					Destroy (this.gameObject);
					// Station 2 turns children 2 and 3 to -90 degrees of yaw, and station 3 turns
					// children 4 and 5 the same way.
					doors.transform.GetChild (2).transform.localRotation = Quaternion.Euler (new Vector3 (0, -90, 0));
					doors.transform.GetChild (3).transform.localRotation = Quaternion.Euler (new Vector3 (0, -90, 0));
				}
			}
			if (this.name == "Police Station 3 Door") 
			{
				if (LevelSelection.current_level == 6+MainMenu.mode || LevelSelection.current_level == 9+MainMenu.mode) 
				{
					Destroy (this.gameObject);
					doors.transform.GetChild (4).transform.localRotation = Quaternion.Euler (new Vector3 (0, -90, 0));
					doors.transform.GetChild (5).transform.localRotation = Quaternion.Euler (new Vector3 (0, -90, 0));


				}
			}
		}
	}

}
