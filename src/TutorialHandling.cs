using UnityEngine;

/// <summary>
/// Shows step-by-step tutorial panels on level 0 only. TutorialSequence hides panels 1 to 5, dims
/// panel 0, shows the requested panel, pauses the vehicle and marks that step as seen. Setting then
/// unpauses the vehicle, clears the dim and shows every panel seen so far. GearBox switches between
/// gear boxes 1 and 2.
/// </summary>
public class TutorialHandling : MonoBehaviour
{
	public GameObject tutorial;
	public GameObject[] gear_box;
	int current_index;
	bool check;
	EVP.VehicleController vehicle_controller;
	Rigidbody r;
	bool is_back;
	/// <summary>
	/// One flag per step from 1 to 5; is_active[i - 1] tells whether step i has been shown.
	/// </summary>
	bool[] is_active = new bool[5];
	// Use this for initialization
	void Start ()
	{
		if (LevelSelection.current_level == 0) 
		{
			// Set only on level 0, so TutorialSequence and Setting work only once this has run.
			vehicle_controller = GameObject.FindGameObjectWithTag ("Player").GetComponent<EVP.VehicleController> ();
			tutorial.SetActive (true);
			TutorialSequence (1);
		} else 
		{
			tutorial.SetActive (false);
		}

	}

	public void TutorialSequence (int index)
	{
		for (int i = 1; i < 6; i++) 
		{
			tutorial.transform.GetChild (i).gameObject.SetActive (false);	
		}
		gear_box [0].SetActive (true);
		tutorial.transform.GetChild (0).GetComponent <UnityEngine.UI.Image>().color = new Color32 (0, 0, 0, 150);
		tutorial.transform.GetChild (index).gameObject.SetActive (true);
		current_index = index;
		vehicle_controller.gameObject.GetComponent <EVP.RigidbodyPause>().pause = true;
		check = true;
		// index must be from 1 to 5 so that is_active[index - 1] stays within the 5 slots.
		is_active [current_index - 1] = true;
	}

	public void Setting ()
	{
		if (check) 
		{
			check = false;
			vehicle_controller.gameObject.GetComponent <EVP.RigidbodyPause> ().pause = false;
			tutorial.transform.GetChild (0).GetComponent <UnityEngine.UI.Image> ().color = new Color32 (0, 0, 0, 0);
			for (int i = 1; i < 6; i++) {
				if (is_active [i - 1]) {
					tutorial.transform.GetChild (i).gameObject.SetActive (true);	
				}
			}

			// Once step 5 has been seen, gear box 0 stays hidden after each Setting.
			if (is_active [4]) {
				gear_box [0].SetActive (false);
			}
		}
	}

	public void GearBox ()
	{
		gear_box [1].SetActive (is_back);
		gear_box [2].SetActive (!is_back);
		// On the first call is_back is false, so box 1 is hidden and box 2 shown before the flag
		// flips.
		is_back = !is_back;
	}
}
