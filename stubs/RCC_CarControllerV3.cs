// A plain stand-in of the car-physics asset's controller: no physics, only whether the player may drive.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl;
}
