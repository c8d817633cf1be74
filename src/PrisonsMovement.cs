using UnityEngine;
using UnityEngine.AI;

public class PrisonsMovement : MonoBehaviour {
	NavMeshAgent agent;
	public GameObject target;
	void Start () {
		
		agent = this.GetComponent<NavMeshAgent>();
	}

	// Update is called once per frame
	void Update () {

		// The destination is refreshed every frame so the agent keeps following a moving target.
		agent.SetDestination(target.transform.position);
	}
}
