/*
 * Makes a traffic car wait while a "Police Bus" is inside its trigger. It sets the parent
 * NavMeshAgent's speed to 0 and stops the wheel spin, and when the bus leaves it sets the speed to
 * 10 and spins the wheels again.
 */
using UnityEngine;
using UnityEngine.AI;
public class TrafficHandling : MonoBehaviour {

	NavMeshAgent agent;
	bool is_vehicle_stop;
	GameObject[] tyres = new GameObject[4];
	void Start () {
	
		agent = transform.GetComponentInParent <NavMeshAgent> ();
		for (int i = 0; i < 4; i++) 
		{
			// The first four children are taken as the tyres, so at least four children are
			// needed.
			tyres[i] = transform.GetChild (i).gameObject;
		}
	}

	void OnTriggerEnter (Collider other)
	{
		Debug.Log (other.tag + " Traffic ");
		if (other.tag == "Police Bus") 
		{
			is_vehicle_stop = true;
			agent.speed = 0;
		}
	}

	// Update is called once per frame
	void Update () {
		if (!is_vehicle_stop) 
		{
			for (int i = 0; i < 4; i++) 
			{
				// Turns each tyre 10 degrees per frame, so the spin rate follows the frame rate.
				tyres [i].transform.Rotate (Vector3.right * 10);
			}	
		}
	}
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Police Bus") 
		{
			is_vehicle_stop = false;
			agent.speed = 10;
		}
	}
}
