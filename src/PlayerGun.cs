/*
 * PlayerGun is a component that holds one gun's starting stats as set in the Inspector.
 * PlayerGunSerialized is the matching plain record stored in PlayerData.GunsList, which
 * PlayerDataController.SetDefaultData fills field by field from it; gun_name becomes name.
 */
using UnityEngine;
using System;
public class PlayerGun : MonoBehaviour {

	public int id; 
	public string gun_name;
	public float damage;
	public float fireRate;
	public bool isAutoAim;
	public int capicty;
	public int priceCash;
	public int priceGold; 
	public int unlockRank; 
	public PlayerDataController.GUN_STATE gunState;
	/// <summary>
	/// The component starts at level 1, while the serialized record's field defaults to 0 until
	/// SetDefaultData copies this value into it.
	/// </summary>
	public int gunLevel = 1;
	public string aboutGunMessage;
	public float accuracy;
	public float reloadTime;
	public int totalBullets;
}
[Serializable]
public class PlayerGunSerialized {

	public int id; 
	public string name;
	public float damage;
	public float fireRate;
	public bool isAutoAim;
	public int capicty;
	public int priceCash;
	public int priceGold; 
	public int unlockRank; 
	public PlayerDataController.GUN_STATE gunState;
	public int gunLevel;
	public string aboutGunMessage;
	public float accuracy;
	public float reloadTime;
	public int totalBullets;
}
