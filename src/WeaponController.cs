using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The weapons and items of the store and mission screens, set in the Inspector and kept in the
/// statics once the controller wakes. Item ids count the weapons first, then the health kits, then
/// the shields, so id n is itemsList[n - 1] and a weapon's id is its number.
/// </summary>
public class WeaponController : SingeltonBase<WeaponController> {

	public Weapon[] weapons;
	public HealthKit[] healthKits;
	public Shield[] shields;

	public static Weapon[] weaponsList;
	public static int weaponsCount;
	public static int healthKitCount;
	public static List<object> itemsList;
	/// <summary>
	/// 0-based into weaponsList.
	/// </summary>
	public static int currentWeaponId;
	public static Weapon currentWeapon;

	public bool IsFirstFire;

	public override void Awake () {
		base.Awake ();
		weaponsList = weapons;
		weaponsCount = weapons.Length;
		healthKitCount = healthKits.Length;
		itemsList = new List<object> ();
		itemsList.AddRange (weapons);
		itemsList.AddRange (healthKits);
		itemsList.AddRange (shields);
	}

	public static void refreshCurrentWeapon () {
		currentWeapon = weaponsList [currentWeaponId];
	}
}
