/*
 * Shows the gun recommended for the current mission as a sprite with a row of level stars, and
 * sends a click on it to the weapon screen. OnEnable looks the gun up, and refreshContents hides
 * and empties every star before a coroutine reveals them one by one. A click does nothing for a
 * gun at level 5. Otherwise an unlocked gun opens the change-equipped-guns sub screen, a locked
 * gun starts a purchase and an equipped gun starts an upgrade.
 */
using UnityEngine;
using System.Collections;

public class InventoryRecommendedGunPanel : MonoBehaviour {

    #region public variables
    public UISprite recommendedWeapon;
    public GameObject[] upGradeLevels;
	public WeaponShopManager weaponShopMenuManager;
	public MainMManager mainMManager;
    #endregion



    #region private variables

    #endregion

    void OnEnable(){
		
		// The mission number counts from 1, while the mission array and the gun list count from 0.
		// For example, mission 3 recommending item 4 reads mission[2] and then GunsList[3].
		int itemId = MissionManager.mission[UserPrefs.currentMissionNo - 1].recommendedItems [0];
		PlayerGunSerialized gun = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList [itemId - 1];
		refreshContents (gun);
		updateGunBtnStatus ();
	}
	void refreshContents(PlayerGunSerialized playerGun){
		recommendedWeapon.spriteName = "b_gun_"+playerGun.id;
		recommendedWeapon.MakePixelPerfect ();
		for (int i = 0; i < upGradeLevels.Length; i++) {
			upGradeLevels [i].SetActive (false);
			upGradeLevels[i].GetComponent<UISprite>().spriteName = "star-empty";
		}
		// For example, with five stars and gunLevel 2, stars 0 and 1 turn filled, stars 2 to 4
		// stay empty, and the last star appears after 0.5 s.
		StartCoroutine (updateGunLevel (playerGun));
	}
	IEnumerator updateGunLevel(PlayerGunSerialized playerGun){
		int i = 0;
		while(i < upGradeLevels.Length) {
			yield return new WaitForSeconds(0.1f);
			if(i < playerGun.gunLevel) {
				upGradeLevels[i].GetComponent<UISprite>().spriteName = "star-filled";
				upGradeLevels[i].SetActive(true);
			}
			else {
				upGradeLevels[i].GetComponent<UISprite>().spriteName = "star-empty";
				upGradeLevels[i].SetActive(true);
			}
			i++;
		}
	}
	public void updateGunBtnStatus(){

	}
	public void onClickRecommendedGunBtn(){
		int itemId = MissionManager.mission [UserPrefs.currentMissionNo - 1].recommendedItems [0];
		PlayerGunSerialized gun = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList [itemId - 1];

		// A gun at level 5 cannot be upgraded further, so the click does nothing.
		if (gun.gunLevel == 5)
						return;
		if (gun.gunState == PlayerDataController.GUN_STATE.UNLOCKED) {
			mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.CHANGE_EQUIPED_GUNS.GetHashCode ());
			mainMManager.showWeaponScreen();
				}
				else if (gun.gunState == PlayerDataController.GUN_STATE.LOCKED) {
			// The weapon screen is shown before the gun is selected in the shop, and the buy call
			// comes after the selection so that it acts on this gun.
			mainMManager.showWeaponScreen();
			GunItemStats gunItem = weaponShopMenuManager.getGunItemStats(itemId);
			weaponShopMenuManager.OnGunSelected (gunItem.gameObject);
			weaponShopMenuManager.OnBuyWeapon();
		}
				else if (gun.gunState == PlayerDataController.GUN_STATE.EQUIPED) {
			mainMManager.showWeaponScreen();
			GunItemStats gunItem = weaponShopMenuManager.getGunItemStats(itemId);
						weaponShopMenuManager.OnGunSelected (gunItem.gameObject);
			weaponShopMenuManager.OnUpgrade();
		}
			

	}
}
