/*
 * Drives a weapon shop screen where a tapped gun card becomes the selected item, and the equip,
 * buy, upgrade and bullet buttons act on that gun's saved entry in the player data at index gunId
 * - 1. Buying and upgrading take two steps: OnBuyWeapon, OnBuybyCashWeapon or OnUpgrade checks
 * funds and opens a confirm screen, then ConfirmBuyOrUpGrade or cancelBuyOrUpGrade closes it. The
 * static card list in GunItemStats is shared with the cards and read to mark the selection and
 * refresh them. With nothing selected, several actions fall back to the card whose gunId matches
 * MainMManager.GunID.
 */
using UnityEngine;
using UnityEngine.UI;
public class WeaponShopManager : MonoBehaviour {

	public  WeaponScreenStatsController weaponScreenStatsController;
	public  MainMManager mainMManager;
	public  GunItemStats playerItem;
	/// <summary>
	/// Cash charged for one bullet purchase; BULLETS_UP_VALUE is the number of bullets added. With
	/// 40 cash, one purchase leaves 25 and adds 30 bullets.
	/// </summary>
	public static int BULLETS_CAST = 15;
	public static int BULLETS_UP_VALUE = 30;
	/// <summary>
	/// The card list is static, so it outlives the objects that filled it; clearing it here drops
	/// entries left from an earlier load. A null list is left alone.
	/// </summary>
	void Awake()
	{
		if(GunItemStats.gunsStateList != null)
		{
			GunItemStats.gunsStateList.Clear();
		}
	}
	/// <summary>
	/// The selection is cleared each time the screen is enabled. OnEquipe and BuyBullets then do
	/// nothing until a gun is tapped, while the other actions fall back to setGunStats.
	/// </summary>
	void OnEnable()
	{
		playerItem=null;
	}
	public void OnGunSelected(GameObject go)
	{
		GunItemStats item=go.GetComponent<GunItemStats>();
		// Tapping the gun that is already selected returns early, with no sound and no refresh. A
		// GameObject without a card clears the selection.
		if(playerItem!=null && item!=null && item.gunId==playerItem.gunId)
		{
			return;
		}
		GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		playerItem=item;

		if(playerItem){
			// gunId is 1-based, so gun 1 reads GunsList[0].
			weaponScreenStatsController.refreshContent(PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1]);
			// Every card gets the selected id so it can show or hide its own selection panel.
			for (int i = 0; i<GunItemStats.gunsStateList.Count; i++) {
				GunItemStats.gunsStateList [i].setSelectedPanel (playerItem.gunId);
			}
		}
	}
	public void OnEquipe()
	{
		// A locked gun cannot be equipped.
		if(playerItem && PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1].gunState!=PlayerDataController.GUN_STATE.LOCKED)
		{
			GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			PlayerData p_playerData = PlayerDataController.Instance.playerData;
			// All equipped guns are set back to UNLOCKED first. If the chosen gun was itself
			// equipped, it becomes UNLOCKED here and is equipped again below, so it stays
			// equipped.
			for (int i = 0; i < p_playerData.GunsList.Length; i++) {
				if(p_playerData.GunsList[i].gunState==PlayerDataController.GUN_STATE.EQUIPED)
				{
					p_playerData.GunsList[i].gunState=PlayerDataController.GUN_STATE.UNLOCKED;
				}
			}
			PlayerGunSerialized gunItem= PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1];
			// An UNLOCKED gun becomes EQUIPED; the gun already equipped was cleared above.
			if(gunItem.gunState==PlayerDataController.GUN_STATE.UNLOCKED)
			{
				gunItem.gunState=PlayerDataController.GUN_STATE.EQUIPED;
				GAManager.Instance.LogDesignEvent("WeaponSelectionMenu:" + gunItem.name + ":Equipped" );
			}
			// The same id is written again after the refresh at the end of this block.
			PlayerDataController.Instance.playerData.PlayerEquippedGunID = playerItem.gunId;
			weaponScreenStatsController.refreshContent(PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1]);
			PlayerDataController.Instance.Save();
			for (int i = 0; i<GunItemStats.gunsStateList.Count; i++) {
				GunItemStats.gunsStateList [i].refreshContents();
			}
			playerItem.refreshContents();
			PlayerDataController.Instance.playerData.PlayerEquippedGunID = playerItem.gunId;
		}
	}
	/// <summary>
	/// Scans the whole GunsList and counts entries whose state is EQUIPED.
	/// </summary>
	int getequipedGunsCount()
	{
		int count = 0;
		PlayerData p_playerData = PlayerDataController.Instance.playerData;
		for (int i = 0; i < p_playerData.GunsList.Length; i++) {
			if(p_playerData.GunsList[i].gunState==PlayerDataController.GUN_STATE.EQUIPED)
			{
				count++;
			}
		}
		return count;
	}
	public void OnUpgrade()
	{
		if(playerItem==null)
		{
			setGunStats();
		}
		if(playerItem)
		{
			GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			PlayerGunSerialized gunItem= PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1];
			// Only checks whether gold covers the current upgrade price; the gold is taken in
			// ConfirmBuyOrUpGrade. When gold is short, the flag is set to true, which marks the
			// out-of-cash screen as a gold shortage; the cash paths set it to false.
			int gunRequireGold=weaponScreenStatsController.getGunUpgradePrice(gunItem);

			if(gunRequireGold<=PlayerDataController.Instance.playerData.getPlayerGold())
			{
				GAManager.Instance.LogDesignEvent("WeaponSelectionMenu:" + gunItem.name + ":Upgrade" );
				// An enum's GetHashCode gives its underlying integer, so the screen is passed as a
				// number.
				mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_WEAPON.GetHashCode());
			}
			 else
			{
				MainMManager.isOutOfGoldScenero=true;
				mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.OUT_OF_CASH.GetHashCode());
			}


		}
	}

	/// <summary>
	/// Sets the static upgrade-ad flag, then asks for the ad placement named rewardedVideo. No gun
	/// stats change here.
	/// </summary>
	public void UpgradeFree()
	{
		UnityAdsHelper.isUpgradeAd = true;
		UnityAdsHelper.ShowAd ("rewardedVideo");
	}
	public void BuyBullets(){
		if(playerItem)
		{
			GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			PlayerGunSerialized gunItem= PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1];
			if(BULLETS_CAST<=PlayerDataController.Instance.playerData.getPlayerCash())
			{
				// setPlayerCash takes a signed amount, so passing the negative price deducts it.
				PlayerDataController.Instance.playerData.setPlayerCash(-BULLETS_CAST);
				gunItem.totalBullets = gunItem.totalBullets+BULLETS_UP_VALUE;
				mainMManager.PlayerBulletsCase(BULLETS_CAST);
				PlayerDataController.Instance.Save();
				GAManager.Instance.LogDesignEvent("WeaponSelectionMenu:Bullets:Buy" );
				weaponScreenStatsController.refreshContent(PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1]);
			}
			else
			{
				MainMManager.isOutOfGoldScenero=false;
				mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.OUT_OF_CASH.GetHashCode());
			}
		}
	}
	public void OnBuyWeapon()
	{
		if(playerItem==null)
		{
			setGunStats();
		}
		if(playerItem)
		{
			GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			PlayerGunSerialized gunItem= PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1];
			int gunRequireGold=weaponScreenStatsController.getGunUpgradePrice(gunItem);

			if(gunRequireGold<=PlayerDataController.Instance.playerData.getPlayerGold())
			{
				// The payment method is stored on the card so ConfirmBuyOrUpGrade knows which
				// currency to charge. OnUpgrade leaves it as it is because it is read only for
				// locked guns.
				playerItem.isBuyByCash=false;
				mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_WEAPON.GetHashCode());
				GAManager.Instance.LogDesignEvent("WeaponSelectionMenu:" + gunItem.name + ":Buy" );
			}
			else
			{
				MainMManager.isOutOfGoldScenero=true;
				mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.OUT_OF_CASH.GetHashCode());
			}
		}		
	}
	public void OnBuybyCashWeapon()
	{
		if(playerItem==null)
		{
			setGunStats();
		}
		if(playerItem)
		{
			GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			PlayerGunSerialized gunItem= PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1];
			int gunRequireCash=weaponScreenStatsController.getGunCashPrice(gunItem);

			if(gunRequireCash<=PlayerDataController.Instance.playerData.getPlayerCash())
			{
				
				playerItem.isBuyByCash=true;
				mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_WEAPON.GetHashCode());
				GAManager.Instance.LogDesignEvent("WeaponSelectionMenu:" + gunItem.name + ":Buy" );
			}
			else
			{
				MainMManager.isOutOfGoldScenero=false;
				mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.OUT_OF_CASH.GetHashCode());
			}
		}		
	}
	public void ConfirmBuyOrUpGrade()
	{
		if(playerItem==null)
		{
			setGunStats();
		}
		if(playerItem)
		{
			GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			mainMManager.hideSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_WEAPON.GetHashCode());
			PlayerGunSerialized	gunItem= PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1];
			// A locked gun is a purchase: it is charged in cash or gold according to isBuyByCash
			// and then unlocked. Any other state is an upgrade, paid in gold.
			if(gunItem.gunState== PlayerDataController.GUN_STATE.LOCKED)
			{
				if(playerItem.isBuyByCash)
				{
					
					PlayerDataController.Instance.playerData.setPlayerCash(-weaponScreenStatsController.getGunCashPrice(gunItem));
					gunItem.gunState= PlayerDataController.GUN_STATE.UNLOCKED;
				}
				else
				{
					PlayerDataController.Instance.playerData.setPlayerGold(-weaponScreenStatsController.getGunUpgradePrice(gunItem));
					gunItem.gunState= PlayerDataController.GUN_STATE.UNLOCKED;
				}
				GAManager.Instance.LogDesignEvent("WeaponSelectionMenu:" + gunItem.name + ":Buy:Yes" );
			}
			else
			{
				GAManager.Instance.LogDesignEvent("WeaponSelectionMenu:" + gunItem.name + ":Upgrade:Yes" );
				// The price is read before UpgradeGun raises gunLevel, so the charge matches the
				// level the player confirmed.
				PlayerDataController.Instance.playerData.setPlayerGold(-weaponScreenStatsController.getGunUpgradePrice(gunItem));
				UpgradeGun(gunItem);
			}
			mainMManager.RefreshPlayerData();
			PlayerDataController.Instance.Save();
			weaponScreenStatsController.refreshContent(PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1]);
			playerItem.refreshContents();
		}
	}
	/// <summary>
	/// Each stat changes by the percentage for the current level, and accuracy is lowered rather
	/// than raised. gunLevel is incremented last so all four stats use the same percentage.
	/// </summary>
	public void UpgradeGun(PlayerGunSerialized gunItem)
	{
				gunItem.capicty+=getUpgradeValue(gunItem,gunItem.capicty);
				gunItem.damage+=getUpgradeValue(gunItem,gunItem.damage);
				gunItem.fireRate+=getUpgradeValue(gunItem,gunItem.fireRate);
				gunItem.accuracy-=getUpgradeValue(gunItem,gunItem.accuracy);
				gunItem.gunLevel+=1;
	}
	/// <summary>
	/// The confirm screen is hidden even with no selection. Nothing is charged; only the declined
	/// buy or upgrade is logged.
	/// </summary>
	public void cancelBuyOrUpGrade()
	{
		mainMManager.hideSubScreen(MainMManager.SUB_SCREEN_NAMES.CONFIRM_BUY_WEAPON.GetHashCode());
		if(playerItem){
			PlayerGunSerialized gunItem= PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1];
			if(gunItem.gunState== PlayerDataController.GUN_STATE.LOCKED)
			{
				GAManager.Instance.LogDesignEvent("WeaponSelectionMenu:" + gunItem.name + ":Buy:No" );
			}
			else
			{
				GAManager.Instance.LogDesignEvent("WeaponSelectionMenu:" + gunItem.name + ":Upgrade:NO" );
			}
		}
	}

	/// <summary>
	/// Levels 0 to 4 map to 5, 10, 15, 25 and 40 percent, and any other level gives 0. Integer
	/// division truncates: a value of 30 at level 1 gives 300/100 = 3, while 18 at level 0 gives
	/// 90/100 = 0, so small stats may not grow.
	/// </summary>
	int getUpgradeValue(PlayerGunSerialized playerGun,int Value)
	{
		int upgradeValue=0;
		if(playerGun.gunLevel == 0)
		{
			upgradeValue=(Value *5)/100;
		}
		else if(playerGun.gunLevel == 1)
		{
			upgradeValue=(Value *10)/100;
		}
		else if(playerGun.gunLevel == 2)
		{
			upgradeValue=(Value *15)/100;
		}
		else if(playerGun.gunLevel == 3)
		{
			upgradeValue=(Value *25)/100;
		}
		else if(playerGun.gunLevel == 4)
		{
			upgradeValue=(Value *40)/100;
		}
		return upgradeValue;

	}
	/// <summary>
	/// Uses the same level table without truncation: 0.5 at level 3 gives 0.125.
	/// </summary>
	float getUpgradeValue(PlayerGunSerialized playerGun,float Value)
	{
		float upgradeValue=0;
		if(playerGun.gunLevel == 0)
		{
			upgradeValue=(Value *5f)/100f;
		}
		else if(playerGun.gunLevel == 1)
		{
			upgradeValue=(Value *10f)/100f;
		}
		else if(playerGun.gunLevel == 2)
		{
			upgradeValue=(Value *15f)/100f;
		}
		else if(playerGun.gunLevel == 3)
		{
			upgradeValue=(Value *25f)/100f;
		}
		else if(playerGun.gunLevel == 4)
		{
			upgradeValue=(Value *40f)/100f;
		}
		return upgradeValue;
		
	}
	/// <summary>
	/// Refreshes every card, then the stats panel only if a gun is selected.
	/// </summary>
	public void refreshAllWeaponStats()
	{
		for (int i = 0; i<GunItemStats.gunsStateList.Count; i++) {
			GunItemStats.gunsStateList[i].refreshContents();
		}
		if(playerItem)
		{
			weaponScreenStatsController.refreshContent(PlayerDataController.Instance.playerData.GunsList[playerItem.gunId - 1]);
		}
	}

	/// <summary>
	/// Returns the first card with a matching id, or null when none matches.
	/// </summary>
	public GunItemStats getGunItemStats(int id)
	{
		for (int i = 0; i<GunItemStats.gunsStateList.Count; i++) {
			if(id==GunItemStats.gunsStateList[i].gunId)
			{
				return GunItemStats.gunsStateList[i];
			}
		}
		return null;
	}
	/// <summary>
	/// Scans the whole list, so if several cards match, the last one wins. If none matches,
	/// playerItem is left unchanged, and it stays null when this is called as a fallback.
	/// </summary>
	public void setGunStats()
	{
		for (int i = 0; i<GunItemStats.gunsStateList.Count; i++) {
			if(GunItemStats.gunsStateList[i].gunId==MainMManager.GunID)
			{
				playerItem=GunItemStats.gunsStateList[i];
			}
		}
	}
}
