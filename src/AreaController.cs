using UnityEngine;

/// <summary>
/// Opens the level's areas one by one as their MiniMissions are cleared. currentMissionID is
/// one-based, as in ZombiesController.
/// </summary>
public class AreaController : MonoBehaviour
{
	[HideInInspector]
	public int currentMissionID;

	public GameObject[] areas;

	/// <summary>
	/// The player's radar, pointed at the next area.
	/// </summary>
	public RadarNew navigationController;

	public void activeNextArea()
	{
		if (currentMissionID <= areas.Length)
		{
			areas[currentMissionID - 1].SetActive(true);
		}
	}
}
