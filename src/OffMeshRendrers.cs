/*
 * Hides every renderer on this object and its children once at start, while leaving the objects in
 * the scene.
 */
using UnityEngine;

public class OffMeshRendrers : MonoBehaviour
{
	private void Start()
	{
		if (base.GetComponent<Renderer>())
		{
			base.GetComponent<Renderer>().enabled = false;
		}
		Renderer[] renderers = base.gameObject.GetComponentsInChildren<Renderer>();
		if (renderers != null)
		{
			for (int i = 0; i < renderers.Length; i++)
			{
				renderers[i].enabled = false;
			}
		}
	}
}
