using UnityEngine;


/// <summary>
/// Lives across scene loads and holds the current tutorial step; other scripts read it through the
/// static instance.
/// </summary>
public class TutorialController : MonoBehaviour {
	/// <summary>
	/// Values are cast from the saved integer tutorialState, so reordering or inserting entries
	/// changes what saved progress means.
	/// </summary>
	public enum TutorialState{
		MAIN_MENU_PLAY,
		GAME_PLAY_LOOK_AROUND,
		GAME_PLAY_MOVE_AROUND,
		SHOOTING_STEP,
		DIRECTIONAL_ARROW_STEP,
		HEALTH_KIT_STEP,
		GRENADE_STEP,
		RELOAD_STEP,
		SHEILD_STEP,
		WEAPON_SCREEN_STEP,
		GUN_SELECTION_STEP,
		GUN_BUY_STEP,
		GUN_BUY_CONFIRM_STEP,
		GUN_UPGRADE_STEP,
		MISSION_ACCEPT,
		INVENTRY_FIGHT,
		EQUIP_GUN_STEP,
		WEAPON_BACK_STEP,
		MISSION_2_STEP,
		DONE,
		BUY_BULLETS,
		OPEN_PAUSE_MENU,
		OPEN_SETTINGS,
		SET_AUTO_FIRE,
		EXIT_SETTINGS,
		EXIT_PAUSE,
		OPEN_DOOR,
	}
	public static TutorialController instance;
	public TutorialState currentState = TutorialState.MAIN_MENU_PLAY;
	public bool isTutorialEnabled =true;

	// Use this for initialization
	void Awake () {
		// A copy in a reloaded menus scene leaves the running tutorial and its step alone.
		if (instance) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);

		// The saved step is always loaded first; the flag then overrides it when the tutorial is
		// disabled. Loaded here, before the menus' steps read it.
		currentState =(TutorialState) SingeltonBase<PlayerDataController>.Instance.playerData.tutorialState;
		if (!isTutorialEnabled){
			currentState = TutorialState.DONE;
		}

	}
}
