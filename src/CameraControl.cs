using UnityEngine;

public class CameraControl : MonoBehaviour
{
	// One view per vehicle, and the drop-off views 5 and 7.
	public GameObject[] views;

	public void CameraViewChange (int view)
	{
		for (int i = 0; i < views.Length; i++)
		{
			views [i].SetActive (i == view);
		}
	}
}
