using UnityEngine;

/// <summary>
/// On the grenade-alert camera: marker is the grenade alert of the enemy the camera zooms to.
/// </summary>
public class EnemyZoom : MonoBehaviour {

	public GameObject marker;
}
