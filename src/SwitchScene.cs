using UnityEngine;
using System.Collections;

/// <summary>
/// On the loading screen: loads the mission's scene or, when a mission was left for the menus
/// (UserPrefs.isMainMenu), goes back to them. The menus scene holds one too (isMenusScene): when the
/// game comes back to that scene, it opens the main menu on screen loadScreenNo, or the store when
/// loadStoreMenu is set. At launch GameManager's Start opens the main menu instead.
/// </summary>
public class SwitchScene : MonoBehaviour {

	public static int loadScreenNo;
	public static bool loadStoreMenu;
	public bool isMenusScene;

	IEnumerator Start () {
		if (isMenusScene) {
			// By the next frame a screen is up, unless nothing opened one.
			yield return null;
			if (FindObjectOfType<IMenuManager> () == null) {
				GameManager.GameState state = loadStoreMenu ? GameManager.GameState.STORE : GameManager.GameState.MAINMENU;
				loadStoreMenu = false;
				// A screen still listed under that state went with the old scene.
				SingeltonBase<MenuManager>.Instance.Deregister (state);
				SingeltonBase<GameManager>.Instance.ChangeState (state);
				// The main menu starts on its main screen, on the next frame. 2, after a mission's
				// end, is the level map; the pause menu's 5 names no screen.
				yield return null;
				MainMManager mainMenu = FindObjectOfType<MainMManager> ();
				if (mainMenu && loadScreenNo < mainMenu.screens.Length) {
					mainMenu.switchToScreen (loadScreenNo);
				}
				loadScreenNo = 0;
			}
		} else if (UserPrefs.isMainMenu) {
			UserPrefs.isMainMenu = false;
			Application.LoadLevelAsync ("MenusScene");
		} else {
			// LoadScene brings up a loading screen of its own, which must not load again.
			foreach (SwitchScene other in FindObjectsOfType<SwitchScene> ()) {
				if (other != this && !other.isMenusScene) {
					yield break;
				}
			}
			SingeltonBase<MenuManager>.Instance.StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (0.5f));
		}
	}
}
