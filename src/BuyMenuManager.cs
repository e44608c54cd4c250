using UnityEngine;

/// <summary>
/// Base of the buy popups. The screen beneath hands the item over through MenuManager.getValues;
/// OK pays the price and, if paid, gives the item, refreshes the screen beneath and closes. CANCEL
/// closes.
/// </summary>
public abstract class BuyMenuManager : IMenuManager {

	public UILabel priceLabel;
	protected int price;

	protected abstract void giveItem ();

	public override void onClickFunction (ButtonNames.ButtonName btnName, GameObject btn) {
		switch (btnName) {
		case ButtonNames.ButtonName.OK:
			// Short of cash, SubtractCash itself returns to the screen beneath.
			if (!SingeltonBase<GameManager>.Instance.SubtractCash (price)) {
				return;
			}
			giveItem ();
			SingeltonBase<MenuManager>.Instance.updateStatus ();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			break;
		case ButtonNames.ButtonName.CANCEL:
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			break;
		}
	}
}
