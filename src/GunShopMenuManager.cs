using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The gun shop screen (NewMenus/GunShopScreen). A BUYGUN button whose name ends in a locked
/// weapon's number hands that number to the buy-weapon screen through getValues.
/// </summary>
public class GunShopMenuManager : IMenuManager {

	public List<object> ParameterValues;

	void Start () {
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.GunShopMenuManager, gameObject);
	}

	public override void onClickFunction (ButtonNames.ButtonName btnName, GameObject btn) {
		switch (btnName) {
		case ButtonNames.ButtonName.BUYGUN:
			int gunNo = int.Parse (btn.name [btn.name.Length - 1].ToString ());
			if (!StoreMenuStatus.IsWeaponUnlocked (gunNo)) {
				ParameterValues = new List<object> ();
				ParameterValues.Add (gunNo);
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYWEAPON);
			}
			break;
		case ButtonNames.ButtonName.HOME:
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
			break;
		}
	}

	public List<object> getValues () {
		return ParameterValues;
	}
}
