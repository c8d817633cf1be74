using UnityEngine;

public class MainMenu : MonoBehaviour
{
	// 0, 10 or 20: the offset of the chosen mode's ten levels.
	public static int mode;
}
