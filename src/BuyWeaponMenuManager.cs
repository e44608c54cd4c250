using UnityEngine;

/// <summary>
/// The buy-weapon popup (state BUYWEAPON): the screen beneath hands over [weapon number], OK adds the
/// weapon.
/// </summary>
public class BuyWeaponMenuManager : BuyMenuManager {

	public UISprite weaponSprite;
	int gunNo;

	void Start () {
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.BuyWeaponMenuManager, gameObject);
		gunNo = (int)SingeltonBase<MenuManager>.Instance.getValues () [0];
		price = WeaponController.weaponsList [gunNo - 1].Price;
		weaponSprite.spriteName = "s_gun_" + gunNo;
		priceLabel.text = price.ToString ();
	}

	protected override void giveItem () {
		SingeltonBase<GameManager>.Instance.AddWeapon (gunNo);
		UserPrefs.totalPriceOfAllWeapons -= price;
	}
}
