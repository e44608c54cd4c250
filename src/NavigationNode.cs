/*
 * Holds a node transform and an isLastNode flag as public fields for other components.
 */
using UnityEngine;

public class NavigationNode : MonoBehaviour
{
	public Transform node;

	public bool isLastNode;

	private void Start()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("ActivePlayer"))
		{
		}
	}
}
