using UnityEngine;
using System.Collections.Generic;
using Opsive.ThirdPersonController;

/// <summary>
/// The buy-equipment popup (state BUYEQUIPMENT): the screen beneath hands over [item index in
/// WeaponController.itemsList, its button, its sprite, amount], the amount being the number of
/// health kits or a shield's Damage. OK adds the kits or puts the shield on.
/// </summary>
public class BuyEquipmentMenuManager : BuyMenuManager {

	public UISprite itemSprite;
	int itemIndex;
	int amount;
	Shield shield;

	void Start () {
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.BuyEquipmentMenuManager, gameObject);
		List<object> values = SingeltonBase<MenuManager>.Instance.getValues ();
		itemIndex = (int)values [0];
		itemSprite.spriteName = (values [2] as UISprite).spriteName;
		amount = (int)values [3];
		shield = WeaponController.itemsList [itemIndex] as Shield;
		price = shield != null ? shield.Price : amount * Constants.medicalKitSinglePrice;
		priceLabel.text = price.ToString ();
	}

	protected override void giveItem () {
		if (shield == null) {
			SingeltonBase<GameManager>.Instance.AddHealthKits (amount);
		} else {
			// Shields are numbered from 1 after the weapons and health kits.
			SingeltonBase<GameManager>.Instance.SetArmor (itemIndex - WeaponController.weaponsCount - WeaponController.healthKitCount + 1);
		}
	}
}
