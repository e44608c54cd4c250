using UnityEngine;
using System.Collections;

/// <summary>
/// On the loading screen: loads the mission's scene or, when a mission was left for the menus
/// (UserPrefs.isMainMenu), goes back to them, where the main menu opens on screen loadScreenNo, or on
/// the store when loadStoreMenu is set.
/// </summary>
public class SwitchScene : MonoBehaviour {

	public static int loadScreenNo;
	public static bool loadStoreMenu;

	void Start () {
		if (UserPrefs.isMainMenu) {
			UserPrefs.isMainMenu = false;
			SingeltonBase<MenuManager>.Instance.StartCoroutine (loadMenus ());
		} else if (FindObjectsOfType<SwitchScene> ().Length == 1) {
			// LoadScene brings up a loading screen of its own, which must not load again.
			SingeltonBase<MenuManager>.Instance.StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (0.5f));
		}
	}

	IEnumerator loadMenus () {
		yield return Application.LoadLevelAsync ("MenusScene");
		if (loadStoreMenu) {
			loadStoreMenu = false;
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.STORE);
		} else {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MAINMENU);
			// The main menu starts on its main screen, on the next frame.
			yield return null;
			MainMManager mainMenu = FindObjectOfType<MainMManager> ();
			// 2, after a mission's end, is the level map; the pause menu's 5 names no screen.
			if (loadScreenNo < mainMenu.screens.Length) {
				mainMenu.switchToMissionScreen (loadScreenNo);
			}
		}
	}
}
