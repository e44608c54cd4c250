/*
 * Holds a table of 24 mission setups and the static per-mission stats that gameplay code reads and
 * updates. The component survives scene loads, and Awake builds the table.
 * initializeCurrentMission then binds the scene's Mission to the entry for the current mission
 * number. LoadMission plays that mission, places the player at tagged markers and zeroes the
 * counters, so it must run after initializeCurrentMission. Static methods record shots, hits,
 * kills and head shots and note failure. Completion runs through timed Invoke chains that slow
 * time and finally freeze it once the level-complete state is set.
 */
using UnityEngine;
using Opsive.ThirdPersonController;

public class MissionManager : MonoBehaviour {
	public MissionControler.PlayerPosition playerPosition;
	public GameObject Tutorial1;
	[HideInInspector]
	public GameObject Tutorial2;
	[HideInInspector]
	public GameObject OW_Green;
	[HideInInspector]
	public GameObject OW_Desert1;
	[HideInInspector]
	public GameObject OW_Desert2;
	/// <summary>
	/// getEnvironment returns this object for every mission after the first, whatever environment
	/// number it is given.
	/// </summary>
	public GameObject DUST_Day;
	[HideInInspector]
	public GameObject DUST_Night;

	/// <summary>
	/// Set by initializeCurrentMission from the scene's Mission component. Every static accessor
	/// below dereferences it, so they only work after that call.
	/// </summary>
	public static Mission currentMission;
	private static int localZombiesCount;
	/// <summary>
	/// Indexed by mission number minus one, so mission 1 reads entry 0 and mission 24 reads entry
	/// 23.
	/// </summary>
	public static MissionControler.MissionInfo[] mission;
	/// <summary>
	/// Set by attackHitReceived; ResetCurrentMissionStats leaves it as it is.
	/// </summary>
	public static bool isHitByZombie;
	public static int headShots;
	public static int totalKills;
	/// <summary>
	/// Kept as float, so a ratio such as totalHits / totalShots divides without integer truncation:
	/// 7 hits over 10 shots gives 0.7 rather than 0.
	/// </summary>
	public static float totalShots;
	public static float totalHits;
	public static bool isMiniMissionComplete = true;
	/// <summary>
	/// Set by LastBulletAnimation and by IncrimentTotalKills on the final objective kill; nothing
	/// shown here clears it.
	/// </summary>
	public static bool LastBullet;
	/// <summary>
	/// Stays empty until attackHitReceived or setMissionFailedReason writes a reason, and
	/// ResetCurrentMissionStats empties it again.
	/// </summary>
	public static string missionFailedReason=string.Empty;

	void Awake(){
		// Because the object outlives scene loads, the table built next stays available when each
		// new scene asks for its mission.
		DontDestroyOnLoad(this);	// This will prevent from destroying in any scene.
		InitializeMissions ();
	}

	public void InitializeMissions() {
		// Has exactly 24 slots, so UserPrefs.currentMissionNo must be from 1 to 24 when a mission
		// is picked by currentMissionNo - 1.
		mission = new MissionControler.MissionInfo[24];
		// Every entry gets this same name, built from the mission number at the time the table is
		// built. LoadMission builds its own level name from currentMissionNo - 1 instead.
		string map_name ="level" + UserPrefs.currentMissionNo;

		// Weapon ids are stored as the ITEM_ID enum value plus one, so an enum value of 0 would be
		// stored as 1.
		mission[0] = new MissionControler.MissionInfo (map_name, 300, MissionControler.MissionType.SURVIVAL, MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false, 100, 3000, 1, new int[] { ((int)MissionControler.ITEM_ID.Ak74) + 1}, 10,"13",true,
			"Mission 01 : Clear the area.", MissionControler.MISSION_DIFFICULTY.EASY,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS },
			new string[]{"1"});

		mission[1] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.SURVIVAL, MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false, 150, 3000, 1,new int[]{((int)MissionControler.ITEM_ID.ScorpionVz61) + 1 },10,"02",true,
			"Mission 02 : Kill all zombies.", MissionControler.MISSION_DIFFICULTY.MEDIUM,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS },
			new string[]{"1"});


		mission[2] = new MissionControler.MissionInfo(map_name, 600, MissionControler.MissionType.SURVIVAL, MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false,  180, 3000, 1,new int[]{((int)MissionControler.ITEM_ID.ScorpionVz61) + 1 },10,"11",true,
			"Mission 03 : Clear the area. Kill all zombies.", MissionControler.MISSION_DIFFICULTY.MEDIUM,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS },
			new string[]{"1"});


		// In every entry the enemy-name array and the string array after it have the same length,
		// one string per name, as here with two of each. Keep them paired when editing.
		mission [3] = new MissionControler.MissionInfo (map_name, 600, MissionControler.MissionType.ASSUALT, MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false, 210, 3000, 1,new int[]{((int)MissionControler.ITEM_ID.SMGV6) + 1 },10,"03",true,
			"Mission 04 : Clear the area for the survivors.", MissionControler.MISSION_DIFFICULTY.MEDIUM,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"1","1"});

		mission [4] = new MissionControler.MissionInfo (map_name, 300,MissionControler.MissionType.ASSUALT, MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false, 250, 5000, 1,new int[]{((int)MissionControler.ITEM_ID.SMGV6) + 1 },10,"12",true,
			"Mission 05 : Survive! Or appease the Monster Zombie", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS },
			new string[]{"2"});

		mission [5] = new MissionControler.MissionInfo (map_name,300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.MEDIUM, true, MissionControler.MissionTime.DAY,  false, 300, 3500, 1,new int[]{((int)MissionControler.ITEM_ID.SMGV6) + 1 },10,"13",true,
			"Mission 06 : Hunt all zombies.", MissionControler.MISSION_DIFFICULTY.MEDIUM,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"1","2"});


		mission [6] = new MissionControler.MissionInfo (map_name, 300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.MEDIUM, true, MissionControler.MissionTime.DAY, false, 350, 3500, 1,new int[]{((int)MissionControler.ITEM_ID.Ak74) + 1 },10,"07",true,
			"Mission 07 : Everyone is depending on you. Kill all zombies.", MissionControler.MISSION_DIFFICULTY.MEDIUM,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"2", "2"});

		mission [7] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.ASSUALT,  MissionControler.EnemyFireRateLevel.MEDIUM, true, MissionControler.MissionTime.DAY,  false, 450, 3500, 1,new int[]{((int)MissionControler.ITEM_ID.Ak74) + 1 },10,"14",true,
			"Mission 08 : BOSS BATTLE .", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"2", "2"});

		mission [8] = new MissionControler.MissionInfo (map_name, 300, MissionControler.MissionType.SURVIVAL, MissionControler.EnemyFireRateLevel.MEDIUM, true, MissionControler.MissionTime.DAY, false, 500, 3500, 1,new int[]{((int)MissionControler.ITEM_ID.Ak74) + 1 },10,"04",true,
			"Mission 09 : Zombies have done enough destruction. Execute them.", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"2", "2"});

		mission [9] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.MEDIUM, true, MissionControler.MissionTime.DAY,  false, 600, 3500, 1,new int[]{((int)MissionControler.ITEM_ID.SHOT_GUN_ADVANCE) + 1 },10,"09",true,
			"Mission 10 : Kill all zombies ", MissionControler.MISSION_DIFFICULTY.MEDIUM,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS },
			new string[]{"5"});

		mission [10] = new MissionControler.MissionInfo(map_name,300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY,  false, 750, 4000, 1,new int[]{((int)MissionControler.ITEM_ID.SHOT_GUN_ADVANCE) + 1 },10,"08",true,
			"Mission 11 : It's time to eradicate all zombies from the face of the earth.", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"3","3"});


		mission [11] = new MissionControler.MissionInfo (map_name, 300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false, 900, 4000, 1,new int[]{((int)MissionControler.ITEM_ID.SHOT_GUN_ADVANCE) + 1 },10,"10",true,
			"Mission 12 : Fight your way through the zombies", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"4","2"});

		mission [12] = new MissionControler.MissionInfo(map_name,300, MissionControler.MissionType.ASSUALT,  MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false, 1200, 4000, 1,new int[]{((int)MissionControler.ITEM_ID.SHOT_GUN_ADVANCE) + 1 },10,"04",true,
			"Mission 13 : Either kill them or become their prey.", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS },
			new string[]{"5"});
	
		mission [13] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false, 1500, 4000, 1,new int[]{((int)MissionControler.ITEM_ID.Ak74) + 1 },10,"14",true,
			"Mission 14 : Massacre all mutants.", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"4","3"});

		mission [14] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false, 1700, 4000, 1,new int[]{((int)MissionControler.ITEM_ID.Colt_M4) + 1 },10,"01",true,
			"Mission 15 : Massacre all mutants.", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS },
			new string[]{"6"});


		mission [15] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false, 2000, 4000, 1,new int[]{((int)MissionControler.ITEM_ID.Rail_Gun) + 1 },10,"11",true,
			"Mission 16 : Hunt and slay all zombies", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"2","4"});

		mission [16] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false, 25, 4000, 1,new int[]{((int)MissionControler.ITEM_ID.Shotgun_SciFi) + 1 },10,"06",true,
			"Mission 17 : Get to the secure area. Kill all zombies who get in your way.", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"4", "3"});

		mission [17] = new MissionControler.MissionInfo (map_name, 240, MissionControler.MissionType.ASSUALT, MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false, 25, 4000, 1,new int[]{((int)MissionControler.ITEM_ID.Shotgun_SciFi) + 1 },10,"09",true,
			"Mission 18 : Wipe out all zombies.", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS },
			new string[]{"7"});

		mission [18] = new MissionControler.MissionInfo(map_name, 210, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false, 25, 4000, 1,new int[]{((int)MissionControler.ITEM_ID.Rail_Gun) + 1 },10,"08",true,
			"Mission 19 : Slaughter them to prevent any more destruction.", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"4","4"});

		mission [19] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.ASSUALT,  MissionControler.EnemyFireRateLevel.SLOW, true, MissionControler.MissionTime.DAY, false, 8, 900, 1,new int[]{((int)MissionControler.ITEM_ID.Rail_Gun) + 1 },10,"13",true,
			"Mission 20 : BOSS BATTLE", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"3","5"});

		mission [20] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false, 5, 750, 1,new int[]{((int)MissionControler.ITEM_ID.SciFi_Rifle) + 1 },10,"08",true,
			"Mission 21 : Show them who is Boss.", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"4","4"});

		mission [21] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false, 6, 760, 1,new int[]{((int)MissionControler.ITEM_ID.SciFi_Rifle) + 1 },10,"10",true,
			"Mission 22 : Find them and destroy them.", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"3","4"});

		mission [22] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.SURVIVAL,  MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false, 6, 780, 1,new int[]{((int)MissionControler.ITEM_ID.SciFi_Rifle) + 1 },10,"04",true,
			"Mission 23 : Wipe out all zombies to make this world peaceful again.", MissionControler.MISSION_DIFFICULTY.HARD,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS,EnemyEnums.Name.BOSS },
			new string[]{"4","3"});

		mission [23] = new MissionControler.MissionInfo(map_name, 300, MissionControler.MissionType.ASSUALT,  MissionControler.EnemyFireRateLevel.FAST, true, MissionControler.MissionTime.DAY, false, 10, 1000, 1,new int[]{((int)MissionControler.ITEM_ID.M_240_LMG) + 1 },10,"14",true,
			"Mission 24 : BOSS BATTLE", MissionControler.MISSION_DIFFICULTY.BOSS,
			new EnemyEnums.Name[]{ EnemyEnums.Name.BOSS },
			new string[]{"7"});

	}
	/// <summary>
	/// Mission 1 gets Tutorial1 whatever env is. Every other mission gets DUST_Day, since case 1
	/// and default return the same object.
	/// </summary>
	GameObject getEnvironment(int env){
		if (UserPrefs.currentMissionNo == 1) {
			return Tutorial1;
		} else {
			switch (env) {
			case 1:
				return DUST_Day;
			default:
				return DUST_Day;
			}
		}
	}
	/// <summary>
	/// Uses currentMission, so initializeCurrentMission must run first. For mission 3 the level
	/// name passed is "level2".
	/// </summary>
	public void LoadMission(){
		currentMission.play ("level"+(UserPrefs.currentMissionNo-1),
			getEnvironment(UserPrefs.currentEnvironmentNo));
		// Assigned MAP just before the check, so the placement block below always runs.
		currentMission.PlayerPosition = MissionControler.PlayerPosition.MAP;
		if (currentMission.PlayerPosition == MissionControler.PlayerPosition.MAP) {
			GameObject player = GameObject.FindGameObjectWithTag ("Player");
			// A PlayerPosition-tagged object must exist, because its transform is read without a
			// null check. The player and the rotation marker are both optional.
			Transform startingPosition = GameObject.FindGameObjectWithTag ("PlayerPosition").transform;
			GameObject startRotationObject = GameObject.FindGameObjectWithTag ("PlayerRotation");

			currentMission.playerPositionTransform = startingPosition;
			if (player) {
				// Each shot the player fires raises OnShoot, which bumps totalShots through
				// IncrimentTotalShots.
				EventHandler.RegisterEvent(player, "OnShoot", IncrimentTotalShots);

				player.transform.rotation=startingPosition.rotation;
				// startingAngle is taken from the position marker's rotation before the optional
				// PlayerRotation marker overrides the facing, so the two can differ.
				Constants.startingAngle =player.transform.rotation.eulerAngles.y;

				if (startRotationObject) {
					player.transform.rotation=startRotationObject.transform.rotation;
				}
			
				player.transform.position=startingPosition.position;
			}
		
			
		}

		WeaponController.refreshCurrentWeapon ();
		// Runs last, which also clears GameManager.isGameOver for the fresh attempt.
		ResetCurrentMissionStats ();
	}
	/// <summary>
	/// Builds the table if Awake has not, then binds the scene's Mission to entry currentMissionNo
	/// - 1; mission 5, for example, uses mission[4]. A Mission component must be present in the
	/// scene, since its Initialize is called without a null check.
	/// </summary>
	public void initializeCurrentMission (){
		if (mission == null) {
			InitializeMissions ();
		}
		currentMission = FindObjectOfType<Mission> ();
		currentMission.Initialize (mission [UserPrefs.currentMissionNo-1], this);
		// Kill and point counters are zeroed after Initialize, so any values Initialize set for
		// them are overwritten.
		currentMission.enemyKilled = 0;
		currentMission.TotalEnemiesToKill = 0;
		currentMission.enemyKilledPoints = 0;
		currentMission.TotalEnemiesPointsToKill=0;
	}

	//--------------------Enemy method-----------
	public static void respawnRemainingEnemies(GameObject enemy){
		currentMission.respawnRemainingEnemies (enemy);
	}

	//display enemy kill......
	public static void displayEnemyKill () {
		MenuManager.Instance.displayEnemykillCount ();
	}

	/// <summary>
	/// Marks the player as hit, switches to the death sound and records the reason. It does not end
	/// the mission by itself.
	/// </summary>
	public static void attackHitReceived(){
		Debug.Log("mission failed: Suggestions inline");
		isHitByZombie = true;
		GameManager.Instance.ChangeState(GameManager.SoundState.PLAYERDEATHSOUND);
		missionFailedReason="Attacked by enemy";
	}


	//------------------------------Mission-----------
	public static MissionControler.MissionType getMissionType (){
		return currentMission.MissionType;
	}
	public static MissionControler.EnemyFireRateLevel getEnemyFireRateLevel (){
		return currentMission.enemyFireRate;
	}

	/// <summary>
	/// Does nothing while the last-bullet animation plays or once the level is already complete, so
	/// repeated Invoke calls finish the level only once. Setting timeScale to 0 then stops scaled
	/// time and any scaled-time Invoke still pending.
	/// </summary>
	public void CompleteMission() {
		if (GameManager.Instance.GetCurrentGameState() != GameManager.GameState.LASTBULLETANIMATION 
			&& GameManager.Instance.GetCurrentGameState() != GameManager.GameState.LEVELCOMPLETE) {
			GameManager.Instance.ChangeState(GameManager.SoundState.LEVELSUCCESSSOUND);
			GameManager.Instance.SetCurrentGameState (GameManager.GameState.LEVELCOMPLETE);
			MenuManager.Instance.showMissionEnd ();
			Time.timeScale = 0.0f;
		}
	}

	/// <summary>
	/// Vehicle levels finish sooner. Other levels first start the player's win coroutine and allow
	/// a longer delay before completing.
	/// </summary>
	public void Celebartions(){
		if(Opsive.ThirdPersonController.Constants.isVehicleLevel){
			Invoke ("CompleteMission", 2.5f);
		}
		else{
			StartCoroutine (GameplayController.Instance.playerMovement_Script.DoWin ());
			Invoke ("CompleteMission", 6.5f);
		}
	}
	/// <summary>
	/// Invoke delays use scaled time, so at 0.5 the 0.5 s wait lasts about 1 real second. If the
	/// scale stays at 0.5, the 2.5 s or 6.5 s delay in Celebartions becomes about 5 or 13 real
	/// seconds.
	/// </summary>
	public void waitBeforeCompleteMission() {
		Time.timeScale = 0.5f;
		Invoke ("Celebartions", 0.5f);
	}
	public void waitForBossLevelCompleteMission(){
		// At a scale of 0.7, the 4.5 s delay lasts about 6.4 real seconds before CompleteMission
		// runs.
		Time.timeScale = 0.7f;
		Invoke ("CompleteMission", 4.5f);
	}
	
	public static void LastBulletAnimation(){
		// While this state holds, CompleteMission does nothing.
		GameManager.Instance.ChangeState(GameManager.GameState.LASTBULLETANIMATION);
		LastBullet = true;
	}
	public static void LastGernadeAnimation(){
		GameManager.Instance.ChangeState (GameManager.GameState.LASTGERNADEANIMATION);
	}
	public static void IncrimentHeadShot(){
		headShots++;
		// Also raises the saved lifetime count, which ResetCurrentMissionStats does not clear.
		UserPrefs.enemiesHeadShotCount++;
	}
	
	public static void IncrimentTotalKills(){
		totalKills++;
		UserPrefs.totalEnemiesKilled++;
		// Compares the mission's own kill counters, not totalKills, and initializeCurrentMission
		// sets both to 0. When they match on an objective mission, it flags the last bullet and
		// slows time to 0.35.
		if (currentMission.enemyKilled == currentMission.TotalEnemiesToKill && 
		    currentMission.IsObjective) {
			LastBullet =true;
			Time.timeScale = 0.35f;
		}
	}
	
	public static void IncrimentTotalShots(){
		totalShots++;
	}
	public static void IncrimentTotalHits(){
		totalHits++;
	}
	
	/// <summary>
	/// Clears only the per-mission counters. The UserPrefs totals, isHitByZombie and LastBullet
	/// keep their values.
	/// </summary>
	public static void ResetCurrentMissionStats(){
		GameManager.isGameOver = false;
		headShots = 0;
		totalKills = 0;
		totalShots = 0;
		totalHits = 0;
		missionFailedReason=string.Empty;
	}
	public static GameObject getCurrentLevelPrefab(){
		// Forwards to currentMission, so it needs initializeCurrentMission to have run.
		return currentMission.getLevelPrefab ();
	}
	public static void setMissionFailedReason(){
		// Overwrites any earlier reason, including the one set by attackHitReceived.
		missionFailedReason= "You could not survive";
	}
}
