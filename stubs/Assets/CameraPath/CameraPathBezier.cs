// Stands in for the camera-path component: it holds the path's target.
using UnityEngine;

public class CameraPathBezier : MonoBehaviour
{
	public Transform target;
}
