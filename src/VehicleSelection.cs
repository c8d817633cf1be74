using UnityEngine;

public class VehicleSelection : MonoBehaviour
{
	// Set by the vehicle menu, read by the level's scripts.
	public static int vehicle_select;
}
