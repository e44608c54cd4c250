using UnityEngine;

/// <summary>
/// Base of the enemy AI states. EnemyController adds a state as a component and runs execute on it.
/// </summary>
public abstract class EnemyState : MonoBehaviour {

	public abstract void execute(GameObject enemy);

	/// <summary>
	/// An animation variant from 1 to max.
	/// </summary>
	protected int getRandomNumber(int max)
	{
		return Random.Range(1, max + 1);
	}
}
