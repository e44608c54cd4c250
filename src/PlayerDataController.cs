/*
 * Singleton that owns the PlayerData save record and keeps it on disk under
 * Application.persistentDataPath. Awake loads the file, or builds defaults from the Inspector's
 * GunsList when there is no file, and then saves at once, so a first launch creates the file. The
 * object survives scene loads. Save writes the whole record each call, and Load reads it back
 * through a binder that admits only the save-data types.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class PlayerDataController : SingeltonBase<PlayerDataController> {

	#region public variables
	[Serializable]
	public enum GUN_STATE { LOCKED,UNLOCKED,EQUIPED };
	#endregion

	#region private variables
	/// <summary>
	/// Appended directly to persistentDataPath, so the leading slash acts as the path separator.
	/// </summary>
	private const string DataFileName = "/zombiehuntindata.dat";
	public PlayerGun [] GunsList;
	[HideInInspector]
	public PlayerData playerData = new PlayerData();
	#endregion

	void Awake () {
		// Load must run before Save; in the other order an existing save would be overwritten with
		// a fresh record.
		Load ();
		Save ();
		DontDestroyOnLoad (gameObject);
	}
	
	void SetDefaultData(){
		// Only the gun list, gameVersion and autoFire are set here. Every other field keeps the
		// value already in playerData, which on a first launch is the field initialiser. Each gun
		// is copied field by field, with gun_name going into name.
		playerData.GunsList = new PlayerGunSerialized[GunsList.Length];
		playerData.gameVersion = 1;
		playerData.autoFire = false;
		for(int i = 0;i<GunsList.Length;i++){
				playerData.GunsList[i] = new PlayerGunSerialized();
				playerData.GunsList[i].capicty = GunsList[i].capicty;
				playerData.GunsList[i].damage = GunsList[i].damage;
				playerData.GunsList[i].fireRate = GunsList[i].fireRate;
				playerData.GunsList[i].gunLevel = GunsList[i].gunLevel;
				playerData.GunsList[i].gunState = GunsList[i].gunState;
				playerData.GunsList[i].id = GunsList[i].id;
				playerData.GunsList[i].isAutoAim = GunsList[i].isAutoAim;
				playerData.GunsList[i].name = GunsList[i].gun_name;
				playerData.GunsList[i].priceCash = GunsList[i].priceCash;
				playerData.GunsList[i].priceGold = GunsList[i].priceGold;
				playerData.GunsList[i].unlockRank = GunsList[i].unlockRank;
				playerData.GunsList[i].aboutGunMessage = GunsList[i].aboutGunMessage;
				playerData.GunsList[i].accuracy = GunsList[i].accuracy;
				playerData.GunsList[i].reloadTime = GunsList[i].reloadTime;
			playerData.GunsList[i].totalBullets = GunsList[i].totalBullets;
				}
	
	}
	
	void ExportData(){
	}
	
	void ImportData() {
	}
	
	void RestoreData(){
		ImportData();
	}
	
	//save data from playerData.
	public void Save(){
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create truncates an existing file, so each save fully replaces the previous one.
		FileStream file = File.Create(Application.persistentDataPath + DataFileName);
		bf.Serialize(file,playerData);
		file.Close();		
	}
	
	//retrieve the data into playerData.
	public void Load(){
		if(File.Exists(Application.persistentDataPath + DataFileName)) {
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new PlayerDataBinder();
			using (FileStream file = File.Open(Application.persistentDataPath + DataFileName,FileMode.Open)) {
				// Loaded data fully replaces the defaults, so later Inspector edits to GunsList do not
				// reach an existing save. A save that cannot be read starts again from the defaults.
				try {
					playerData = (PlayerData)bf.Deserialize(file);
				} catch (SerializationException) {
					SetDefaultData();
				}
			}
			RestoreData();
		}else {
			SetDefaultData();
		}
	}

	//only the save data types may be read back from the file.
	sealed class PlayerDataBinder : SerializationBinder {
		public override Type BindToType(string assemblyName, string typeName) {
			// Matching is by full type name only and ignores the assembly name. The nested enum's
			// full name has the form PlayerDataController+GUN_STATE, and the array's has the form
			// PlayerGunSerialized[].
			Type[] allowedTypes = { typeof(PlayerData), typeof(PlayerGunSerialized), typeof(PlayerGunSerialized[]), typeof(GUN_STATE) };
			foreach (Type allowedType in allowedTypes) {
				if (allowedType.FullName == typeName) {
					return allowedType;
				}
			}
			// Load catches this exception and starts from the defaults.
			throw new SerializationException("Unexpected type in save data: " + typeName);
		}
	}
}
