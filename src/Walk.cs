using UnityEngine;

public class Walk : EnemyState {

	const int MAX_RANDOM_WALK = 4;

	GameObject enemy;
	EnemyController enemyController;

	public Walk()
	{

	}

	// Use this for initialization
	void Start () {
		enemy = this.gameObject;
		enemyController = enemy.GetComponent<EnemyController>();
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Turns the navigation agent on and clears any old path before heading to the controller's
	/// Destination at speed 1.
	/// </summary>
	public override void execute(GameObject enemy)
	{
		EnemyController enemyC = enemy.GetComponent<EnemyController>();
		enemyController = enemyC;
		enemyC.Agent.enabled = true;
		enemyC.Agent.ResetPath();

		if (enemyC.Agent.enabled) enemyC.Agent.SetDestination(enemyC.Destination.transform.position);

		enemyC.Agent.speed = 1f;
		animate(enemyC.AnimController);

	}

	/// <summary>
	/// Picks one of MAX_RANDOM_WALK walk variants, then plays the WALK state through
	/// enemyController as set in execute.
	/// </summary>
	void animate (CharacterAnimationController.ICharacterAnimationController AnimController)
	{
		AnimController.setRandomNumber(getRandomNumber(MAX_RANDOM_WALK));
		enemyController.animate(EnemyEnums.States.WALK);
	}

}
