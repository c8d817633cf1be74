/*
 * A single static flag, isRemoveAds, on an otherwise empty MonoBehaviour.
 */
using UnityEngine;

public class PluginsInitialization : MonoBehaviour
{
	public static bool isRemoveAds;
}
