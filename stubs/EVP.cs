// Stand-in for the vehicle physics asset (namespace EVP): the host sets speed as the physics would.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		public float speed;
	}

	public class RigidbodyPause : MonoBehaviour
	{
		public bool pause;
	}
}
