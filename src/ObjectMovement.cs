/*
 * Moves its object along local x at 2 units per second and destroys it after 5 seconds.
 */
using System;
using UnityEngine;

public class ObjectMovement : MonoBehaviour
{
	private float speed = 2f;

	private void Start()
	{
		UnityEngine.Object.Destroy(base.gameObject, 5f);
	}

	private void FixedUpdate()
	{
		base.transform.Translate(new Vector3(this.speed * Time.deltaTime, 0f, 0f));
	}
}
