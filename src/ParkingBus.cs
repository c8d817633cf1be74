/*
 * Once this object is tagged "Parking", any collider staying in its trigger while the player's
 * vehicle speed is strictly between -3 and 3 brings up panel 3 and removes this trigger, which
 * runs only once.
 */
using UnityEngine;
using EVP;


public class ParkingBus : MonoBehaviour
{
	VehicleController vc;
	GameManager manager;
	float angle;
	void Start()
	{
		vc = GameObject.FindGameObjectWithTag ("Player").GetComponent<VehicleController> ();
		manager = GameObject.Find ("LevelManager").GetComponent <GameManager>();
	}
	void OnTriggerStay (Collider other)
	{
		Vector3 toOther = other.transform.position - transform.position;

		angle = Vector3.Angle (Vector3.forward, toOther);
		Debug.Log (angle+"   "+ tag);
		if (tag == "Parking" )
		{
			if (vc.speed < 3 && vc.speed > -3) 
			{
				Debug.Log (angle+" 1  "+other.tag );
				manager.ActivePanel (3);
				Destroy (this.gameObject);
			}
		}

	}
}
