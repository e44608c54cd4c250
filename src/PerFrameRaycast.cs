/*
 * Casts a ray forward from this object every frame and keeps the result for GetHitInfo.
 */
using UnityEngine;

public class PerFrameRaycast : MonoBehaviour
{
	private RaycastHit hitInfo;

	private Transform tr;

	private void Awake()
	{
		this.tr = base.transform;
	}

	private void Update()
	{
		// A miss leaves this cleared default hit, whose collider is null.
		this.hitInfo = default(RaycastHit);
		Physics.Raycast(this.tr.position, this.tr.forward, out this.hitInfo);
	}

	public RaycastHit GetHitInfo()
	{
		return this.hitInfo;
	}
}
