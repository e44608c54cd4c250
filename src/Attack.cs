using UnityEngine;

/// <summary>
/// The enemy stops, faces the player and plays its attack. The shots come from
/// EnemyController.Attack.
/// </summary>
public class Attack : EnemyState {

	public override void execute(GameObject enemy)
	{
		EnemyController enemyC = enemy.GetComponent<EnemyController>();
		enemyC.Agent.enabled = true;
		enemyC.Agent.ResetPath();
		enemy.transform.LookAt(enemyC.modeController.getActivePlayer().transform);
		enemyC.animate(EnemyEnums.States.ATTACK);
	}
}
