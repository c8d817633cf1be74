using UnityEngine;

public class PassengerDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Removes any PassengerDrop object this collider touches; other tags are ignored.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "PassengerDrop") 
		{
			Destroy (other.gameObject);
		}
	}
}
