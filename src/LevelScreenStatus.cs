using UnityEngine;

/// <summary>
/// Status of the missions screen: which missions are locked, and the recommended item's button.
/// </summary>
public class LevelScreenStatus : MonoBehaviour {

	/// <summary>
	/// The lock sprites of the LEVEL buttons, mission i+1 at index i.
	/// </summary>
	public GameObject[] levelLocks;

	void Start () {
		setStatus ();
	}

	public void setStatus () {
		for (int i = 0; i < levelLocks.Length; i++) {
			levelLocks [i].SetActive (!MissionScreenStatus.LevelIsUnlocked (i + 1, UserPrefs.currentEnvironmentNo));
		}
		GetComponent<MissionScreenStatus> ().SetGunsStatus ();
	}
}
