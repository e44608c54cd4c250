using UnityEngine;

/// <summary>
/// The enemy stands where it is and plays the animation of state.
/// </summary>
public class Idle : EnemyState {

	public EnemyEnums.States state;

	public override void execute(GameObject enemy)
	{
		EnemyController enemyC = enemy.GetComponent<EnemyController>();
		enemyC.Agent.speed = 0f;
		enemyC.animate(state);
	}
}
