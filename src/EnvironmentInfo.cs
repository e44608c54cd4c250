using UnityEngine;

/// <summary>
/// An episode of the environments screen. Its name ends in the episode number (1 to 4), as the
/// SELECT buttons' do, and its child "lock" shows while the episode is closed.
/// </summary>
public class EnvironmentInfo : MonoBehaviour {

	void Start () {
		setStatus ();
	}

	public void setStatus () {
		int envNo = int.Parse (gameObject.name [gameObject.name.Length - 1].ToString ()) - 1;
		// The same test as EnvironmentsMenuManager's SELECT.
		bool isOpen = UserPrefs.UnlockEnvLevelsCount [envNo] - UserPrefs.totalLevelsPlayed <= 0 || UserPrefs.isUnlockAll;
		transform.Find ("lock").gameObject.SetActive (!isOpen);
	}
}
