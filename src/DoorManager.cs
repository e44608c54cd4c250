using UnityEngine;

/// <summary>
/// The level's doors; a door's id is its index, and an open door is hidden.
/// </summary>
public class DoorManager : MonoBehaviour
{
	public GameObject[] doors;

	public void OpenDoor(int doorId)
	{
		doors[doorId].SetActive(false);
	}
}
