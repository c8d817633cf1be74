// Stand-in for the minimap asset: it keeps the object that the minimap follows.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject target;

	public void SetTarget (GameObject new_target)
	{
		target = new_target;
	}
}
