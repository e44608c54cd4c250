using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One gun tile of the weapon shop; gunId is 1-based into GunsList.
/// </summary>
public class GunItemStats : MonoBehaviour {

	/// <summary>
	/// Every tile joins when it wakes. WeaponShopManager, above the tiles, wakes first and empties
	/// it, so the list holds the tiles of the live screen only.
	/// </summary>
	public static List<GunItemStats> gunsStateList = new List<GunItemStats> ();
	public int gunId;
	public bool isBuyByCash;
	public WeaponShopManager weaponShopManager;
	public UILabel nameLabel;
	public UILabel priceLabel;
	public GameObject lockSprite;
	public GameObject equipedSprite;
	public GameObject selectedSprite;

	void Awake () {
		gunsStateList.Add (this);
	}

	void OnEnable () {
		refreshContents ();
		setSelectedPanel (MainMManager.GunID);
	}

	void OnClick () {
		weaponShopManager.OnGunSelected (gameObject);
	}

	public void setSelectedPanel (int selectedGunId) {
		selectedSprite.SetActive (selectedGunId == gunId);
	}

	public void refreshContents () {
		PlayerGunSerialized gun = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList [gunId - 1];
		nameLabel.text = gun.name;
		priceLabel.text = gun.priceGold.ToString ();
		lockSprite.SetActive (gun.gunState == PlayerDataController.GUN_STATE.LOCKED);
		equipedSprite.SetActive (gun.gunState == PlayerDataController.GUN_STATE.EQUIPED);
	}
}
