using UnityEngine;

/// <summary>
/// The enemy heads for a destination picked by its MiniMission: running when it escapes, walking
/// when it wanders.
/// </summary>
public class MoveAround : EnemyState {

	public override void execute(GameObject enemy)
	{
		EnemyController enemyC = enemy.GetComponent<EnemyController>();
		bool isEscape = enemyC.State == EnemyEnums.States.ESCAPE;
		enemyC.Destination = enemy.GetComponentInParent<MiniMission>().getEnemyDestination(enemyC);
		enemyC.Agent.enabled = true;
		enemyC.Agent.SetDestination(enemyC.Destination.position);
		enemyC.Agent.speed = isEscape ? enemyC.runSpeed : enemyC.walkSpeed;
		enemyC.animate(isEscape ? EnemyEnums.States.RUN : EnemyEnums.States.WALK);
	}
}
