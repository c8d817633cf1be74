using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	// Set by the level menu, read by the level's scripts.
	public static int current_level;
}
