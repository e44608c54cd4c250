/*
 * Holds game-wide state as static fields that any script can read or change across scenes. Save
 * writes a fixed subset to PlayerPrefs, storing booleans as 0 or 1 ints through SetBool, and then
 * flushes. Load reads the same keys back. The dataSaved marker tells a first launch from later
 * ones: when it is missing, Load keeps the initializer values, flags the tutorial to show and
 * saves them, so later loads find the keys.
 */
using UnityEngine;
public class UserPrefs : MonoBehaviour {
    // info
    public static bool newLevelUnlocked = false;
    public static int welcomeBackRewardLevel = 0;
    public static bool isGameStart = true;
    public static int totalPriceOfAllWeapons = 17650;
    public static bool slowMoUse = false;
    public static bool isMainMenu = false;
    public static bool dataSaved = false;
    public static bool isRestoreTransaction = false;
    public static bool isEmptyTransaction = false;
    public static bool transitionFromBuyGun =false;
    public static string lastPlayDateTime = "0";
    public static string adLastTime = "0";
    public static bool isAmazonBuild = false;
    public static bool isIgnoreAds = false;
    public static Transform playerDeathPos;
    public static bool isBackKeyPressed = false;
    public static bool isBinocolarZoomEnabled = false;
    public static float PlayerDefaultZoomValue = 40.0f;
    /// <summary>
    /// Static initializers run in textual order, so BinocolarZoomValue below starts as a copy of
    /// this, 15. Later changes here do not move it.
    /// </summary>
    public static float BinocolarDefaultZoomValue = 15.0f;
    public static bool isReviveShown = false;
    public static bool isPlayerMovementDisabled = false;

    // Preferences
    public static float BinocolarZoomValue = BinocolarDefaultZoomValue;
    public static int EquipedBinocolar = 0;
    public static int EquipedRadar = 0;
    public static bool isCrouched = false;
    public static float CrouchedFactor = 0.0f;

    // Shield status
    public static int shieldFactor;
    public static float shield;

    public static Vector3 hitRaycastPoint;
    public static Transform firePoint;
    public static GameObject hitGameObject;

    // Player data
    public static bool isAutoFire = false;
    public static float TriggerStatusValue = 0;
	public static float aimSensitivity = 5.0f;
    public static float health=100;
	public static int MAX_HEALTH_VALUE = 100;
	public static int totalHealthKits=0;
	public static float totalShieldValue=100;
	public static int currentShieldType=0;
	public static int totalEnvironments = 4;
	public static int currentEnvironmentNo=0;
	/// <summary>
	/// One entry per environment, the same length (4) as environments, totalMissions and
	/// lastMissionSelected.
	/// </summary>
	public static int[] UnlockEnvLevelsCount={0,6,12,18};
	public static int totalLevelsPlayed=0;
	public static bool isUnlockAll = false;
	public static string[] environments = {"Dust Day","Fort","Dust Night","Green Land"};
	public static int totalLevels=40;
	public static int currentMissionNo =1;
	public static int currentUnlockedLevel = 1;
	public static int[] lastMissionSelected = {1,1,1,1};
	public static int previousMission = 1;
	public static int [] totalMissions = { 20,20,20,20};
    /// <summary>
    /// Sized 4 by 20 from the fields declared above, when the class initializes. Later changes to
    /// those fields don't resize it, and every environment gets the first environment's mission
    /// count.
    /// </summary>
    public static int[,] unlockedLevels = new int[totalEnvironments, totalMissions[0]];
    public static int[,] playedLevels = new int[totalEnvironments, totalMissions[0]];
	public static int lastPlayedLevel=1;
	public static int [] playedLevelsCount = new int[totalEnvironments];
	public static int [] unlockedLevelsCount = new int[totalEnvironments];
	public static int levelNo=1;
	public static bool isMissionCompleted=false;
	public static bool animateMissionScreen = false;
	public static string levelTitle = "Novice";
	public static int[] starsOnMissions = new int[20];
	public static int totalCash=15000;
	public static int totalXp=0;
	public static int totalSkulls=0;
    public static float userEnergy = 1000000;
	public static int zombiesHeadShot = 0;
	/// <summary>
	/// Holds one id; only index 0 is saved and loaded, under the key selectedWeapon.
	/// </summary>
	public static int [] selectedWeapons=new int[]  {1};
	public static int[] unlockedWeapons = new int[7];
	public static int unlockedWeaponsCount=0;
	public static int currentWeaponId=0;
	
	public static int TutorialFlowState=1;
	public static bool isTutorialShow = false;
	public static bool isFirstTutorialCompleted = false;
	
	// Settings
	public static bool isSoundEnabled = true;
	public static bool isMusicEnabled = true;
	public static bool isNotificationEnabled=true;
		
	/// <summary>
	/// Set to the time the class first initializes, as DateTime.ToBinary text.
	/// </summary>
	public static string lastPausedTime = (System.DateTime.Now).ToBinary().ToString();

    //******stats counter variables******//
    public static int totalGernades = 3;
    /// <summary>
    /// Computed once from the initial userEnergy: (100 - 1000000) * 120 = -119988000. It does not
    /// follow later changes to userEnergy.
    /// </summary>
    public static float timeToRefill = (100 - userEnergy) * 120;
    public static int loadingRandomNo = 0;
    public static int timeFreezers = 2;
    public static bool isGoogleSignedIn = false;
    public static bool isRatesUS = false;
    public static bool isFbFan = false;
    public static bool isTwitterAnnouncer = false;
    public static bool isCoinsPurchsed = false;

    public static int totalEnemiesKilled=0;
    public static int totalEnemiesKilledWithSniper =0;
    public static int totalEnemiesKilledWithAssult =0;
    public static int energyRefillCount = 0;
    public static int enemiesHeadShotCount = 0;
    public static int totalGernadeUsed = 0;
    //************************************

    //tutorial variables
    public static bool isTutorialCompleted = false;

    //achievements
    public static int coinsCollected = 0;
    public static int masterSlayer = 0;

    public static void Save(){
		PlayerPrefs.SetFloat("health",health);

		PlayerPrefs.SetFloat("aimSensitivity",aimSensitivity);
		// The marker Load checks to tell a saved profile from a first launch.
		SetBool("dataSaved", true);
		SetBool ("isIgnoreAds", isIgnoreAds);
		SetBool ("isRatesUS", isRatesUS);
		SetBool ("isSoundEnabled", isSoundEnabled);
		SetBool ("isMusicEnabled", isMusicEnabled);
		SetBool ("isFbFan", isFbFan);
		PlayerPrefs.SetString("adLastTime",adLastTime);
		PlayerPrefs.SetString("lastPlayDateTime",lastPlayDateTime);
		PlayerPrefs.SetInt("currentUnlockedLevel",currentUnlockedLevel);
		PlayerPrefs.SetInt("totalEnemiesKilled",totalEnemiesKilled);	

		PlayerPrefs.SetInt("lastPlayedLevel",lastPlayedLevel);		
		PlayerPrefs.SetInt("currentMissionNo",currentMissionNo);
		
		PlayerPrefs.SetInt("levelNo",levelNo);	
		PlayerPrefs.SetInt("welcomeBackRewardLevel",welcomeBackRewardLevel);
		PlayerPrefs.SetInt("selectedWeapon",selectedWeapons[0]);

		// Writes to disk now instead of leaving it to Unity's save when the application quits.
		PlayerPrefs.Save ();
	}
	
	public static void Load(){
		// A missing key reads as 0 through GetBool, so a first launch gives false here.
		dataSaved = GetBool("dataSaved");
		if (!dataSaved) {
			isTutorialShow = true;
			// Writes the initializer defaults as the saved profile; isTutorialShow is not among
			// the saved keys.
			Save();
		}
		else {
			isFbFan = GetBool("isFbFan");
			isRatesUS = GetBool("isRatesUS");
			isIgnoreAds = GetBool ("isIgnoreAds");
			isSoundEnabled = GetBool ("isSoundEnabled");
			isMusicEnabled = GetBool ("isMusicEnabled");
			// Reads without a default give 0 for a missing key, so health and aimSensitivity would
			// become 0. The reads below keep the current value instead. Save writes all these keys
			// together.
			health = PlayerPrefs.GetFloat("health");
			adLastTime = PlayerPrefs.GetString("adLastTime", adLastTime);
			lastPlayDateTime = PlayerPrefs.GetString("lastPlayDateTime", lastPlayDateTime);

			
			aimSensitivity = PlayerPrefs.GetFloat("aimSensitivity");
			levelNo = PlayerPrefs.GetInt("levelNo");
			currentUnlockedLevel=PlayerPrefs.GetInt("currentUnlockedLevel");
			selectedWeapons[0] = PlayerPrefs.GetInt("selectedWeapon", selectedWeapons[0]);
			totalEnemiesKilled = PlayerPrefs.GetInt("totalEnemiesKilled", totalEnemiesKilled);
			lastPlayedLevel = PlayerPrefs.GetInt("lastPlayedLevel", lastPlayedLevel);
			currentMissionNo = PlayerPrefs.GetInt("currentMissionNo", currentMissionNo);
			welcomeBackRewardLevel = PlayerPrefs.GetInt("welcomeBackRewardLevel", welcomeBackRewardLevel);

		}
	}
	public static void SetBool(string key, bool state){
		PlayerPrefs.SetInt(key, state ? 1 : 0);
	}

	public static bool GetBool(string key){
		// Only a stored 1 is true; a missing key or any other value, such as 2, reads false.
		if (PlayerPrefs.GetInt (key) == 1)
						return true;
		else
						return false;
	}
}
