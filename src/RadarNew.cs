using UnityEngine;

/// <summary>
/// The player's radar. As the navigation of AreaController it points at currentCheckPoint.
/// </summary>
public class RadarNew : MonoBehaviour {

	[HideInInspector]
	public Transform currentCheckPoint;
}
