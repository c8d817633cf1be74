using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Steps through a button tutorial. Pressing a button that still has a child clears the dim
/// background and destroys that child. Releasing a button that has a child destroys it, moves the
/// sequence on and shows the next button with the dim background. GearMode switches gear_mode
/// between 1 and -1, hides the gear box and swaps the gear sprite.
/// </summary>
public class Tutorial : MonoBehaviour {

	public Image bg;
	public GameObject[] btns;
	public GameObject tutorial_events;
	public Sprite[] gear_images;
	public Image gear_img_position;
	public GameObject gear_box;
	int gear_mode;
	int sequence;
	void Start () {
		gear_mode = 1;
	}

	void EnableButton ()
	{
		btns [sequence].SetActive (true);
		bg.color = new Color32 (0, 0, 0, 150);
	}

	public void ButtonEventsDown (GameObject current_btn)
	{
		if (current_btn.transform.childCount > 0) 
		{
			bg.color = new Color32(0, 0, 0, 0);
			Destroy (current_btn.transform.GetChild (0).gameObject);
		}
	}

	public void ButtonEventsUp (GameObject current_btn)
	{
		if (current_btn.transform.childCount > 0) 
		{
			Destroy (current_btn.transform.GetChild (0).gameObject);
			sequence++;
			// Only indices 1 to 5 of btns are shown here; index 0 is not enabled by this code.
			if (sequence < 6) 
			{
				EnableButton ();
			}
		}
	}
	public void GearMode ()
	{
		// gear_mode starts at 1, so the first call gives -1 and sprite 1.
		gear_mode = -gear_mode;
		gear_box.SetActive (false);
		if (gear_mode == 1) 
		{
			gear_img_position.sprite = gear_images [0];
		}
		else 
		{
			gear_img_position.sprite = gear_images [1];
		}
		Debug.Log ("Gear Mode "+gear_mode);
	}
}
