using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's panels, driving controls, targets, fuel gauge and sounds. Lives on "LevelManager"
/// beside TimeSystem and CameraControl.
/// </summary>
public class GameManager : MonoBehaviour
{
	// 2 is level failed, 3 level complete.
	public GameObject[] panels;
	public GameObject controls;
	public GameObject[] messages;
	// Shown one at a time, in order; the first is shown when the level starts.
	public GameObject[] targets;
	public Image fuel;
	public GameObject rewarded_video;
	// 3 skid, 4 hard skid, 5 horn.
	public AudioSource[] sounds;
	TimeSystem time_system;
	EVP.RigidbodyPause rigidbody_pause;
	int current_target;

	void Start ()
	{
		time_system = GetComponent<TimeSystem> ();
		rigidbody_pause = GameObject.FindGameObjectWithTag ("Player").GetComponent<EVP.RigidbodyPause> ();
	}

	public void ActivePanel (int index)
	{
		// The level is over, so the clock stops and its time shows on the panel.
		panels [index].SetActive (true);
		time_system.StopTime ();
		time_system.TimeDisplay ();
	}

	/// <summary>
	/// State 0 halts the bus, hides the controls and shows waiting message `message` (-1: none).
	/// State 1 gives both back and hides the messages.
	/// </summary>
	public void VehicleControlsHandling (int state, int message)
	{
		rigidbody_pause.pause = state == 0;
		controls.SetActive (state == 1);
		for (int i = 0; i < messages.Length; i++)
		{
			messages [i].SetActive (state == 0 && i == message);
		}
	}

	public void TargetsHandling ()
	{
		targets [current_target].SetActive (false);
		current_target++;
		targets [current_target].SetActive (true);
	}

	public void RefuelFill ()
	{
		fuel.fillAmount = 1;
		// The tank is full, so the bus halted for refuelling may drive on.
		VehicleControlsHandling (1, 0);
	}

	// The offer's button takes TimeSystem.ResetTime as its reward.
	public void RewardedVideo (bool show)
	{
		rewarded_video.SetActive (show);
	}

	public void PlaySound (int index)
	{
		sounds [index].Play ();
	}
}
