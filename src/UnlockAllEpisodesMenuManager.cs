/*
 * Runs the unlock-all-episodes popup. Start first pulls the environment objects and the unlock-all
 * button from MenuManager's shared parameter list, then registers itself. Buying returns to the
 * previous state and requests package 7. If UserPrefs.isUnlockAll is set right after, every
 * environment is marked and refreshed and the button hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using GameManagerData;

public class UnlockAllEpisodesMenuManager : IMenuManager {
	GameObject unlockAllBtn;
	GameObject[] environments;
	 List<object> ParameterValues;
	
	void Start ()
	{
		setValues ();
		sendReferenceToMenuManager ();
		
	}
	
	void Update ()
	{
		
	}
	
	//@send refernce to main menu manager
	void sendReferenceToMenuManager()
	{ 
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.UnlockAllEpisodesMenuManager,gameObject);
	}
	
	public override void onClickFunction (ButtonNames.ButtonName btnName, GameObject btn)
	{
		switch(btnName){
		case ButtonNames.ButtonName.CANCEL:
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
			break;
		}
		case ButtonNames.ButtonName.BUY_ALL_EPISODES:
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
			SingeltonBase<GameManager>.Instance.PurchasePackage(7);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			//unlock all episodes

			if(UserPrefs.isUnlockAll){
				for (int i = 0; i < environments.Length; i++) {
					// Entry i of UnlockEnvLevelsCount pairs with environments[i], so that array
					// must be at least as long as environments.
					UserPrefs.UnlockEnvLevelsCount[i]=-1;//levels
					environments[i].GetComponent<EnvironmentInfo>().setStatus();
				}
				unlockAllBtn.SetActive(false);
				
			}
			break;
		}
			
		}
	}
	
	public void setValues(){
		 // The list must hold the environments array at index 0 and the button at index 1; a
		 // wrongly typed entry becomes null through as, and a shorter list throws.
		 List<object> ParameterValues=SingeltonBase<MenuManager>.Instance.getValues();
		environments = ParameterValues[0] as GameObject[];
		unlockAllBtn = ParameterValues[1] as GameObject;
	}
}
