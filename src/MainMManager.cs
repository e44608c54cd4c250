using UnityEngine;

/// <summary>
/// The main menu (NewMenus/ZMainMenu): its screens, the popups over them (sub-screens), and the
/// player's gold, cash and rank.
/// </summary>
public class MainMManager : MonoBehaviour {

	public enum SCREEN_NAMES {
		MAIN,
		WEAPON_SHOP,
		LEVEL_MAP,
		INVENTORY
	}

	public enum SUB_SCREEN_NAMES {
		CONFIRM_BUY_WEAPON,
		OUT_OF_CASH,
		UNSUCCESSFUL_PURCHASE,
		CHANGE_EQUIPED_GUNS,
		PURCHASE_SUCCESSFUL,
		VIDEO_REWARD,
		NO_VIDEO_REWARD,
		RANK_UP,
		BOOST_CONFIRM,
		BUY_SHEILD
	}

	/// <summary>
	/// The gun the weapon screen shows, 1-based into GunsList.
	/// </summary>
	public static int GunID = 2;
	/// <summary>
	/// Set when the out-of-cash popup opens: true when gold ran short, false when cash did.
	/// </summary>
	public static bool isOutOfGoldScenero;

	// Indexed by SCREEN_NAMES.
	public GameObject[] screens;
	// Indexed by SUB_SCREEN_NAMES.
	public GameObject[] subScreens;
	public UILabel goldLabel;
	public UILabel cashLabel;
	public UILabel rankLabel;
	public UILabel unsuccessfulPurchaseText;
	public WeaponShopManager weaponShopManager;
	public GameObject welcomeBack;
	/// <summary>
	/// Cash a finished reward video gives.
	/// </summary>
	public int videoRewardCash;

	void Start () {
		RefreshPlayerData ();
		// The first main menu of a launch welcomes back, with a reward, a player whose last launch
		// was a day or more ago.
		if (UserPrefs.isGameStart) {
			UserPrefs.isGameStart = false;
			long lastPlay = long.Parse (UserPrefs.lastPlayDateTime);
			welcomeBack.SetActive (lastPlay != 0 && (System.DateTime.Now - System.DateTime.FromBinary (lastPlay)).TotalDays >= 1);
			UserPrefs.lastPlayDateTime = System.DateTime.Now.ToBinary ().ToString ();
			UserPrefs.Save ();
		}
		// A rank reached in a mission is shown when the main menu next opens; closing the
		// panel pays its rewards.
		if (SingeltonBase<PlayerRankController>.Instance.isRankUp) {
			ShowSubScreen (SUB_SCREEN_NAMES.RANK_UP.GetHashCode ());
		}
	}

	public void RefreshPlayerData () {
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		goldLabel.text = playerData.getPlayerGold ().ToString ();
		cashLabel.text = playerData.getPlayerCash ().ToString ();
		rankLabel.text = playerData.getPlayerRank ().ToString ();
	}

	public void ShowSubScreen (int subScreen) {
		subScreens [subScreen].SetActive (true);
	}

	public void hideSubScreen (int subScreen) {
		subScreens [subScreen].SetActive (false);
	}

	/// <summary>
	/// Shows one screen and hides the others; open popups stay.
	/// </summary>
	public void switchToScreen (int screen) {
		for (int i = 0; i < screens.Length; i++) {
			screens [i].SetActive (i == screen);
		}
	}

	public void showWeaponScreen () {
		switchToScreen (SCREEN_NAMES.WEAPON_SHOP.GetHashCode ());
	}

	public void showLevelMap () {
		switchToScreen (SCREEN_NAMES.LEVEL_MAP.GetHashCode ());
	}

	/// <summary>
	/// The inventory's fight button: the loading screen starts the mission chosen on the map.
	/// </summary>
	public void fight () {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
	}

	/// <summary>
	/// The back key: closes the last open popup, or else returns to the main screen.
	/// </summary>
	public void BackHandling () {
		for (int i = subScreens.Length - 1; i >= 0; i--) {
			if (subScreens [i].activeSelf) {
				subScreens [i].SetActive (false);
				return;
			}
		}
		switchToScreen (SCREEN_NAMES.MAIN.GetHashCode ());
	}

	public void showPurchaseSucessfullMenu () {
		ShowSubScreen (SUB_SCREEN_NAMES.PURCHASE_SUCCESSFUL.GetHashCode ());
	}

	public void ShowVideoRewardMenu () {
		SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerCash (videoRewardCash);
		SingeltonBase<PlayerDataController>.Instance.Save ();
		RefreshPlayerData ();
		ShowSubScreen (SUB_SCREEN_NAMES.VIDEO_REWARD.GetHashCode ());
	}

	public void ShowNoVideoRewardMenu () {
		ShowSubScreen (SUB_SCREEN_NAMES.NO_VIDEO_REWARD.GetHashCode ());
	}

	/// <summary>
	/// A finished upgrade video gives the selected gun the weapon shop's next upgrade step, unpaid.
	/// </summary>
	public void UpgradeGunForFree () {
		if (weaponShopManager.playerItem == null) {
			weaponShopManager.setGunStats ();
		}
		weaponShopManager.UpgradeGun (SingeltonBase<PlayerDataController>.Instance.playerData.GunsList [weaponShopManager.playerItem.gunId - 1]);
		SingeltonBase<PlayerDataController>.Instance.Save ();
		weaponShopManager.refreshAllWeaponStats ();
	}

	/// <summary>
	/// Called after bullets are bought for the given cash.
	/// </summary>
	public void PlayerBulletsCase (int cash) {
		RefreshPlayerData ();
	}

	/// <summary>
	/// Pays the rewards of the rank just reached (rankData is 0-based, the rank 1-based); the
	/// bullets go to the equipped gun.
	/// </summary>
	public void giveRankUpRewardsToPlayer () {
		PlayerRankController rankController = SingeltonBase<PlayerRankController>.Instance;
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		RankData reward = rankController.rankData [playerData.getPlayerRank () - 1];
		playerData.setPlayerCash (reward.Cash);
		playerData.setPlayerGold (reward.Gold);
		playerData.GunsList [playerData.PlayerEquippedGunID - 1].totalBullets += reward.bullets;
		rankController.isRankUp = false;
		SingeltonBase<PlayerDataController>.Instance.Save ();
		RefreshPlayerData ();
	}
}
