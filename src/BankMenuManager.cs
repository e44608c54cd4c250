using UnityEngine;

/// <summary>
/// The bank (NewMenus/BankScreen): a tap on a pack tile buys its package; BACK returns to the main
/// menu.
/// </summary>
public class BankMenuManager : IMenuManager {

	void Start () {
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.BankMenuManager, gameObject);
	}

	public override void onClickFunction (ButtonNames.ButtonName btnName, GameObject btn) {
		switch (btnName) {
		case ButtonNames.ButtonName.INAPP:
			SingeltonBase<GameManager>.Instance.PurchasePackage (btn.GetComponent<PlayerItemTypeStore> ().packageId);
			break;
		case ButtonNames.ButtonName.BACK:
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
			break;
		}
	}
}
