/*
 * Fires one enemy bullet by taking a pooled bullet object, placing it at the gun muzzle and
 * returning it to the caller.
 */
using UnityEngine;
using Opsive.ThirdPersonController.Wrappers;

public class EnemyFiring : MonoBehaviour {

	public GameObject EnemyBullet;
	public Transform GunMuzzle;

	private bool FirePause;

	//Use this for initialization
	void Start () {

	}
	
	//Update is called once per frame
	void Update () {
	
	}

	private GameObject enemy_bullet;
	float wait_timmer;


	public GameObject PistolFire()
	{
        // The pool is keyed by the bullet prefab's name, and the bullet is taken at the muzzle and
        // then given the muzzle's rotation.
        enemy_bullet=ObjectPoolNew.instance.GetObjectForType(EnemyBullet.name, false,GunMuzzle.position );
		enemy_bullet.transform.rotation= GunMuzzle.rotation;
        return enemy_bullet;		
           
      }
}
