using UnityEngine;

/// <summary>
/// Weapon status of the store screen, from UserPrefs' unlocked and selected weapons (ids 1-based).
/// </summary>
public class StoreMenuStatus : MonoBehaviour {

	/// <summary>
	/// The EQUIP buttons, weapon i+1 at index i; each shows its weapon's status in its label.
	/// </summary>
	public GameObject[] weaponButtons;
	/// <summary>
	/// The BUYSHIELD buttons, shield i+1 at index i; the one worn shows EQUIPPED, the others BUY.
	/// </summary>
	public GameObject[] shieldButtons;

	void Start () {
		SetStatusOfWeapons ();
	}

	/// <summary>
	/// Weapon 1 is the one selected from the start, so it is owned without a purchase; the others
	/// once GameManager.AddWeapon has listed them.
	/// </summary>
	public static bool IsWeaponUnlocked (int weaponNo) {
		return weaponNo == 1 || System.Array.IndexOf (UserPrefs.unlockedWeapons, weaponNo) >= 0;
	}

	public static bool IsWeaponSelected (int weaponNo) {
		return System.Array.IndexOf (UserPrefs.selectedWeapons, weaponNo) >= 0;
	}

	/// <summary>
	/// EQUIPPED, EQUIP or BUY: the text the store and mission buttons show for an item.
	/// </summary>
	public static string WeaponStatus (int weaponNo) {
		if (IsWeaponSelected (weaponNo)) {
			return "EQUIPPED";
		}
		return IsWeaponUnlocked (weaponNo) ? "EQUIP" : "BUY";
	}

	public void SetStatusOfWeapons () {
		for (int i = 0; i < weaponButtons.Length; i++) {
			weaponButtons [i].GetComponentInChildren<UILabel> ().text = WeaponStatus (i + 1);
		}
		for (int i = 0; i < shieldButtons.Length; i++) {
			shieldButtons [i].GetComponentInChildren<UILabel> ().text = UserPrefs.currentShieldType == i + 1 ? "EQUIPPED" : "BUY";
		}
	}

	/// <summary>
	/// Leaving the store for a buy screen ends its tutorial.
	/// </summary>
	public void switchOffTutorialState () {
		UserPrefs.isTutorialShow = false;
	}
}
