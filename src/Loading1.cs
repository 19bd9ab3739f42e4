/*
 * Holds a single static flag shared across scripts, with no instance state.
 */
using UnityEngine;

public class Loading1 : MonoBehaviour
{
	public static bool isAds;
}
