/*
 * Runs the end-of-mission panel, whose branch OnEnable picks from GameManager's current state:
 * LEVELFAIL, LEVELCOMPLETE or REVIVE. For complete and fail, the game is paused, then a coroutine
 * that waits on real time shows the result screen, restores time and starts animated reward
 * counters; the earned gold is added and saved. From REVIVE the player can pay gold or watch a
 * rewarded video to go back to the previous state, or call Die to get the fail screen. Continue,
 * Retry and the rate prompts then move the game to LOADING or to the menu scene.
 */
using UnityEngine;
using Opsive.ThirdPersonController;
using System.Collections;

public class MissionEndMenuManager : IMenuManager {

	/// <summary>
	/// Set false on every enable and true only when the complete screen appears, so the rate prompt
	/// in Continue never follows a failed mission.
	/// </summary>
	bool isGameCompleted;
	
    /// <summary>
    /// Multiplier applied to the kill and headshot counters; it becomes 2 when the player data has
    /// isDoubleCash.
    /// </summary>
    int doubleCash = 1;
	
	int zombieKilledNumber;
	
	int comboKillNumber;
	
	int cash;
	
	int gold;
	
public GameObject zombieKilled;
	
public GameObject headShot;
	
public GameObject missionCompleteBonus;
	
public GameObject comboKillBonus;
	
	public GameObject totalGold;
	
	public GameObject totalCash;
	
	public UILabel goldvalue;
	
	public GameObject MissionEnd;
	
	public GameObject MissionComplete;
	
	public GameObject MissionFail;
	
	public GameObject MissionCompleteLoading;
	
	public GameObject MissionFailLoading;
	
	public GameObject ReviveMenu;
	
    public static bool IS_REVIEW_PLAYER_SHOWN = false;
	
	public GameObject RateUsMenu_1;

	public GameObject RateUsMenu_2;
	
	public GameObject BG;

	public GameObject bloodParticles;

	public GameObject fire;

	public static bool isRevivePlayer = false;

	public UISprite watchVideo;

	public UISprite GoldSprite;

	void Start ()
	{
		sendReferenceToMenuManager ();
	}

	int accuracy;

	void OnEnable ()
	{
        if (SingeltonBase<PlayerDataController>.Instance.playerData.isDoubleCash)
        {
            doubleCash = 2;
        }
		// Hits over shots as a percentage: 7 hits out of 10 shots give 70, no shots give 0.
		accuracy = MissionManager.totalShots > 0 ? (int)(MissionManager.totalHits * 100 / MissionManager.totalShots) : 0;
		isGameCompleted = false;
		// Picks the branch from the state that enabled this panel.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LEVELFAIL) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.MISSION_FAIL);
			// newLevelUnlocked is false after a failure and true after a completion.
			UserPrefs.newLevelUnlocked = false;
			deactiveAllScreens ();
			// The screen coroutine starts before timeScale is set to 0 further down. It waits on
			// real time, so it still finishes about 0.01 seconds later and sets timeScale back to
			// 1.
			StartCoroutine (setFailActive (0.01f));
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("MissionFail:Mission" + UserPrefs.currentMissionNo);
			GameManager.isGameOver = true;
		} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LEVELCOMPLETE) {
			UserPrefs.newLevelUnlocked = true;
			deactiveAllScreens ();
			StartCoroutine (setCompleteActive (0.01f));
			
			// The tutorial step reached is saved with the win, DONE included.
			SingeltonBase<PlayerDataController>.Instance.playerData.tutorialState = TutorialController.instance.currentState.GetHashCode();
			SingeltonBase<PlayerRankController>.Instance.calculatePlayerExperiencePoints (accuracy, MissionManager.headShots);
			SingeltonBase<PlayerRankController>.Instance.RankUpCheck ();

            SingeltonBase<PlayerDataController>.Instance.Save();
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("MissionSuccess:Mission" + UserPrefs.currentMissionNo);
			GameManager.isGameOver = true;
			// The unlock moves on only when the mission just won is the highest unlocked one or
			// beyond it. With level 3 unlocked, winning mission 3 makes it 4, while winning
			// mission 2 changes nothing.
			if (UserPrefs.currentUnlockedLevel <= UserPrefs.currentMissionNo) {
				UserPrefs.currentUnlockedLevel = UserPrefs.currentUnlockedLevel + 1;
			}
			UserPrefs.Save ();
		} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.REVIVE) {
			// No result coroutine runs on revive, so the timeScale of 0 set below stays in place
			// until a revive or Die.
			deactiveAllScreens ();
			ReviveMenu.SetActive(true);
			fire.SetActive(true);
		}

		isRevivePlayer = false;
		// The revive price text is rebuilt from Constants.goldToRevive on every enable.
		goldvalue.text = ""+Constants.goldToRevive + " GOLD \n TO REVIVE";
		
		SingeltonBase<MenuManager>.Instance.DisablePlayerControls (false);
		Time.timeScale = 0.0f;

		// An unavailable revive option is dimmed to half alpha and its BoxCollider is turned off
		// so it can't be clicked. The null check skips sprites that have no collider.
		if(UnityAdsHelper.IsReady("rewardedVideo"))
		{
			watchVideo.alpha = 1.0f;
			if (watchVideo.gameObject.GetComponent<BoxCollider> ()) {
				watchVideo.gameObject.GetComponent<BoxCollider> ().enabled = true;
			}
		}
		else
		{
			if (watchVideo.gameObject.GetComponent<BoxCollider> ()) {
				watchVideo.gameObject.GetComponent<BoxCollider> ().enabled = false;
			}
			watchVideo.alpha = 0.5f;
		}

		if (SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerGold () >= Constants.goldToRevive) {
			GoldSprite.alpha = 1.0f;
			if (GoldSprite.gameObject.GetComponent<BoxCollider> ()) {
				GoldSprite.gameObject.GetComponent<BoxCollider> ().enabled = true;
			}
		} else {
			if (GoldSprite.gameObject.GetComponent<BoxCollider> ()) {
				GoldSprite.gameObject.GetComponent<BoxCollider> ().enabled = false;
			}
			GoldSprite.alpha = 0.5f;
		}
	}
	
	public void setFinalValues ()
	{
		headShot.GetComponent<UILabel> ().text = "" + MissionManager.headShots;
		zombieKilled.GetComponent<UILabel> ().text = "" + MissionManager.totalKills;

		
	}
	
	public void setMissionCompleteRewards ()
	{
		// The kill and headshot counters show their counts times doubleCash.
		startLabelCounter (zombieKilled, MissionManager.totalKills*doubleCash);
		startLabelCounter (headShot, MissionManager.headShots*doubleCash);
		startLabelCounter (comboKillBonus, SingeltonBase<GameplayController>.Instance.
			comboKillSlider.GetComponent<ComboKill> ().TotalComboKillCount * 3);
		startLabelCounter (missionCompleteBonus, MissionManager.mission [UserPrefs.currentMissionNo - 1].gold);
		// Earned gold is the mission's gold plus kills, headshots and three per combo kill. For
		// example, 50 mission gold, 20 kills, 5 headshots and 4 combo kills give 50 + 20 + 5 + 12
		// = 87.
		gold = MissionManager.mission [UserPrefs.currentMissionNo - 1].gold +
			MissionManager.totalKills + MissionManager.headShots +
				(SingeltonBase<GameplayController>.Instance.
			comboKillSlider.GetComponent<ComboKill> ().
				TotalComboKillCount * 3);
		startLabelCounter (totalGold, gold);
        // The earned amount is passed to setPlayerGold and saved at once.
        SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGold(gold);
        SingeltonBase<PlayerDataController>.Instance.Save();

	}
	
	public void setMissionFailRewards ()
	{
		startLabelCounter (zombieKilled, MissionManager.totalKills*doubleCash);
		startLabelCounter (headShot, MissionManager.headShots*doubleCash);
		startLabelCounter (comboKillBonus, SingeltonBase<GameplayController>.Instance.
			comboKillSlider.GetComponent<ComboKill> ().TotalComboKillCount * 3);
		startLabelCounter (missionCompleteBonus, 0);
		// Same sum without the mission gold: 20 kills, 5 headshots and 4 combo kills give 37.
		gold = MissionManager.totalKills + MissionManager.headShots +
				(SingeltonBase<GameplayController>.Instance.comboKillSlider.GetComponent<ComboKill> ().
			TotalComboKillCount * 3);
		startLabelCounter (totalGold, gold);
        SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGold(gold);
        SingeltonBase<PlayerDataController>.Instance.Save();

	}
	
	public IEnumerator setReviveActive (GameObject screen)
	{
		// WaitForSeconds uses scaled time, so this delay only runs down while timeScale is above
		// 0.
		yield return new WaitForSeconds (1.0f);
		BG.SetActive (true);
		screen.SetActive (true);
	}
	
	private void saveTotalValues ()
	{
		UserPrefs.totalCash += cash;
		UserPrefs.totalSkulls += Mathf.FloorToInt (MissionManager.headShots / 2);
		UserPrefs.Save ();
	}
	
	private void startLabelCounter (GameObject label, long target)
	{
		// The label must carry a CounterAnimation component, which counts up from 0 to the target.
		label.GetComponent<CounterAnimation> ().StartCounter (target, 0);
	}
	
	void sendReferenceToMenuManager ()
	{
		// Registered under the MissionFailMenuManager key whatever the outcome.
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.MissionFailMenuManager, gameObject);
	}
	
	public void playButtonSound ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
	}
	
	public void Continue ()
	{
		// Tells the loader to open the level map next.
		SwitchScene.loadScreenNo = MainMManager.SCREEN_NAMES.LEVEL_MAP.GetHashCode ();
		
		// RateUsCount goes up on every Continue call. The prompt shows on every third call (3, 6,
		// 9) if the game has not been rated and this panel showed a completion.
		SingeltonBase<GameManager>.Instance.RateUsCount ++;
		if (SingeltonBase<GameManager>.Instance.RateUsCount % 3 == 0 && !UserPrefs.isRatesUS && isGameCompleted) {
			SingeltonBase<GameManager>.Instance.SetPreviousGameState (GameManager.GameState.LEVELCOMPLETE);
			SingeltonBase<GameManager>.Instance.SetCurrentGameState (GameManager.GameState.RATEUS);
			// The prompt is this screen's, so the back key finds it under RATEUS.
			sendReferenceToMenuManager ();
			// The prompt path moves to the next mission here, because it leaves the state at
			// RATEUS, and the later Continue from rateNo won't see LEVELCOMPLETE.
			UserPrefs.currentMissionNo ++;
			
			deactiveAllScreens ();
			RateUsMenu_1.SetActive (true);
			isGameCompleted = false;
		} else {
            if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVELCOMPLETE)
            {
				UserPrefs.currentMissionNo ++;
		    }
			Resources.UnloadUnusedAssets ();
			// Past mission 3, isMainMenu is set; otherwise a level-end ad is requested. Both paths
			// then go to LOADING with the music muted.
			if (UserPrefs.currentMissionNo > 3) {
				UserPrefs.isMainMenu = true;
				SingeltonBase<MenuManager>.Instance.SetLoading (true);
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.MUTEMUSIC, GameManager.GameState.LOADING);
			} else {
				SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
				SingeltonBase<MenuManager>.Instance.SetLoading (true);
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.MUTEMUSIC, GameManager.GameState.LOADING);
			}
			
			// Undoes the pause set in OnEnable.
			Time.timeScale = 1.0f;
		}
		
		
	}
	
	public void rateNo ()
	{
		// Marking the game as rated makes the repeated Continue skip the prompt branch. The state
		// is RATEUS by then, so the mission number is not advanced a second time.
		UserPrefs.isRatesUS = true;
		UserPrefs.Save ();
		Continue ();

	}
	
	private void  deactiveAllScreens ()
	{
		// Hides every panel. Each result path calls this before showing its own panel.
		BG.SetActive (false);
		fire.SetActive(false);
		MissionEnd.SetActive (false);
		ReviveMenu.SetActive (false);
		MissionFail.SetActive (false);
		RateUsMenu_1.SetActive (false);
		RateUsMenu_2.SetActive (false);
		bloodParticles.SetActive (false);
		MissionComplete.SetActive (false);
		MissionFailLoading.SetActive (false);
		MissionCompleteLoading.SetActive (false);
	}
	
	public void Enjoying ()
	{
		// Replaces the first rate prompt with the second one.
		deactiveAllScreens ();
		RateUsMenu_2.SetActive (true);
	}
	

	
	public override void  onClickFunction (ButtonNames.ButtonName btnName, GameObject btn)
	{
	}

	public void WatchVideoToRevive()
	{
		// The revive only starts when the ad is ready; otherwise the button is just dimmed.
		if(UnityAdsHelper.IsReady("rewardedVideo"))
		{
			UnityAdsHelper.ShowAd ("rewardedVideo");
			isRevivePlayer = true;
			// timeScale is restored before waitToHideSubScreen starts, because its WaitForSeconds
			// runs on scaled time and would never end at 0.
			Time.timeScale = 1.0f;
			MissionManager.LastBullet = false;
			StartCoroutine (waitToHideSubScreen ());
		}
		else
		{
			watchVideo.alpha = 0.5f;
		}
	}

	public void UseGoldToRevive()
	{
		if (SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerGold () >= Constants.goldToRevive) {
			// The revive cost is passed to setPlayerGold as a negative number.
			SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGold(-Constants.goldToRevive);
			isRevivePlayer = true;
			Time.timeScale = 1.0f;
			MissionManager.LastBullet = false;
			GameManager.isGameOver = false;
			SingeltonBase<MenuManager>.Instance.Revive();
			StartCoroutine(waitToHideSubScreen());
		}
	}

	public void Die()
	{
		// Ends the revive pause before the fail screen is shown; story mode is switched off and
		// the failure is logged.
		Time.timeScale = 1.0f;
		deactiveAllScreens ();
		StartCoroutine (setFailActive (0.01f));
		GameManager.isGameOver = true;
		ModeController.isStoryModeActive = false;
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("MissionFail:Mission" + UserPrefs.currentMissionNo);
    }

	/// <summary>
	/// After a short delay, returns to the state that was active before the revive menu, shows the
	/// HUD again and closes the revive screen.
	/// </summary>
	IEnumerator waitToHideSubScreen()
	{
		yield return new WaitForSeconds (0.2f);

		SingeltonBase<GameManager>.Instance.SetCurrentGameState (SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
		SingeltonBase<MenuManager>.Instance.showHUDOnRevive ();
		SingeltonBase<MenuManager>.Instance.destroyScreen (GameManager.GameState.REVIVE);
	}

	public void RateUs ()
	{
		if (UserPrefs.isAmazonBuild) {
			// The store page is chosen by the build flag. Rating also marks the game as rated and
			// submits achievements.
			Application.OpenURL ("amzn://apps/android?p=com.brilaro.commandosimulator");
		} else {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.brilaro.commandosimulator");
		}
		UserPrefs.isRatesUS = true;
		UserPrefs.Save ();
		SingeltonBase<GameManager>.Instance.SubmitAchievement ();
		
		
		MissionEnd.SetActive (false);
		SingeltonBase<MenuManager>.Instance.SetLoading (true);
		
		Resources.UnloadUnusedAssets ();
		
		// Past mission 3 this loads MenusScene directly; otherwise it goes to LOADING.
		if (UserPrefs.currentMissionNo > 3) {
			SingeltonBase<MenuManager>.Instance.SetLoading (true);
			Application.LoadLevel ("MenusScene");
		} else {
			SingeltonBase<MenuManager>.Instance.SetLoading (true);
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		}
	}
	
	
	private void sendRateUsCall ()
	{
		
	}
	
	public void Retry ()
	{
		// Retry leaves currentMissionNo as it is, turns off slow motion and restores time before
		// loading.
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		UserPrefs.slowMoUse = false;
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		Time.timeScale = 1.0f;
	}
	
	public IEnumerator setCompleteActive (float time)
	{
		// Waits on real time because OnEnable sets timeScale to 0 right after starting this
		// coroutine, and a scaled wait would never end. It then restores time and sets
		// isGameCompleted, which the rate prompt in Continue checks.
		float start = Time.realtimeSinceStartup;
		
		while (Time.realtimeSinceStartup < start + time) {
			yield return null;
		}
		Time.timeScale = 1.0f;
		isGameCompleted = true;
		
		
		BG.SetActive (true);
		MissionCompleteLoading.SetActive (false);
		MissionComplete.SetActive (true);
		MissionEnd.SetActive (true);
		bloodParticles.SetActive (true);
		fire.SetActive (true);
		setMissionCompleteRewards ();
		
	}
	
	public IEnumerator setFailActive (float time)
	{
		
		// The fail sound plays at once, before the first yield, and the screen appears once the
		// real-time wait is over.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.MISSION_FAIL);
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + time) {
			yield return null;
		}
		Time.timeScale = 1.0f;
		BG.SetActive (true);
		MissionFailLoading.SetActive (false);
		MissionFail.SetActive (true);
		MissionEnd.SetActive (true);
		bloodParticles.SetActive (true);
		fire.SetActive (true);
		setMissionFailRewards ();
	}
}
