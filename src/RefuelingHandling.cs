/*
 * When a "Police Bus" stays in this trigger with the player's speed between -1 and 1, this calls
 * VehicleControlsHandling(0, 3). Two seconds later it refills fuel, moves on to the next target
 * through the GameManager and removes the trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RefuelingHandling : MonoBehaviour
{

	float angle;
	GameManager manager;
	EVP.VehicleController vehicle_controller;
	/// <summary>
	/// Latches after the first stop, so the coroutine starts only once, even though OnTriggerStay
	/// keeps firing.
	/// </summary>
	bool check;
	void Start ()
	{
		manager = GameObject.Find ("LevelManager").GetComponent<GameManager>();
		vehicle_controller = GameObject.FindGameObjectWithTag ("Player").GetComponent <EVP.VehicleController>();
	}
	void OnTriggerStay (Collider other)
	{
		Vector3 toOther = other.transform.position - transform.position;
		angle = Vector3.Angle (Vector3.forward, toOther);
		if (other.tag == "Police Bus") 
		{
			if (vehicle_controller.speed < 1 && vehicle_controller.speed > -1 && !check) 
			{
				Debug.Log ("Angel "+angle);
				manager.VehicleControlsHandling (0,3);
				check = true;
				StartCoroutine (wait ());
			}
		}
	}

	IEnumerator wait ()
	{
		yield return new WaitForSeconds (2);
		manager.RefuelFill ();
		manager.TargetsHandling ();
		Destroy (this.gameObject);
	}
}
