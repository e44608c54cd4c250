using UnityEngine;

/// <summary>
/// Mission status from UserPrefs: missions open by play up to currentUnlockedLevel, or bought on
/// the unlock screen (unlockedLevels); missions bought there are also listed in playedLevels.
/// </summary>
public class MissionScreenStatus : MonoBehaviour {

	/// <summary>
	/// The BUYGUN button of the current mission; its label shows its item's status.
	/// </summary>
	public GameObject gunButton;

	public static bool LevelIsUnlocked (int mission, int environment) {
		if (mission <= UserPrefs.currentUnlockedLevel) {
			return true;
		}
		for (int i = 0; i < UserPrefs.unlockedLevelsCount [environment]; i++) {
			if (UserPrefs.unlockedLevels [environment, i] == mission) {
				return true;
			}
		}
		return false;
	}

	public static bool LevelIsPlayed (int mission, int environment) {
		for (int i = 0; i < UserPrefs.playedLevelsCount [environment]; i++) {
			if (UserPrefs.playedLevels [environment, i] == mission) {
				return true;
			}
		}
		return false;
	}

	public void SetGunsStatus () {
		// The same item BUYGUN buys.
		int itemId = MissionManager.mission [UserPrefs.currentMissionNo - 1].recommendedItems [UserPrefs.currentEnvironmentNo];
		gunButton.GetComponentInChildren<UILabel> ().text = StoreMenuStatus.WeaponStatus (itemId);
	}
}
