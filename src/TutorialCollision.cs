using UnityEngine;

/// <summary>
/// Named trigger checkpoints that move TutorialHandling to the next step. On entry, "First" goes to
/// step 2, "Five" to step 4, and "Fourth", "Sixth", "Seven" and "Eight" to step 5. While the bus
/// stays inside at a speed between -1 and 1, "Second" goes to step 3 and "Third" and the later ones
/// to step 5. A "Parking" trigger opens panel 3. Each checkpoint destroys itself once it fires.
/// </summary>
public class TutorialCollision : MonoBehaviour
{
	TutorialHandling tutorial;
	EVP.VehicleController vc;
	GameManager manager;
	bool check;
	float angle;
	void OnEnable ()
	{
		tutorial = GameObject.Find ("Tutorial Triggers").GetComponent<TutorialHandling>();
		vc = GameObject.FindGameObjectWithTag ("Player").GetComponent <EVP.VehicleController>();
		manager = GameObject.Find ("LevelManager").GetComponent <GameManager>();
	}
	void Update ()
	{}

	void OnTriggerEnter (Collider other)
	{
		if (this.name == "First" && other.tag == "Police Bus") 
		{
			tutorial.TutorialSequence (2);
			Destroy (this.gameObject);
		}
		if (this.name == "Five" && other.tag == "Police Bus") 
		{
			tutorial.TutorialSequence (4);
			Destroy (this.gameObject);
		}
		if ((this.name == "Fourth" || this.name == "Sixth" || this.name == "Seven" ||  this.name == "Eight")  && other.tag == "Police Bus") 
		{
			tutorial.TutorialSequence (5);
			Destroy (this.gameObject);
		}

	}

	void OnTriggerStay (Collider other)
	{
		if (this.name == "Second" && other.tag == "Police Bus" && vc.speed < 1 && vc.speed > -1) 
		{
			// Destroy takes effect only after the current frame, so the parking check below still
			// runs in this call; check keeps it from firing as well.
			check = true;
			tutorial.TutorialSequence (3);
			Destroy (this.gameObject);
		}
		if (this.name == "Third" || this.name == "Fourth" || this.name == "Sixth" || this.name == "Seven"|| this.name == "Eight") 
		{
			if (other.tag == "Police Bus" && vc.speed < 1 && vc.speed > -1) {
				check = true;
				tutorial.TutorialSequence (5);
				Destroy (this.gameObject);
			}
		}
		Vector3 toOther = other.transform.position - transform.position;
		angle = Vector3.Angle (Vector3.forward, toOther);
		Debug.Log (angle+"   "+ tag);
		if (this.tag == "Parking") 
		{
			// The angle lies between world forward and the direction to the other collider. Only
			// 120 to 130 degrees counts, so at 125 degrees a stopped bus completes the level.
			if (vc.speed < 1 && vc.speed > -1 &&angle >120 && angle <130&& !check) 
			{
				Debug.Log (angle+" 1  "+other.tag );
				manager.ActivePanel (3);
				Destroy (this.gameObject);
			}
		}
	}
}
