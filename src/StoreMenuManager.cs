/*
 * Handles the store screen's buttons: equipping owned weapons, routing locked weapons and
 * equipment to the purchase states, navigation, and rewarded ads. Start registers the object with
 * MenuManager so clicks reach onClickFunction. For purchases it fills ParameterValues before
 * changing the game state, and getValues hands that list back out. Item numbers come from the last
 * character of the clicked button's name.
 */
using System.Collections.Generic;
using UnityEngine;
using GameManagerData;

public class StoreMenuManager : IMenuManager {
	/// <summary>
	/// Holds the state the store was entered from, captured on every shield click.
	/// </summary>
	public static GameManager.GameState state;
	public static bool isStateSet =false;
	public List<object> ParameterValues;

	void Start () 
	{
		MissionsMenuManager.isMissionScreenBuy =false;
		sendReferenceToMenuManager ();
	
	}
	
	void Update ()
	{
	
	}

	//@send refernce to main menu manager
	void sendReferenceToMenuManager()
	{ 
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.StoreMenuManager,gameObject);
	}

	public void FreeDeals(){
		if (UserPrefs.isAmazonBuild) {
		} 
		else {
		}
	}

	public override void onClickFunction (ButtonNames.ButtonName btnName, GameObject btn)
	{
		switch(btnName){
		case ButtonNames.ButtonName.HOME:
		{
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
			break;
		}
		case ButtonNames.ButtonName.BACK:
		{
			BackActionListner ();
			break;
			
		}
		case ButtonNames.ButtonName.BANK:
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
			break;
		}
		case ButtonNames.ButtonName.MISSIONS:
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MISSIONSSCREEN);
			
			break;
		}
		case ButtonNames.ButtonName.EQUIP:
		{     
				//create int variable so as to check which weapon is selected
				
				int GunNo=int.Parse(btn.gameObject.name[(btn.gameObject.name.Length-1)].ToString());
				//first condition	; the weapon is already unlocked and not selected
			if(StoreMenuStatus.IsWeaponUnlocked(GunNo) && !StoreMenuStatus.IsWeaponSelected(GunNo))
			{

				UserPrefs.selectedWeapons[0]=GunNo;
				UserPrefs.Save();
				gameObject.GetComponent<StoreMenuStatus>().SetStatusOfWeapons();
					
					
			}
			//else if weapon is not unlocked and no weapon is already selected
			
			else if(!StoreMenuStatus.IsWeaponUnlocked(GunNo) && !StoreMenuStatus.IsWeaponSelected(GunNo))
			{
				ParameterValues=new List<object>();
				ParameterValues.Add(GunNo);
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYWEAPON);
				StoreMenuStatus storeMenuStatus =FindObjectOfType(typeof(StoreMenuStatus)) as StoreMenuStatus;
				if(storeMenuStatus){storeMenuStatus.switchOffTutorialState ();}	
			}
			
			break;
		}
		case ButtonNames.ButtonName.BUYHEALTHKIT:
		{
			int EquipNo=int.Parse(btn.gameObject.name[(btn.gameObject.name.Length-1)].ToString());
			UISprite itemIcon= btn.GetComponentInChildren<UISprite>();
			//create object list
			ParameterValues=new List<object>();
			// Equipment indices follow the weapons, so health kit n maps to n + weaponsCount - 1;
			// with, say, 4 weapons, kit 2 gives index 5.
			ParameterValues.Add(EquipNo+WeaponController.weaponsCount-1);
			ParameterValues.Add(btn);
			ParameterValues.Add(itemIcon);
			// Element order is item index, button, item icon, amount. A health kit always
			// passes an amount of 1.
			ParameterValues.Add(1);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYEQUIPMENT);
			StoreMenuStatus storeMenuStatus =FindObjectOfType(typeof(StoreMenuStatus)) as StoreMenuStatus;
			if(storeMenuStatus){storeMenuStatus.switchOffTutorialState ();}	
			break;
		}
		case ButtonNames.ButtonName.BUYSHIELD:
		{

			//check whether the shield is bought or not
			UILabel labelText= btn.GetComponentInChildren<UILabel>();
			UISprite itemIcon= btn.GetComponentInChildren<UISprite>();
			// The amount comes from the sibling label gun1Damage and is parsed before the BUY
			// check, so a non-numeric label throws even when nothing is bought.
			int amount=int.Parse((btn.transform.parent.Find("gun1Damage").gameObject.GetComponent<UILabel>()).text);
			state = SingeltonBase<GameManager>.Instance.GetPreviousGameState();
			// Only a button still labelled BUY starts a purchase; otherwise the click just records
			// the previous state.
			if(labelText.text=="BUY")
			{
				int EquipNo=int.Parse(btn.gameObject.name[(btn.gameObject.name.Length-1)].ToString());
				//create object list
				ParameterValues=new List<object>();
				// Shields come after weapons and health kits; with, say, 4 weapons and 2 kits,
				// shield 1 maps to index 6.
				ParameterValues.Add(EquipNo+(WeaponController.weaponsCount+WeaponController.healthKitCount)-1);
				ParameterValues.Add(btn);
				ParameterValues.Add(itemIcon);
				ParameterValues.Add(amount);
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYEQUIPMENT);
			}
			
			
			
			
			break;
		}
		case ButtonNames.ButtonName.FREECASH:
		{
			UnityAdsHelper.isRewardedAd=true;
			UnityAdsHelper.ShowAd("rewardedVideo");
			break;
		}
		}
	}
	public void BackActionListner(){
		
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
	}
	
	/************************************seting values of gun,radar infomation******************************************************/
	public void updateStatus()
	{
		gameObject.GetComponent<StoreMenuStatus>().SetStatusOfWeapons();
	}
	/********************************************get values send to buy package to call coming Menu Manager Functions**************************/
	public List<object> getValues(){
		// Returns the list built by the most recent purchase click, or null if none has happened
		// since this component was created.
		return ParameterValues;
	}


}
