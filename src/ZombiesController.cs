/*
 * Enables the trigger area of the current mini mission and, in mission 2, also starts that area's
 * ground enemies.
 */
using UnityEngine;

public class ZombiesController : MonoBehaviour
{
	[HideInInspector]
	public int currentMissionID;

	[HideInInspector]
	public GameObject currentMission;

	public BoxCollider[] MiniMissions;

	private void Start()
	{
	}

	public void activeNextArea()
	{
		// currentMissionID is 1-based and must be at least 1; the last valid value equals
		// MiniMissions.Length.
		if (currentMissionID <= this.MiniMissions.Length)
		{
			this.MiniMissions[currentMissionID - 1].enabled = true;
			MiniMission miniMission = this.MiniMissions[currentMissionID - 1].gameObject.GetComponentInParent<MiniMission>();
			if (UserPrefs.currentMissionNo == 2 && miniMission)
			{
				miniMission.activeOnGroundEnemies();
			}
		}
	}
}
