/*
 * Applies the saved stats of one gun to the weapon components on this object each time it is
 * enabled: auto aim, projectile spread, firing rate and reload duration. Each instance also adds
 * itself to the static CapacityList when it starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCapacityController : MonoBehaviour {
	[HideInInspector]
	public vp_PlayerInventory m_Inv;
	public vp_UnitType unitType;
	private vp_FPWeapon weapon ;
	private vp_FPWeaponShooter weaponShooter;
	private vp_FPWeaponReloader weaponReloader;
	public static List<PlayerCapacityController> CapacityList = new  List<PlayerCapacityController>();
	private string weaponName = "Bullet";
	public int capacity = 50;
	public int id = 1;
	void Start () {
		CapacityList.Add(this);
	}
	void OnEnable() {
		if (SingeltonBase<PlayerDataController>.Instance) {
			PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
			m_Inv = GetComponentInParent<vp_PlayerInventory>();
			weapon = transform.GetComponent<vp_FPWeapon>();
			weaponShooter = transform.GetComponent<vp_FPWeaponShooter>();
			weaponReloader = transform.GetComponent<vp_FPWeaponReloader>();
			
			if(m_Inv) {
				for (int i = 0; i < m_Inv.m_ItemCapInstances.Count; i++) {
					// Matches the inventory cap whose unit type is named "Bullet" followed by the
					// id, so id 3 matches "Bullet3". The gun's saved record is GunsList[id - 1].
					if (m_Inv.m_ItemCapInstances[i].Type.name == weaponName + id) {
						// The global auto-aim boost forces auto aim on and removes spread; without
						// it, the gun's own saved flag decides.
						if(playerData.isAutoAim) {
							weapon.isAutoAim = true;
							weaponShooter.ProjectileSpread = 0;
						}
						else {
							weapon.isAutoAim =  playerData.GunsList[id- 1].isAutoAim;
						}
						weaponShooter.ProjectileFiringRate = 	playerData.GunsList[id - 1].fireRate;
						if(playerData.isFireRatethirty) {
							// The thirty-percent boost subtracts 30% of the base value. For
							// example, a fireRate of 0.5 becomes 0.5 - 0.15 = 0.35.
							weaponShooter.ProjectileFiringRate -= playerData.GunsList[id - 1].fireRate * 30 / 100;
						}
						weaponReloader.ReloadDuration =  playerData.GunsList[id - 1].reloadTime;
					}
				}
			}
		}
	}
}
