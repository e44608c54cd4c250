/*
 * Waits 0.35 s after Start, then begins three iTween moves and one rotation on this object at the
 * same time, with durations from 8 to 18 seconds.
 */
using UnityEngine;

public class MoveCameraLastBullet : MonoBehaviour
{
	private void Start()
	{
		base.Invoke("moveUp", 0.35f);
	}

	private void moveUp()
	{
		iTween.MoveBy(base.gameObject, new Vector3(0f, 0f, -10f), 18f);
		iTween.MoveBy(base.gameObject, new Vector3(0f, 2.5f, 0f), 16f);
		iTween.MoveBy(base.gameObject, new Vector3(0f, 0f, -5f), 8f);
		iTween.RotateBy(base.gameObject, new Vector3(0.1f, 0f, 0f), 15f);
	}

	private void Update()
	{
	}
}
