/*
 * Drives the unlock-mission popup, where paying a mission's gold price records it as unlocked for
 * the current environment. Missions are numbered from 1, so the price comes from
 * MissionManager.mission[currentMissionNo - 1]. Unlocks are appended to that environment's row of
 * UserPrefs.unlockedLevels, with unlockedLevelsCount as the next free column. Start registers the
 * object with MenuManager so clicks reach onClickFunction.
 */
using UnityEngine;
using GameManagerData;

public class UnlockMissionMenuManager : IMenuManager 
{

	// Use this for initialization
	void Start () 
	{
		sendReferenceToMenuManager ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//@send refernce to main menu manager
	void sendReferenceToMenuManager()
	{ 
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.UnlockMissionMenuManager,gameObject);
	}

	public override void onClickFunction (ButtonNames.ButtonName btnName, GameObject btn)
	{
		switch(btnName){
		case ButtonNames.ButtonName.CANCEL:
		{
			// Cancelling over anything but the main menu reloads the menus scene asynchronously;
			// only from the main menu does it switch state in place.
			if(SingeltonBase<GameManager>.Instance.GetPreviousGameState()!=GameManager.GameState.MAINMENU){
				Application.LoadLevelAsync("MenusScene");
			}else{
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
			}
				
			break;
		}
		case ButtonNames.ButtonName.OK:
		{
			// Short of cash, SubtractCash itself returns to the screen beneath.
			if(unlockMissionIfEnoughCash()){
				SingeltonBase<MenuManager>.Instance.updateStatus ();
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
			}
			break;
		}


		}
	}

	public bool unlockMissionIfEnoughCash_()
	{
		if( SingeltonBase<GameManager>.Instance.SubtractCash(MissionManager.mission[UserPrefs.currentMissionNo-1].gold))
		{
			if(!MissionScreenStatus.LevelIsPlayed(UserPrefs.currentMissionNo,
			                                       UserPrefs.currentEnvironmentNo))
			{
				UserPrefs.playedLevels[UserPrefs.currentEnvironmentNo,UserPrefs.playedLevelsCount[UserPrefs.currentEnvironmentNo]]=UserPrefs.currentMissionNo;
				UserPrefs.playedLevelsCount[UserPrefs.currentEnvironmentNo]++;
			}
			
			// Unlocking happens when the next mission is still locked, or when the current one is
			// locked and the popup came from the main menu.
			if(!MissionScreenStatus.LevelIsUnlocked(UserPrefs.currentMissionNo+1,
			                                        UserPrefs.currentEnvironmentNo)
			   || (!MissionScreenStatus.LevelIsUnlocked(UserPrefs.currentMissionNo,
			                                            UserPrefs.currentEnvironmentNo)
				&& SingeltonBase<GameManager>.Instance.GetPreviousGameState()==GameManager.GameState.MAINMENU))                    
			{
				Debug.Log ("Current Mission "+SingeltonBase<GameManager>.Instance.GetPreviousGameState());
				// From the main menu the current mission is unlocked; elsewhere the next one is
				// unlocked and becomes current, e.g. mission 4 of 10 unlocks 5 and moves to 5.
				if(SingeltonBase<GameManager>.Instance.GetPreviousGameState()==GameManager.GameState.MAINMENU){
					
					UserPrefs.unlockedLevels[UserPrefs.currentEnvironmentNo,UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo]]
						=UserPrefs.currentMissionNo;
					UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo]++;
				}else{
					
					
					// The last mission has no successor, so the number is clamped to the total and
					// true is returned with no new unlock.
					if(UserPrefs.currentMissionNo>=UserPrefs.totalMissions[UserPrefs.currentEnvironmentNo]){
						UserPrefs.currentMissionNo=UserPrefs.totalMissions[UserPrefs.currentEnvironmentNo];
						return true;
					}
					
					UserPrefs.unlockedLevels[UserPrefs.currentEnvironmentNo,UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo]]
						=UserPrefs.currentMissionNo+1;
					UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo]++;
					UserPrefs.currentMissionNo++;
				}
			}
			
			return true;
		}else {

			// On failure nothing is recorded, and SwitchScene.loadStoreMenu is raised instead.
			SwitchScene.loadStoreMenu = true;
			return false;
		}
	}

	public bool unlockMissionIfEnoughCash()
	{
		if( SingeltonBase<GameManager>.Instance.SubtractCash(MissionManager.mission[UserPrefs.currentMissionNo-1].gold))
		{
			// Nothing checks for an existing entry: unlocking the same mission twice stores it
			// twice and advances the count twice, and the row needs room for the new column.
			UserPrefs.unlockedLevels[UserPrefs.currentEnvironmentNo,UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo]]=
				UserPrefs.currentMissionNo;
			UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo]++;
			return true;
		}else
		{
			return false;
		}
	}


}
