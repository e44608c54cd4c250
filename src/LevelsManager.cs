/*
 * Sets up the scene for the mission in UserPrefs.currentMissionNo when the object wakes. It picks
 * the matching LevelsInfo entry and turns on that level object and one of four environment roots.
 * It copies that entry's damage values onto this component and then gives the player a loadout.
 * Missions 6 and 16 get the vehicle loadout and a camera path. Every other mission gets the
 * generic guns, with the equipped gun's pair of entries adjusted, and player movement starts half
 * a second later.
 */
using UnityEngine;
using Opsive.ThirdPersonController;


public class LevelsManager : MonoBehaviour
{
	/// <summary>
	/// Per-level settings edited in the inspector. Both constructors and Initialize fill the same
	/// four fields, and the properties only read them back.
	/// </summary>
	[System.Serializable]
	public class LevelsDetails
	{
		[SerializeField]protected GameObject level;
		[SerializeField]protected float rifleDamage ;
		[SerializeField]protected float sniperDamage ;
		[SerializeField]protected int EnvNo;
		public LevelsDetails()
		{
		}
		public LevelsDetails(GameObject level,float rifleDamage,float sniperDamage, int environmentNo)
		{
			Initialize(level,rifleDamage,sniperDamage,environmentNo);
		}
		public GameObject Level
		{
			get{return level;}
		}
		public float RifleDamage
		{
			get{return rifleDamage;}
		}
		public float SniperDamage
		{
			get{return sniperDamage;}
		}
		public int envNo
		{
			get{return EnvNo;}
		}
		public void Initialize(GameObject level, float rifleDamage, float sniperDamage,int environmentNo)
		{
			this.level = level;
			this.rifleDamage = rifleDamage;
			this.sniperDamage = sniperDamage;
			EnvNo = environmentNo;
		}	
	}
	public Opsive.ThirdPersonController.Inventory.ItemAmount[] vehicleGun;
	public Opsive.ThirdPersonController.Inventory.ItemAmount[] genericGuns;
    public LevelsDetails[] LevelsInfo;
	[HideInInspector]
	public float rifleDamage;
	[HideInInspector]
	public float sniperDamage;
	/// <summary>
	/// All four environment roots are switched off first, so only the one chosen by the matched
	/// entry's envNo ends up on. An envNo outside 1–4 leaves every environment off.
	/// </summary>
	void Awake()
	{
		SingeltonBase<GameplayController>.Instance.Village.SetActive(false);
		SingeltonBase<GameplayController>.Instance.Desert.SetActive(false);
		SingeltonBase<GameplayController>.Instance.Harbour.SetActive(false);
		SingeltonBase<GameplayController>.Instance.Compound.SetActive(false);

		for ( int i = 0; i < LevelsInfo.Length; i++)
		{
			// Mission numbers are 1-based, so mission 3 selects LevelsInfo[2]. The Level objects
			// of all other non-null entries are switched off.
			if ( i == UserPrefs.currentMissionNo-1)
			{
				LevelsInfo[i].Level.SetActive(true);
				// If no entry matches the mission number, these two fields keep their current
				// values, which are 0 unless set elsewhere.
				rifleDamage = LevelsInfo[i].RifleDamage;
				sniperDamage = LevelsInfo[i].SniperDamage;
				
				if(LevelsInfo[i].envNo == 1 )
				{
					//Village
					SingeltonBase<GameplayController>.Instance.Village.SetActive(true);
				}
				else if(LevelsInfo[i].envNo == 2 )
				{
					//Desert
					SingeltonBase<GameplayController>.Instance.Desert.SetActive(true);
				}
				else if(LevelsInfo[i].envNo == 3 )
				{
					//Harbour
					SingeltonBase<GameplayController>.Instance.Harbour.SetActive(true);
				}
				else if(LevelsInfo[i].envNo == 4 )
				{
					//Compound
					SingeltonBase<GameplayController>.Instance.Compound.SetActive(true);
				}
			}
			else if(LevelsInfo[i] != null)
			{
				LevelsInfo[i].Level.SetActive(false);
			}
			
		}
		// Only missions 6 and 16 count as vehicle levels. Mission 6 turns on camPath1 and mission
		// 16 turns on camPath2.
		if(UserPrefs.currentMissionNo == 6 || UserPrefs.currentMissionNo == 16)
		{
			Constants.isVehicleLevel = true;
			if(UserPrefs.currentMissionNo == 6){
				SingeltonBase<GameplayController>.Instance.camPath1.SetActive(true);
			}
			else{
				SingeltonBase<GameplayController>.Instance.camPath2.SetActive(true);
			}
			SingeltonBase<GameplayController>.Instance.player.GetComponent<Inventory>().DefaultLoadout = vehicleGun;
			// Looks up the object by its exact name in the scene and hides it.
			GameObject.Find("StartBalckout").SetActive(false);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTEMUSIC);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GAMEPLAYSOUND);
		}
		else
		{
			Constants.isVehicleLevel = false;
			SingeltonBase<GameplayController>.Instance.camPath1.SetActive(false);
			Inventory inventory= SingeltonBase<GameplayController>.Instance.player.GetComponent<Inventory>();
			// genericGuns holds two entries per gun ID, starting at index (ID-1)*2. For example,
			// equipped gun ID 3 uses index 4, which gets Equip set, and index 5, which gets Amount
			// set to int.MaxValue.
			genericGuns[(SingeltonBase<PlayerDataController>.Instance.playerData.PlayerEquippedGunID-1)*2+1].Amount = int.MaxValue;
			if(SingeltonBase<PlayerDataController>.Instance.playerData.PlayerNoGunReload>0)
			{
				genericGuns[(SingeltonBase<PlayerDataController>.Instance.playerData.PlayerEquippedGunID-1)*2+1].Amount = int.MaxValue;
			}
			genericGuns[(SingeltonBase<PlayerDataController>.Instance.playerData.PlayerEquippedGunID-1)*2].Equip = true;
			inventory.DefaultLoadout = genericGuns;
			// The player's movement script is enabled 0.5 s later by StartPlayer. The vehicle
			// branch never schedules this.
			Invoke("StartPlayer",0.5f);
			
		}

	}
	void StartPlayer()
	{
		SingeltonBase<GameplayController>.Instance.playerMovement_Script.enabled = true;
	}




}
