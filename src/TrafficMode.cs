/*
 * Turns on more traffic groups at higher levels: child 1 of "Traffic" above level 9, and child 2
 * as well above level 19.
 */
using UnityEngine;

public class TrafficMode : MonoBehaviour {

	GameObject traffic;
	void Start () {
		traffic = GameObject.Find ("Traffic");
		if (LevelSelection.current_level > 19) 
		{
			traffic.transform.GetChild (2).gameObject.SetActive (true);

		}
		if (LevelSelection.current_level > 9) 
		{
			traffic.transform.GetChild (1).gameObject.SetActive (true);
		}
	}
}
