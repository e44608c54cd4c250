/*
 * Holds touch colliders, toggled by index from tutorial steps, plus a crosshair.
 */
using UnityEngine;

public class UFPSControllerReferenceTaker : MonoBehaviour
{
	public BoxCollider [] TouchList;
	public GameObject crossHair;

}
