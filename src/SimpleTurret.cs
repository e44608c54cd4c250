using UnityEngine;
using System.Collections;
using Opsive.ThirdPersonController;

/// <summary>
/// The enemy's weapon. A shot is a bullet from EnemyFiring's pool, a grenade a copy of the grenade
/// prefab thrown from grenadeThrowPos. Each flies to the player's hit box and there takes the enemy's
/// damage off the player's Health.
/// </summary>
public class SimpleTurret : MonoBehaviour {

	public GameObject grenade;
	public float bulletSpeed = 60f;
	public float grenadeSpeed = 15f;

	public void DoFire()
	{
		StartCoroutine(Launch(GetComponent<EnemyFiring>().PistolFire(), bulletSpeed, true));
	}

	public void ThrowGrenade()
	{
		GameObject thrown = (GameObject)Instantiate(grenade, GetComponent<EnemyController>().grenadeThrowPos.position, Quaternion.identity);
		StartCoroutine(Launch(thrown, grenadeSpeed, false));
	}

	IEnumerator Launch(GameObject shot, float speed, bool isPooled)
	{
		EnemyController enemyController = GetComponent<EnemyController>();
		Transform target = enemyController.modeController.playerHitBox;
		shot.transform.LookAt(target);
		float distance = Vector3.Distance(shot.transform.position, target.position);
		while (distance > speed * Time.deltaTime)
		{
			shot.transform.position = shot.transform.position + (target.position - shot.transform.position) * (speed * Time.deltaTime / distance);
			yield return null;
			distance = Vector3.Distance(shot.transform.position, target.position);
		}
		if (isPooled)
		{
			ObjectPoolNew.instance.PoolObject(shot);
		}
		else
		{
			Destroy(shot);
		}
		target.GetComponentInParent<Health>().Damage(enemyController.damage, gameObject, false);
	}
}
