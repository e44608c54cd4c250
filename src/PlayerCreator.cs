/*
 * Holds a player GameObject assigned in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

public class PlayerCreator : MonoBehaviour {
	public GameObject player;
}
