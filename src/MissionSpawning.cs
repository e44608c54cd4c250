/*
 * Clears the head-shot count, then has the persistent MissionManager set up and load the current
 * mission.
 */
using UnityEngine;
using Opsive.ThirdPersonController;

public class MissionSpawning : MonoBehaviour {

	void Awake() {
		UserPrefs.zombiesHeadShot=0;
		GameObject.Find ("MissionManager").GetComponent<MissionManager> ().initializeCurrentMission ();
		GameObject.Find ("MissionManager").GetComponent<MissionManager> ().LoadMission ();
	}
}
