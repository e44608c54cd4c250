using UnityEngine;

public class BulletShell : MonoBehaviour {

	public float speed;
	public GameObject bulletShell;

	// Use this for initialization
	void Start () 
	{
		// Overwrites any Inspector value, so every shell is pushed with 130.
		speed = 130f;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Bullet()
	{
		Transform clone;
		// The clone gets a fixed 90 degree yaw, and its prefab needs a Rigidbody for the AddForce
		// call.
		clone=Instantiate (bulletShell.transform, transform.position, Quaternion.Euler(0,90,0)) as Transform;
		clone.gameObject.GetComponent<Rigidbody> ().AddForce (transform.forward * speed);
	}
}
