using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the player with its NavMeshAgent. LevelsManager enables it when the player may move.
/// </summary>
public class PlayerMovement : MonoBehaviour {

	public Transform destination;
	public Transform target;

	/// <summary>
	/// Vaults over the cover to destination.
	/// </summary>
	public void DoVault()
	{
		GetComponent<NavMeshAgent>().SetDestination(destination.position);
	}

	/// <summary>
	/// The celebration before the mission-end screen: the player stops and gameplay input is off.
	/// </summary>
	public IEnumerator DoWin()
	{
		GetComponent<NavMeshAgent>().ResetPath();
		Opsive.ThirdPersonController.EventHandler.ExecuteEvent<bool>(gameObject, "OnAllowGameplayInput", false);
		yield return null;
	}
}
