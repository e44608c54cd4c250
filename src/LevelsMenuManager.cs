/*
 * Handles button clicks on the missions screen: picking a mission, starting it, equipping or
 * buying the item the mission recommends, and moving to other screens. Mission numbers are 1-based
 * and kept per environment in UserPrefs.lastMissionSelected, which Start reads back into
 * currentMissionNo. A purchase is handed off by filling ParameterValues and then switching
 * GameManager to a buy state, and getValues returns that list. The static refillEnergy and
 * isMissionScreenBuy flags record outcomes for other code to read.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelsMenuManager : IMenuManager {
	void Start ()
	{
		// Registers first, so MenuManager can reach this screen under the MissionsMenuManager key.
		sendReferenceToMenuManager ();
		// Restores the mission last picked in the current environment, so coming back to this
		// screen keeps that selection.
		UserPrefs.currentMissionNo = UserPrefs.lastMissionSelected [UserPrefs.currentEnvironmentNo];
	}
	
	void Update ()
	{

	}

	void sendReferenceToMenuManager ()
	{
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.MissionsMenuManager, gameObject);
	}

	/// <summary>
	/// Set true once a BUYGUN click passes the EQUIPPED check; nothing in this class sets it back
	/// to false.
	/// </summary>
	public static bool isMissionScreenBuy = false;

    /// <summary>
    /// Only the shield branch of BUYGUN writes this, storing the state GameManager was in before
    /// the current one.
    /// </summary>
    public static GameManager.GameState state;

	public override void onClickFunction (ButtonNames.ButtonName btnName, GameObject btn)
	{
		// Clicks do nothing unless the missions screen is the current game state.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.MISSIONSSCREEN) {
			switch (btnName) {
			case ButtonNames.ButtonName.LEVEL: 
				// The button's GameObject name is the mission number, and int.Parse throws if that
				// name is not a plain integer.
				UserPrefs.currentMissionNo = int.Parse(btn.transform.name);
				UserPrefs.lastMissionSelected [UserPrefs.currentEnvironmentNo] = UserPrefs.currentMissionNo;
				UserPrefs.Save ();
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
				break;
			case ButtonNames.ButtonName.BACK:
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.ENVIRONEMNTS);
				break;
					case ButtonNames.ButtonName.ADDCASH:
					SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
					break;
			case ButtonNames.ButtonName.PLAY:

				// selectedWeapons holds 1-based IDs while weaponsList is 0-based. A saved ID of 2
				// gives currentWeaponId 1 and leaves only weaponsList[1] active.
				WeaponController.currentWeaponId = UserPrefs.selectedWeapons [0] - 1;
				for (int i = 0; i < WeaponController.weaponsList.Length; i++) {
					if (i + 1 == UserPrefs.selectedWeapons [0]) {
						WeaponController.weaponsList [i].Active = true;
					} else {
						WeaponController.weaponsList [i].Active = false;
					}
				}
					// Energy is spent only on an unlocked mission. The mission table is read at
					// currentMissionNo - 1. If SubtractEnergy fails, the state stays the same and
					// only refillEnergy is raised.
					if (MissionScreenStatus.LevelIsUnlocked (UserPrefs.currentMissionNo, UserPrefs.currentEnvironmentNo)) {
						if (SingeltonBase<GameManager>.Instance.SubtractEnergy (MissionManager.mission [UserPrefs.currentMissionNo - 1].energyToConsume)) {
							MissionManager.ResetCurrentMissionStats ();
							SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
							UserPrefs.lastPlayedLevel = UserPrefs.currentMissionNo;
						} else {
							refillEnergy = true;
						}
					} else {
						SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.UNLOCKMISSION);
					}
				
				break;
		
			case ButtonNames.ButtonName.STORE: 
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
				break;
			case ButtonNames.ButtonName.BUYGUN:
			{
							
				// A button whose label already reads EQUIPPED is ignored.
				if (btn.GetComponentInChildren<UILabel> ().text == "EQUIPPED") {
					return;
				}
				isMissionScreenBuy = true;
				// The recommended item is picked by environment number from the current mission's
				// list. IDs are 1-based and fall into consecutive ranges: with 5 weapons and 2
				// health kits, ID 3 is a weapon, ID 6 a health kit and ID 8 goes to the shield
				// branch.
				int itemID = MissionManager.mission [UserPrefs.currentMissionNo - 1].recommendedItems [UserPrefs.currentEnvironmentNo];
				if (itemID <= WeaponController.weaponsCount) {
					// A weapon that is neither unlocked nor selected opens the weapon buy screen
					// with its 1-based ID. Otherwise it becomes the saved primary weapon and
					// LevelScreenStatus redraws the screen.
					if (!StoreMenuStatus.IsWeaponUnlocked (itemID) && !StoreMenuStatus.IsWeaponSelected (itemID)) {
						ParameterValues = new List<object> ();
						ParameterValues.Add (itemID);
						SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYWEAPON);
					} else {
						UserPrefs.selectedWeapons [0] = itemID;
						UserPrefs.Save ();
						gameObject.GetComponent<LevelScreenStatus> ().setStatus ();
					}
				} else if (itemID <= WeaponController.weaponsCount + WeaponController.healthKitCount) {
					UISprite lockSprite = btn.GetComponentInChildren<UISprite> ();

					// The equipment buy screen gets four values in this order: the 0-based item
					// index, the button, its lock sprite and an amount, which is 1 for health
					// kits.
					ParameterValues = new List<object> ();
					ParameterValues.Add (itemID - 1);
					ParameterValues.Add (btn);
					ParameterValues.Add (lockSprite);
					ParameterValues.Add (1);
					SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYEQUIPMENT);
				} else {
					UISprite lockSprite = btn.GetComponentInChildren<UISprite> ();
					// Past the health kit range the item is cast to Shield, and its Damage value
					// is passed as the fourth parameter, the one named a duration here.
					Shield shield = WeaponController.itemsList [itemID - 1] as Shield;
					int durationTime = shield.Damage;

					state = SingeltonBase<GameManager>.Instance.GetPreviousGameState ();
					ParameterValues = new List<object> ();
					ParameterValues.Add (itemID - 1);
					ParameterValues.Add (btn);
					ParameterValues.Add (lockSprite);
					ParameterValues.Add (durationTime);
					SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYEQUIPMENT);
				}	
				break;
			}
				
			case ButtonNames.ButtonName.FREECASH:
			UnityAdsHelper.isRewardedAd = true;
			UnityAdsHelper.ShowAd ("rewardedVideo");
			break;
			}
		
		}	
	}

	public void updateStatus ()
	{
		gameObject.GetComponent<MissionScreenStatus> ().SetGunsStatus ();
	}

	/// <summary>
	/// A new list is made before each buy state change. getValues returns this same list, which is
	/// null until a purchase has started.
	/// </summary>
	public List<object> ParameterValues;

	public List<object> getValues ()
	{
		return ParameterValues;
	}

	/// <summary>
	/// Set true when PLAY fails for lack of energy; nothing in this class clears it.
	/// </summary>
	public static bool refillEnergy = false;
}
