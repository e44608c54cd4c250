using UnityEngine;

/// <summary>
/// One wave of a MiniMission's enemies. They wait inactive until the wave is activated, and then
/// count towards the mission's kills. When the last of them dies the wave unregisters, and the
/// MiniMission starts its next wave or ends the stage.
/// </summary>
public class EnemyWave : MonoBehaviour {

	public EnemyController[] enemies;
	/// <summary>
	/// Enemies lying on the ground, brought in by ActivateOnGroundZombies.
	/// </summary>
	public EnemyController[] onGroundZombies;
	/// <summary>
	/// The door DoorManager opens for this wave, or -1 for none.
	/// </summary>
	public int doorID = -1;
	public float timeToOpenDoor;
	private MiniMission miniMission;
	private int enemiesAlive;

	void Start () {
		// MiniMission makes its wave list in Awake, so the wave registers here.
		miniMission = GetComponentInParent<MiniMission>();
		miniMission.registerWave(this);
	}

	public void ActivateWave() {
		bringIn(enemies);
	}

	public void ActivateOnGroundZombies() {
		bringIn(onGroundZombies);
	}

	void bringIn(EnemyController[] list) {
		for (int i = 0; i < list.Length; i++) {
			list[i].enemyWave = this;
			list[i].gameObject.SetActive(true);
			// Sets the enemy's damage and its starting state, and marks it active.
			list[i].gameObject.SendMessage("initialize");
			list[i].gameObject.SendMessage("activeEnemy");
		}
		enemiesAlive += list.Length;
		MissionManager.currentMission.TotalEnemiesToKill += list.Length;
		MissionManager.displayEnemyKill();
	}

	/// <summary>
	/// Called by the enemy's health when it dies.
	/// </summary>
	public void enemyKilled() {
		enemiesAlive--;
		if (enemiesAlive == 0) {
			miniMission.unregisterWave(this);
		}
	}
}
