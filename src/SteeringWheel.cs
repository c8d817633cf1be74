using UnityEngine;

// VehicleInput only holds a reference to it.
public class SteeringWheel : MonoBehaviour
{
}
