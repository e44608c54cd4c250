/*
 * Central game hub, reached through Instance. It keeps the current and previous screen state and
 * the last requested sound, and sends screen changes to the menu, ad and sound managers. Start
 * loads saved preferences once and then opens the main menu. Currency and item helpers change
 * saved player values, some through UserPrefs and some through PlayerDataController; the spend
 * helpers open a refill or out-of-skulls screen rather than spend more than the player has. Store
 * results arrive in PurchaseProductResult, and fixed tables map package numbers 1 to 12 to product
 * ids, amounts and prices.
 */
using UnityEngine;

public class GameManager : SingeltonBase<GameManager>
{
	public static bool isGameOver = false;

	/// <summary>
	/// Spinner handed in by PurchaseProductResult and kept here so the delayed destroySpinner call
	/// can find it.
	/// </summary>
	private GameObject spinner;
	public Package[] Packages;
	public Package currentPackage;
	public int RateUsCount;
	/// <summary>
	/// Instance field that starts true; Start clears it so the preference load and launch event run
	/// only the first time Start runs on this object.
	/// </summary>
	private bool gameLaunch = true;
	public static bool isGameComplete;	

	public event StateHandler OnStateChange;
	public delegate void StateHandler (GameState state);
	
	/// <summary>
	/// SetCurrentGameState fills this with the state being left, and ChangeState may then put back
	/// the older value.
	/// </summary>
	private GameState previousGameState;
	private GameState currentGameState;
	/// <summary>
	/// Set just before each SoundManager.PlaySound call in this class; PlaySound itself takes no
	/// argument.
	/// </summary>
	private SoundState currentSoundState;
	
	#region States
	
	/// <summary>
	/// Every screen or popup that ChangeState hands to MenuManager, which decides which of them
	/// count as major screens.
	/// </summary>
	public enum GameState 
	{
		MAINMENU,
		PAUSED,
		GAMEPLAY,
		RATEUS,
		STORE,
		LEVELCOMPLETE,
		LEVELFAIL,
		LEVELSETTINGS,
		LEVELEXIT,
		THANKYOU,
		LOADING,
		MISSIONSSCREEN,
		WEAPONSCREEN,
		MISSIONDETAILSCREEN,
		REFILLENERGY,
		UNLOCKMISSION,
		OUTOFSKULLS,
		OUTOFCASH,
		BUYWEAPON,
		LASTBULLETANIMATION,
		LASTGERNADEANIMATION,
		UNLOCKALLMISSIONS,
		UNLOCKALLWEAPONS,
		LEVELUP,
		BANKSCREEN,
		INVENTORYSCREEN,
		LOCKEDMISSION,
		RESURRECT,
		BUYEQUIPMENT,
		SETTINGS,
		MISSIONSTART,
		BUYPACKAGE,
		BUYCASH,
		REWARDEDVIDEO,
		NOREWARD,
		ENVIRONEMNTS,
		UNLOCK_EPISODE,
		GAMECOMPLETE,
		QUERY_INVENTRY,
		UNLOCK_ALL_EPISODES,
		REVIVE
	}
	
	/// <summary>
	/// Sounds and music commands chosen through the ChangeState overloads; NONE is chosen whenever
	/// the missions screen opens.
	/// </summary>
	public enum SoundState 
	{
		
		BUTTONCLICKSOUND,
		LEVELFAILSOUND,
		LEVELSUCCESSSOUND,
		POPUPSOUND,
		MUTESOUND,
		UNMUTESOUND,
		MUTEMUSIC,
		UNMUTEMUSIC,
		IAPSUCCESSSOUND,
		ENEMYHITSOUND,
		FEMALEZOMBIEHITSOUND,
		ENEMYDEATHSOUND,
		FEMALEZOMBIEDEATHSOUND,
		PLAYERDEATHSOUND,
		CIVILIANSHOUTSOUND,
		EXPLOSIONSOUND,	
		SNIPERFIRESOUND,
		RIFLEFIRESOUND,
		GUNRELOADSOUND,
		LEVELLOADINGCOMPLETE,
		MAINMENU,
		TIMEENDING,
		LETSDOTHIS,
		GAMEPLAYSOUND,
		MENUSSOUND,
		AMBULANCESOUND,
		REFILLENERGY,
		ALARM,
		LEVELUP,
		ENEMYSNIPERFIRE,
		ENEMYASSUALTFIRE1,
		ENEMYASSUALTFIRE2,
		NONE,
		HEARTBEAT,
		TYPEWRITERSHORT,
		TYPEWRITERLONG,
		SLOW_WALK,
		WALK,
		RUN,
		IDLE,
		OBJECTIVE_COMPLETE,
		ARROW_BLINK,
		GLASS_BREAKING_SOUND,
		LAST_ENEMY_DEATH_SOUND,
		BEEP_SOUND,
		PLAYER_HIT,
		COINS_PICK,
		SHOT_GUN_RELOAD_SOUND,
		DOOR_OPEN,
		HEADSHOT,
		VAULT,
		LAST_BULLET_HIT_SOUND,
		MISSION_SUCCESS,
		MISSION_FAIL,
	}
	#endregion
	
	/// <summary>
	/// A failed load is swallowed, so the game still reaches the main menu with whatever values
	/// UserPrefs already holds.
	/// </summary>
	void Start ()
	{
		if (gameLaunch) {
			gameLaunch = false;
			try {
				UserPrefs.Load();
			}catch (System.Exception) { }
			
			GAManager.Instance.LogDesignEvent("GameLaunch:Splash");
		}
		ChangeState (GameState.MAINMENU);
	}
		
	public GameState GetCurrentGameState ()
	{
		return currentGameState;
	}
	
	/// <summary>
	/// Moves the current state into previous before storing the new one, so calling it twice with
	/// STORE leaves both fields at STORE.
	/// </summary>
	public void SetCurrentGameState (GameState state)
	{
		this.previousGameState = currentGameState;
		this.currentGameState = state;
	}
	
	public GameState GetPreviousGameState ()
	{
		return previousGameState;
	}
	
	/// <summary>
	/// Overrides only the previous state; the current state is left as it is.
	/// </summary>
	public void SetPreviousGameState (GameState state)
	{
		previousGameState = state;
	}
	
	public SoundState GetSoundState ()
	{
		return currentSoundState;
	}
	
	void SetSoundState (SoundState state)
	{
		currentSoundState = state;
	}
	
	/// <summary>
	/// The old pair is read first because SetCurrentGameState overwrites previousGameState. Order:
	/// MenuManager clears screens if the target is major, the state is recorded, AdsManager may
	/// show an ad, the missions screen gets its sound, then the menu switches.
	/// </summary>
	public void ChangeState (GameState state)
	{
		GameState previousMenu = previousGameState;
		GameState currentMenu = currentGameState;

		MenuManager.Instance.destroysAllScreensIfMajor (state);
		SetCurrentGameState (state);
		AdsManager.Instance.DisplayAd ();
		// Uses the sound overload, which also plays, so entering the missions screen plays the
		// NONE sound state.
		if (this.currentGameState == GameState.MISSIONSSCREEN) {
			ChangeState (SoundState.NONE);
		}
		MenuManager.Instance.SwitchMenu (state);

		// When neither the screen being left nor the new one is major, previous goes back to its
		// value before the call. Example: previous MAINMENU, current STORE, new BUYCASH; if both
		// are non-major, previous stays MAINMENU rather than becoming STORE.
		if (!MenuManager.Instance.isMajorScreen(currentMenu) && !MenuManager.Instance.isMajorScreen(state)){
			previousGameState = previousMenu;
		}
	}
	
	public void ChangeState (SoundState soundState)
	{
		SetSoundState (soundState);
		SoundManager.Instance.PlaySound ();
	}
	
	/// <summary>
	/// Does nothing for LEVELCOMPLETE while ModeController.levelCompleteMenu is set. Otherwise the
	/// sound is set before the screen change but played after it, so for MISSIONSSCREEN the final
	/// play uses NONE, which ChangeState put in its place.
	/// </summary>
	public void ChangeState (SoundState soundState, GameState gameState)
	{
		if (ModeController.levelCompleteMenu && gameState == GameState.LEVELCOMPLETE)
			return;
		SetSoundState (soundState);
		ChangeState (gameState);
		SoundManager.Instance.PlaySound ();
	}
		
	public void PurchasePackage(string packageName)
	{
		StoreManager.Instance.PurchasePackage(packageName);
	}
	
	/// <summary>
	/// Numbers outside 1 to 12 give an empty product id, which is still passed to the store.
	/// </summary>
	public void PurchasePackage(int packageNo)
	{
		StoreManager.Instance.PurchasePackage(GetPackage(packageNo));
	}
	
	public void Restore()
	{
		StoreManager.Instance.RestoreCompletedTransactions();
	}
	#region Currency
	/// <summary>
	/// Amount goes to setPlayerCash, which SubtractCash also calls with a negated amount; the
	/// player data is saved at once.
	/// </summary>
	public void AddCoins(int coins)
	{
		PlayerDataController.Instance.playerData.setPlayerCash(coins);
		PlayerDataController.Instance.Save();
	}
	
	public void AddGold(int gold)
	{
		PlayerDataController.Instance.playerData.setPlayerGold(gold);
		PlayerDataController.Instance.Save();
	}
	
	/// <summary>
	/// Works on UserPrefs.totalCash, not the PlayerDataController cash used by AddCoins and
	/// SubtractCash, and does not check the balance first.
	/// </summary>
	public void SubtractCoins(int coins)
	{
		UserPrefs.totalCash -= coins;
		UserPrefs.Save();
	}
	
	public void AddSkulls(int skulls)
	{
		UserPrefs.totalSkulls += skulls;
		UserPrefs.Save();
	}
	
	/// <summary>
	/// A cost above the balance sets OUTOFSKULLS without switching menus, loads the out-of-skulls
	/// prefab and returns false; a cost equal to the balance is allowed and leaves zero.
	/// </summary>
	public bool SubtarctSkulls(int skulls)
	{
		if (skulls > UserPrefs.totalSkulls) 
		{
			GameManager.Instance.SetCurrentGameState(GameManager.GameState.OUTOFSKULLS);
			Instantiate(Resources.Load("Menus_/OutOfSkullsScreen"));
			return false;
		}
		
		UserPrefs.totalSkulls -= skulls;
		UserPrefs.Save();
		return true;
	}
	
	/// <summary>
	/// Same check as for skulls, but opening the refill energy screen.
	/// </summary>
	public bool SubtractEnergy(int energy)
	{
		if (energy > UserPrefs.userEnergy) 
		{
			GameManager.Instance.SetCurrentGameState(GameManager.GameState.REFILLENERGY);
			Instantiate(Resources.Load("Menus_/RefillEnergyScreen"));
			return false;
		}
		UserPrefs.userEnergy -= energy;
		// Refill time is 120 per point missing below 100: energy 70 leaves 30 points, giving 3600.
		UserPrefs.timeToRefill = ( 100f - UserPrefs.userEnergy ) * 120f;
		UserPrefs.Save();
		return true;
	}
	
	/// <summary>
	/// On a shortfall no purchase screen opens; a click plays and the game returns to the previous
	/// state.
	/// </summary>
	public bool SubtractCash(int cash)
	{
		if (cash > PlayerDataController.Instance.playerData.getPlayerCash()) 
		{
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.Instance.GetPreviousGameState ());
			return false;
		}
		
		PlayerDataController.Instance.playerData.setPlayerCash(-cash);
		PlayerDataController.Instance.Save();
		return true;
	}
	#endregion
	
	/// <summary>
	/// Writes into the next free slot only when the weapon is not yet unlocked, so repeat calls add
	/// no duplicate; nothing is saved here.
	/// </summary>
	public void AddWeapon(int weaponNo)
	{
		if (!StoreMenuStatus.IsWeaponUnlocked(weaponNo))
		{
			UserPrefs.unlockedWeapons[UserPrefs.unlockedWeaponsCount] = weaponNo;
			UserPrefs.unlockedWeaponsCount++;
		}
	}
	
	/// <summary>
	/// Unlike the skull, coin and med kit helpers, this, AddGrenades and AddFreezers do not save.
	/// </summary>
	public void SetArmor(int armorNo)
	{
		UserPrefs.currentShieldType = armorNo;
	}
	
	public void AddGrenades(int grenades)
	{
		UserPrefs.totalGernades += grenades;
	}
	
	public void AddHealthKits(int healthKits)
	{
		PlayerDataController.Instance.playerData.setPlayerMedKits(healthKits);
		PlayerDataController.Instance.Save();
	}
	
	public void AddFreezers(int freezers)
	{
		UserPrefs.timeFreezers += freezers;
	}
	
	void destroySpinner()
    {
        Destroy(this.spinner);
    }

    /// <summary>
    /// Handles a store result. Every branch destroys the spinner after 1.2 seconds and ends by
    /// giving the unchanged result flag and a message to MenuManager. A fake purchase or a failure
    /// only builds an error message.
    /// </summary>
    public void PurchaseProductResult(string package,bool result, bool isFakePurchase, string InApp_purchaseData, string InApp_signature, GameObject spinnerGO)
    {
        this.spinner = spinnerGO;
        this.Invoke("destroySpinner",1.2f);
		int amount = 0;
		string message = string.Empty;
		if (result == true) {
			if ( !isFakePurchase ) {
				// A real purchase plays the success sound and sets the purchased and ignore-ads
				// flags before any amount is credited.
				SetSoundState(GameManager.SoundState.IAPSUCCESSSOUND);
				SoundManager.Instance.PlaySound();
				UserPrefs.isCoinsPurchsed = true;
				UserPrefs.isIgnoreAds = true;

				// Ids are matched exactly; gold ids go to AddGold and coin ids to AddCoins. An id
				// not listed credits nothing and leaves amount at 0.
				if (package == "com.brilaro.commandosimulator.100gold" ) {
					amount = 100;
					AddGold(100);
				} else if (package == "com.brilaro.commandosimulator.300gold") {
					amount = 300;
					AddGold(300);
				} else if (package == "com.brilaro.commandosimulator.1000gold") {
					amount = 1000;
					AddGold(1000);
				} else if (package == "com.brilaro.commandosimulator.7500gold") {
					amount = 7500;
					AddGold(7500);
				} else if (package == "com.brilaro.commandosimulator.20000gold") {
					amount = 20000;
					AddGold(20000);
				} else if (package == "com.brilaro.commandosimulator.50000gold") {
					amount = 50000;
					AddGold(50000);
				} else if (package == "com.brilaro.shoot.hunt.alligator.100000coins") {
					amount = 100000;
					AddCoins(100000);
				} else if (package == "com.brilaro.shoot.hunt.alligator.250000coins") {
					amount = 250000;
					AddCoins(250000);
				} else if (package == "com.brilaro.shoot.hunt.alligator.650000coins") {
					amount = 650000;
					AddCoins(650000);
				} else if (package == "com.brilaro.shoot.hunt.alligator.2700000coins") {
					amount = 2700000;
					AddCoins(2700000);
				} else if (package == "com.brilaro.shoot.hunt.alligator.8100000coins") {
					amount = 8100000;
					AddCoins(8100000);
				} else if (package == "com.brilaro.shoot.hunt.alligator.18000000coins") {
					amount = 18000000;
					AddCoins(18000000);
				}

                Debug.Log("menu purchase product result "+result);
                message = "Successfully added " + amount + " gold.";
				// Logs the credited amount, not the price, under the GoldPack label along with the
				// receipt data and signature.
				SingeltonBase<GAManager>.Instance.LogBusinessEvent(amount, "GoldPack",package, InApp_purchaseData, InApp_signature);

		
			} else {
				message = "Unable to verifiy purchase.";
			}
		} else {
			message = "Unable to buy gold.";
		}

		SingeltonBase<MenuManager>.Instance.PurchaseProductResult (result, message);
    }

	/// <summary>
	/// Only a successful result is logged, with the GetPackagePrice value and a "USD" label; any
	/// exception from logging is swallowed.
	/// </summary>
	private void LogGAEvent(string package, bool result, string purchaseData, string signature)
	{
		try {
		if ( result ){
			SingeltonBase<GAManager>.Instance.LogBusinessEvent(GetPackagePrice(package),"USD",package, purchaseData, signature);
		} else {
		}
		}catch (System.Exception) {}
	}

	private void LogTapStreamEvent(string package, bool result)
	{
	}
	
	/// <summary>
	/// Fixed price per product id, including bundle ids that have no package number; unknown ids
	/// give 0.
	/// </summary>
	public int GetPackagePrice(string package)
	{
		int price = 0;
		if(package == "com.brilaro.commandosimulator.100gold") {
			price = 99; 
		} else if(package == "com.brilaro.commandosimulator.300gold"){
			price = 199; 
		} else if(package == "com.brilaro.commandosimulator.1000gold"){
			price = 499; 
		} else if(package == "com.brilaro.commandosimulator.7500gold"){
			price = 1999; 
		} else if(package == "com.brilaro.commandosimulator.20000gold"){
			price = 3999;
		} else if(package == "com.brilaro.commandosimulator.50000gold"){
			price = 7999;
		}
		else if (package == "com.brilaro.shoot.hunt.alligator.100000coins")
		{
			price = 99;
		}
		else if (package == "com.brilaro.shoot.hunt.alligator.250000coins")
		{
			price = 199;
		}
		else if (package == "com.brilaro.shoot.hunt.alligator.650000coins")
		{
			price = 499;
		}
		else if (package == "com.brilaro.shoot.hunt.alligator.2700000coins")
		{
			price = 1999;
		}
		else if (package == "com.brilaro.shoot.hunt.alligator.8100000coins")
		{
			price = 4599;
		}
		else if (package == "com.brilaro.shoot.hunt.alligator.18000000coins")
		{
			price = 8499;
		}
		else if (package == "com.mos.vgp8.cashgoldbundle")
		{
			price = 999;
		}
		else if (package == "com.mos.vgp1.weaponbundle1")
		{
			price = 499;
		}
		else if (package == "com.mos.vgp2.weaponbundle2")
		{
			price = 699;
		}
		else if (package == "com.mos.vgp3.weaponbundle3")
		{
			price = 199;
		}
		else if (package == "com.mos.vgp4.weaponbundle4")
		{
			price = 199;
		}
		else if (package == "com.mos.vgp5.weaponbundle5")
		{
			price = 99;
		}
		return price;
	}
	
	/// <summary>
	/// Numbered counterpart: 1 to 12 give the same prices as the ids GetPackage returns for them,
	/// so 11 gives 4599; any other number gives 0.
	/// </summary>
	public int GetPackagePrice(int packageNo)
	{
		int price = 0;
		if(packageNo == 1) {
			price = 99; 
		} else if(packageNo == 2){
			price = 199; 
		} else if(packageNo == 3){
			price = 499; 
		} else if(packageNo == 4){
			price = 1999; 
		} else if(packageNo == 5){
			price = 3999;
		} else if(packageNo == 6){
			price = 7999;
		}
		else if (packageNo == 7)
		{
			price = 99;
		}
		else if (packageNo == 8)
		{
			price = 199;
		}
		else if (packageNo == 9)
		{
			price = 499;
		}
		else if (packageNo == 10)
		{
			price = 1999;
		}
		else if (packageNo == 11)
		{
			price = 4599;
		}
		else if (packageNo == 12)
		{
			price = 8499;
		}
		return price;
	}
	
	/// <summary>
	/// Numbers 1 to 6 map to gold pack ids and 7 to 12 to coin pack ids; anything else gives an
	/// empty string.
	/// </summary>
	string GetPackage(int PackageID)
	{
		string package = string.Empty;
		if (PackageID == 1 ) {
			package = "com.brilaro.commandosimulator.100gold";
		} else if (PackageID == 2 ) {
			package = "com.brilaro.commandosimulator.300gold" ;
		} else if (PackageID == 3) {
			package = "com.brilaro.commandosimulator.1000gold"; 
		} else if (PackageID == 4) {
			package = "com.brilaro.commandosimulator.7500gold"; 
		} else if (PackageID == 5) {
			package = "com.brilaro.commandosimulator.20000gold"; 
		} else if (PackageID == 6) {
			package = "com.brilaro.commandosimulator.50000gold"; 
		} else if (PackageID == 7) {
			package = "com.brilaro.shoot.hunt.alligator.100000coins"; 
		} else if (PackageID == 8) {
			package = "com.brilaro.shoot.hunt.alligator.250000coins"; 
		} else if (PackageID == 9) {
			package = "com.brilaro.shoot.hunt.alligator.650000coins"; 
		} else if (PackageID == 10) {
			package = "com.brilaro.shoot.hunt.alligator.2700000coins"; 
		} else if (PackageID == 11) {
			package = "com.brilaro.shoot.hunt.alligator.8100000coins"; 
		} else if (PackageID == 12) {
			package = "com.brilaro.shoot.hunt.alligator.18000000coins"; 
		}
		return package;
	}
	
	/// <summary>
	/// Matches the amount PurchaseProductResult credits for the same product id, so 4 gives 7500;
	/// out of range gives 0.
	/// </summary>
	public int GetPackageAmount(int packageNo)
	{
		int amount = 0;
		if(packageNo == 1)
			amount = 100;
		else if(packageNo == 2)
			amount = 300;
		else if(packageNo == 3)
			amount = 1000;
		else if(packageNo == 4)
			amount = 7500;
		else if(packageNo == 5)
			amount = 20000;
		else if(packageNo == 6)
			amount = 50000;
		else if(packageNo == 7)
			amount = 100000;
		else if(packageNo == 8)
			amount = 250000;
		else if(packageNo == 9)
			amount = 650000;
		else if(packageNo == 10)
			amount = 2700000;
		else if(packageNo == 11)
			amount = 8100000;
		else if(packageNo == 12)
			amount = 18000000;
		return amount;
	}
	
	public void ShowLeaderBoard()
	{
	}
	
	public void GoogleSignIn()
	{
	}
		
	public void ShowAchievements()
	{
	}
			
	public void SubmitScore(long experiencePoints)
	{
	}
		
	public void SubmitAchievement()
	{
	}
			
	/// <summary>
	/// Returns true unless a rewarded ad is flagged and the last ad was under five minutes ago:
	/// last ad at 10:00 with now 10:04 gives false, at 10:05 true. adLastTime holds a DateTime
	/// binary value as text, and a value that fails to convert also gives true.
	/// </summary>
	public static bool ShowVideoAdToUser()
	{
		if ( UnityAdsHelper.isRewardedAd ) {
			try {
			System.DateTime currentTime = System.DateTime.Now;
			System.DateTime lastAdDisplayedTime;
			lastAdDisplayedTime = System.DateTime.FromBinary( System.Convert.ToInt64( UserPrefs.adLastTime ) );
				
			System.TimeSpan span = currentTime.Subtract(lastAdDisplayedTime);
				
			if ( span.TotalMinutes >= 5 )
				return true;
			else
				return false;
			}catch ( System.Exception ) { return true;  }

		}
		return true;
	}
}
