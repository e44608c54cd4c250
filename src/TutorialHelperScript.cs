/*
 * Shows one tutorial step over the HUD. On enable it hides itself if it has already been used or
 * the tutorial is DONE. Otherwise it highlights its overlay and buttons when the shared
 * TutorialController step is in its states list, and toggles HUD touch colliders by index. The
 * step advances through onClickButton, or, when isOnTouchDisable is set, through a touch on a
 * collider named TutorialTouch. Either way it writes nextState into TutorialController.instance,
 * hides the overlay, then activates nextTutorialGameObject and deactivates itself.
 */
using UnityEngine;

public class TutorialHelperScript : MonoBehaviour
{
	public GameObject backCollider;
	public GameObject item2;
	public UISprite button;
	public UISprite button1;
	public UILabel buttonLabel;
	public int buttonDepth;
	public float timeToTakeAction = 0.1f;
	/// <summary>
	/// Steps during which enabling this object raises its overlay and button depths; in other steps
	/// it is enabled without that highlighting.
	/// </summary>
	public TutorialController.TutorialState[] states;
	public TutorialController.TutorialState nextState;
	public GameObject nextTutorialGameObject;
	public int[] disabledBoxCollidersid;
	public int[] enableBoxCollidersid;
	public bool isOnTouchDisable;
	public Camera camera;
	public BoxCollider TouchBoxCollider;
	public bool reverseDisableState;
	public HudMenuManager hudMenuManager;
	private bool isDeactivated;
	public bool isEnableControl = false;
	public bool disableHudButtons = false;
	public bool isEnableHudButtons = false;
	public bool isEnableZombies = false;

	void OnEnable ()
	{
		// isDeactivated is set only by onClickButton, so a button-advanced step stays hidden on
		// later enables, while a touch-advanced one does not.
		if (isDeactivated || TutorialController.instance.currentState == TutorialController.TutorialState.DONE) {
			gameObject.SetActive (false);
			return;
		}
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Tutorial:" + TutorialController.instance.currentState);
		// At this step gun 9 (GunsList [8]) is forced back to locked and its gold price is passed to
		// setPlayerGold, so the buy step that follows can be completed.
		if (TutorialController.instance.currentState == TutorialController.TutorialState.GUN_SELECTION_STEP) {
			if (SingeltonBase<PlayerDataController>.Instance.playerData.GunsList [8].gunState != PlayerDataController.GUN_STATE.LOCKED) {
				SingeltonBase<PlayerDataController>.Instance.playerData.GunsList [8].gunState = PlayerDataController.GUN_STATE.LOCKED;
				SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGold (SingeltonBase<PlayerDataController>.Instance.playerData.GunsList [8].priceGold);
			}
		}

		// Duplicate entries just repeat the same highlighting; the label and second button get one
		// depth above the button so they draw on top of it.
		for (int i = 0; i < states.Length; i++) {
			if (states [i] == TutorialController.instance.currentState) {
				backCollider.SetActive (true);
				if (item2) {
					item2.SetActive (true);
				}
				if (button) {
					button.depth = buttonDepth;
				}
				if (buttonLabel) {
					buttonLabel.depth = buttonDepth + 1;
				}
				if (button1) {
					button1.depth = buttonDepth + 1;
				}
			}
		}
		if (TouchBoxCollider) {
			TouchBoxCollider.enabled = false;
			// The re-enable is deferred through Invoke instead of happening inside OnEnable.
			Invoke ("enableTouch", 0.0f);
		}
		if (hudMenuManager) {
			// Ids index ufpsRefrenceTaker.TouchList, and an id outside its range throws. Disables
			// run before enables, so an id in both lists ends up enabled.
			for (int i = 0; i < disabledBoxCollidersid.Length; i++) {
				if (hudMenuManager.ufpsRefrenceTaker) {
					hudMenuManager.ufpsRefrenceTaker.TouchList [disabledBoxCollidersid [i]].enabled = false;
				}
			}
			for (int i = 0; i < enableBoxCollidersid.Length; i++) {
				if (hudMenuManager.ufpsRefrenceTaker) {
					hudMenuManager.ufpsRefrenceTaker.TouchList [enableBoxCollidersid [i]].enabled = true;
				}
			}
			if (isEnableControl) {
				hudMenuManager.enableTutorialObjectsByIndex (0);
				hudMenuManager.enableCrossHair (true);
			}
			if (disableHudButtons) {
				hudMenuManager.disableHudButtons ();
			}
		}
	}

	void enableTouch ()
	{
		TouchBoxCollider.enabled = true;
	}

	// Update is called once per frame
	void Update ()
	{
		// A mouse click in the editor, or a moving first touch on a device, is raycast from
		// camera. Only a hit named TutorialTouch advances, and clearing isOnTouchDisable makes it
		// advance once.
		if (isOnTouchDisable) {
			if (Application.isEditor) {
				if (Input.GetMouseButtonDown (0)) {
					RaycastHit hit = new RaycastHit ();
					Ray ray = camera.ScreenPointToRay (Input.mousePosition);
					if (Physics.Raycast (ray, out hit)) {
						if (hit.collider.name.Equals ("TutorialTouch")) {
							isOnTouchDisable = false;
							manageNextTutorialStepInGamePlay ();
						}
					}
				}
			} else {
				if (Input.touchCount > 0) {
					// Only the Moved phase counts, so a touch that does not move never advances
					// the step.
					if (Input.GetTouch (0).phase == TouchPhase.Moved) {
						Ray ray = camera.ScreenPointToRay (Input.GetTouch (0).position);
						RaycastHit hit = new RaycastHit ();
						if (Physics.Raycast (ray, out hit)) {
							if (hit.collider.name.Equals ("TutorialTouch")) {
								isOnTouchDisable = false;
								manageNextTutorialStepInGamePlay ();
							}
						}
					}
				}
			}
		}
	}

	void manageNextTutorialStepInGamePlay ()
	{
		// Unlike onClickButton, this path leaves isDeactivated false and waits timeToTakeAction
		// seconds (default 0.1) before switching objects.
		TutorialController.instance.currentState = nextState;
		backCollider.SetActive (false);
		if (item2) {
			item2.SetActive (false);
		}
		if (reverseDisableState) {
			// Restores the colliders that OnEnable disabled; this requires hudMenuManager and its
			// reference taker to be set.
			for (int i = 0; i < disabledBoxCollidersid.Length; i++) {
				hudMenuManager.ufpsRefrenceTaker.TouchList [disabledBoxCollidersid [i]].enabled = true;
			}
		}


		Invoke ("activeNextStep", timeToTakeAction);
	}

	void activeNextStep ()
	{
		if (isEnableZombies) {
			hudMenuManager.showTutorialInfoDialog ("Anna is stuck in an island full of alligators. You have to save her from the alligators!");
		}
		if (nextTutorialGameObject) {
			// The next step is activated while this one is still active, so its OnEnable reads the
			// state already written as nextState.
			nextTutorialGameObject.SetActive (true);
		}
		gameObject.SetActive (false);
		if (isEnableHudButtons) {
			hudMenuManager.enableAllTutorialControls ();
		}
			
	}

	public void onClickButton (){
		// Clicks are ignored with no controller, after this step was used, or once the tutorial is
		// DONE.
		if (TutorialController.instance == null || isDeactivated || TutorialController.instance.currentState == TutorialController.TutorialState.DONE) {
			return;
		}
		// Set before anything else, so a repeat click or a later enable of this object does
		// nothing.
		isDeactivated = true;
		TutorialController.instance.currentState = nextState;
		backCollider.SetActive (false);
		if (item2) {
			item2.SetActive (false);
		}
		// Here the next step starts at once, without the timeToTakeAction delay, and colliders are
		// restored after this object is already inactive.
		activeNextStep();
		if(reverseDisableState){
			for(int i=0;i<disabledBoxCollidersid.Length;i++){
				hudMenuManager.ufpsRefrenceTaker.TouchList[disabledBoxCollidersid[i]].enabled = true;
			}
		}
	}
}
