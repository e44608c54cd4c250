/*
 * Serializable save record for the player: gold, cash, experience, rank, consumables, shield,
 * boost flags and per-gun state. PlayerDataController writes and reads it whole with
 * BinaryFormatter. The private counters are read through getters. Their set methods add the given
 * value instead of replacing it, so a negative value subtracts.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerData  {

	private long PlayerGold = 100;

	private long PlayerCash = 100;

	private long PlayerExpPoints ;
	
	private int PlayerRank = 1;

	private int PlayerMedKits = 1;

	public int PlayerEquippedGunID = 2;

	private int PlayerGernades = 2;

	public int PlayerNoGunReload = 0;

	public int PlayerDamageIncrease = 0;

	public int PlayerShieldCount = 0;
	
	public int PlayerSheildLevel = 0;

	public bool PlayerShieldEnable = false;

	public float PlayerSheildValue = 1.0f;
	
	public float MAX_SHIELD_VALUE =  20f;

	public bool  isNoReload = false;
	
	public bool isInfiniteBullets = false;
	
	public bool isfiftyPercentDamage = false;
	
	public bool isFireRatethirty = false;
	
	public bool isDoubleCash = false;
	
	public bool  isAutoAim = false;

	public int tutorialState = 0;

	public bool autoFire;

	public int lastCompletedLevel = 1;

	public int gameVersion = 1;

	[SerializeField]
	public PlayerGunSerialized [] GunsList ;

	public bool isGunSwape = false;

	public int lastSelectedGun = 3;

	/// <summary>
	/// ModeController clears these four flags at the start of every mission scene.
	/// </summary>
	public bool isSlomoAvailable = false;

	public bool isShockWavAvailable = false;

	public bool is30HealthAvailable =false;

	public bool is50DamageAvailable =false;

	public long getPlayerGold() {
		return PlayerGold;
	}
	public long getPlayerCash() {
		return PlayerCash;
		
	}

	public int getPlayerRank() {
		return PlayerRank;
	}

	public int getPlayerMedKits() {
		return PlayerMedKits;
	}

	public int getPlayerGernades() {
		return PlayerGernades;
	}

	public long getPlayerExperiencePoints () {
		return PlayerExpPoints;
	}

	/// <summary>
	/// Adds to the total; for example, 100 gold and a call with -30 leave 70. There is no floor
	/// here, unlike the med kit setter.
	/// </summary>
	public void setPlayerGold(long value) {
		PlayerGold+=value;
	}
	
	public void setPlayerCash(long value) {
		PlayerCash+=value;
	}

	public void setPlayerRank(int value) {
		PlayerRank+=value;
	}

	/// <summary>
	/// A change that would take the count below zero is not applied.
	/// </summary>
	public void setPlayerMedKits(int value) {
		// For example, with 1 kit a change of -2 would give -1, so it is dropped and the count
		// stays 1.
		if (PlayerMedKits + value >= 0) {
						PlayerMedKits+=value;
		}
	}

	public void setPlayerGernades(int value) {
		PlayerGernades+=value;
	}

	/// <summary>
	/// Same effect as setPlayerRank(1); RankUpCheck raises the rank through this method.
	/// </summary>
	public void incrementRank() {
		PlayerRank+=1;
	}
	public void setPlayerExperiencePoints (long value) {
		PlayerExpPoints+=value;
	}
	
}
