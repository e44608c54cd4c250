using UnityEngine;

/// <summary>
/// Holds the gameplay HUD, so enemies can tell whether it is shown.
/// </summary>
public class GamePlayManager : MonoBehaviour {

	public GameObject HUD;
}
