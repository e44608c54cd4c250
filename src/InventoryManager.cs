using UnityEngine;

/// <summary>
/// The inventory screen before a mission: its tiles sell boosts and armour (through a confirm
/// popup) and med-kits and grenades (at once). Boosts and armour upgrades cost gold; armour,
/// med-kits and grenades cost cash.
/// </summary>
public class InventoryManager : MonoBehaviour {

	/// <summary>
	/// In the order of the boost flags in PlayerData.
	/// </summary>
	public enum BOOST_TYPES {
		NO_RELOAD,
		INFINITE_BULLETS,
		FIFTY_DAMAGE,
		THIRTY_FIRE_RATE,
		DOUBLE_CASH,
		AUTO_AIM
	}

	public MainMManager mainMManager;
	/// <summary>
	/// The recommended gun's button; its child label says what a tap does.
	/// </summary>
	public GameObject recommendedGunBtn;
	/// <summary>
	/// The tile chosen last; the confirm popups read it.
	/// </summary>
	[HideInInspector]
	public PlayerItemBoost playerItemBoost;
	[HideInInspector]
	public SheildItem sheildItem;

	void OnEnable () {
		setBoosts ();
	}

	/// <summary>
	/// A tap on a tile.
	/// </summary>
	public void OnItemSelected (GameObject item) {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		playerItemBoost = item.GetComponent<PlayerItemBoost> ();
		sheildItem = item.GetComponent<SheildItem> ();
		if (playerItemBoost) {
			mainMManager.ShowSubScreen (MainMManager.SUB_SCREEN_NAMES.BOOST_CONFIRM.GetHashCode ());
		} else if (sheildItem) {
			mainMManager.ShowSubScreen (MainMManager.SUB_SCREEN_NAMES.BUY_SHEILD.GetHashCode ());
		} else {
			PlayerItem playerItem = item.GetComponent<PlayerItem> ();
			PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
			if (pay (playerItem.itemPrice, false)) {
				if (playerItem.isGernadeItem) {
					playerData.setPlayerGernades (playerItem.itemCount);
				} else {
					playerData.setPlayerMedKits (playerItem.itemCount);
					playerItem.totalItems.text = "" + playerData.getPlayerMedKits ();
				}
				bought ();
			}
		}
	}

	/// <summary>
	/// The OK of both confirm popups.
	/// </summary>
	public void ConfirmBuy () {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		if (playerItemBoost) {
			mainMManager.hideSubScreen (MainMManager.SUB_SCREEN_NAMES.BOOST_CONFIRM.GetHashCode ());
			if (pay (playerItemBoost.itemPrice, true)) {
				switch (playerItemBoost.boostType) {
				case BOOST_TYPES.NO_RELOAD:
					playerData.isNoReload = true;
					break;
				case BOOST_TYPES.INFINITE_BULLETS:
					playerData.isInfiniteBullets = true;
					break;
				case BOOST_TYPES.FIFTY_DAMAGE:
					playerData.isfiftyPercentDamage = true;
					break;
				case BOOST_TYPES.THIRTY_FIRE_RATE:
					playerData.isFireRatethirty = true;
					break;
				case BOOST_TYPES.DOUBLE_CASH:
					playerData.isDoubleCash = true;
					break;
				case BOOST_TYPES.AUTO_AIM:
					playerData.isAutoAim = true;
					break;
				}
				bought ();
			}
		} else {
			mainMManager.hideSubScreen (MainMManager.SUB_SCREEN_NAMES.BUY_SHEILD.GetHashCode ());
			if (pay (sheildItem.price, sheildItem.isUpgarde)) {
				// Buying gives level 1 and refills; an upgrade raises the level and refills.
				if (sheildItem.isUpgarde || playerData.PlayerSheildLevel == 0) {
					playerData.PlayerSheildLevel++;
				}
				playerData.PlayerSheildValue = playerData.MAX_SHIELD_VALUE;
				playerData.PlayerShieldEnable = true;
				bought ();
			}
		}
	}

	/// <summary>
	/// Shows what a tap on the mission's recommended gun does: buy, equip or upgrade it. A gun at
	/// level 5 ignores the tap, so its button is hidden.
	/// </summary>
	public void updateGunBtnStatus () {
		PlayerGunSerialized gun = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList [MissionManager.mission [UserPrefs.currentMissionNo - 1].recommendedItems [0] - 1];
		UILabel label = recommendedGunBtn.GetComponentInChildren<UILabel> ();
		if (gun.gunState == PlayerDataController.GUN_STATE.LOCKED) {
			label.text = "BUY";
		} else if (gun.gunState == PlayerDataController.GUN_STATE.UNLOCKED) {
			label.text = "EQUIP";
		} else {
			label.text = "UPGRADE";
		}
		recommendedGunBtn.SetActive (gun.gunLevel < 5);
	}

	/// <summary>
	/// Takes the price in gold or cash; short of it, opens the out-of-cash popup instead.
	/// </summary>
	bool pay (int price, bool isGold) {
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		if (price > (isGold ? playerData.getPlayerGold () : playerData.getPlayerCash ())) {
			MainMManager.isOutOfGoldScenero = isGold;
			mainMManager.ShowSubScreen (MainMManager.SUB_SCREEN_NAMES.OUT_OF_CASH.GetHashCode ());
			return false;
		}
		if (isGold) {
			playerData.setPlayerGold (-price);
		} else {
			playerData.setPlayerCash (-price);
		}
		return true;
	}

	void bought () {
		SingeltonBase<PlayerDataController>.Instance.Save ();
		mainMManager.RefreshPlayerData ();
		setBoosts ();
		foreach (SheildItem sheild in gameObject.GetComponentsInChildren<SheildItem> ()) {
			sheild.refresh ();
		}
	}

	void setBoosts () {
		foreach (PlayerItemBoost boost in gameObject.GetComponentsInChildren<PlayerItemBoost> ()) {
			boost.disableIfOwned (boost.boostType);
		}
	}
}
