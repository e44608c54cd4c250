/*
 * Drives the main menu. It registers with MenuManager on Start and, while GameManager is in
 * MAINMENU, sends button clicks to achievements, leaderboard, settings, bank, store, rewarded ads
 * and external pages. Each frame it also toggles a timed glow flag on the background sprite.
 * playMissionDirectly skips mission selection: it equips the saved weapon and loads mission 3.
 */
using UnityEngine;


public class MainMenuManager : IMenuManager {

	float time;
	float mainTimer;
	bool animated;
	float speed;
	float rotationFactor;
	int count;
	public UISprite background;
	float time_=0;
	/// <summary>
	/// Glow timing in seconds. The flag turns on glowTime after time_, and turns off glowDuration
	/// after the time_ that was set when it turned on; because glowDuration is negative, that is
	/// earlier than time_.
	/// </summary>
	float glowTime = 1.5f;
	float glowDuration = -1;

	bool isGlowing;
	void Start ()
	{
		// With glowTime at 1.5, the first glow starts 2.5 seconds after Start.
		time_ = Time.time + 1.0f;
		if (this.gameObject.tag == "MainMenu") {
			// Only the object tagged MainMenu turns on the panel named androidPanel.
			GameObject.Find ("androidPanel").SetActive (true);
		}
		sendReferenceToMenuManager ();
	}
    void Update()
    {
		// Worked cycle: turning on sets time_ to now + 2, so turning off waits until now + 2 - 1,
		// which is 1 second later. Turning off sets time_ to now + 0.05, so the next turn-on comes
		// 1.55 seconds after that. Both transitions call MakePixelPerfect on the background.
		if (Time.time >= time_ + glowTime && !isGlowing) {
			background.MakePixelPerfect ();
			isGlowing = true;
			time_ = Time.time + 2.0f;
		} else if (Time.time >= time_ + glowDuration && isGlowing) {
			background.MakePixelPerfect ();
			isGlowing = false;
			time_ = Time.time + 0.05f;
		}
    }

	void sendReferenceToMenuManager ()
	{
		SingeltonBase<MenuManager>.Instance.register (MenuManagerEnums.MenuManager.MainMenuManager, gameObject);
	}

	public void  ShowFacebook ()
	{
		// The flag and the achievement submission happen on the click itself, whatever the opened
		// page then does.
		UserPrefs.isFbFan = true;
		SingeltonBase<GameManager>.Instance.SubmitAchievement ();
        Application.OpenURL("http://www.facebook.com/100000000000000");
	}

	public void ShowTwitter ()
	{
		UserPrefs.isTwitterAnnouncer = true;
		SingeltonBase<GameManager>.Instance.SubmitAchievement ();
        Application.OpenURL("http://www.twitter.com/Brilaro");
	}


	public void MoreGames ()
	{
		// The store URI scheme depends on UserPrefs.isAmazonBuild.
		if (UserPrefs.isAmazonBuild) {
			Application.OpenURL ("amzn://apps/android?s=com.brilaro");
		} else {
			Application.OpenURL ("market://search?q=brilaro");
		}
	}

	public override void onClickFunction (ButtonNames.ButtonName btnName, GameObject btn)
	{
		// Clicks do nothing unless the main menu is the current game state.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.MAINMENU) {
			switch (btnName) {
			case ButtonNames.ButtonName.ACHIEVEMENT:

				// Sign-in is requested first except when isAmazonBuild is set; ShowAchievements is
				// called in both cases.
				if (!UserPrefs.isAmazonBuild) {
					SingeltonBase<GameManager>.Instance.GoogleSignIn ();
				}
				SingeltonBase<GameManager>.Instance.ShowAchievements ();
				break;
				
			case ButtonNames.ButtonName.FACEBOOK:
				ShowFacebook ();
				break;
				
			case ButtonNames.ButtonName.LEADERBOARD: 
				if (!UserPrefs.isAmazonBuild) {
					SingeltonBase<GameManager>.Instance.GoogleSignIn ();
				}
				SingeltonBase<GameManager>.Instance.ShowLeaderBoard ();
				break;
			case ButtonNames.ButtonName.MOREGAMES: 
				MoreGames ();
				break;
			case ButtonNames.ButtonName.TWITTER: 
				ShowTwitter ();
				break;
						
			case ButtonNames.ButtonName.SETTINGS: 
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.SETTINGS);
				break;
		
			case ButtonNames.ButtonName.ADDCASH: 
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
				break;
			// A MISSIONS click is taken here with no state change.
			case ButtonNames.ButtonName.MISSIONS: 
				break;
			case ButtonNames.ButtonName.STORE: 
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
				break;
			case ButtonNames.ButtonName.FREECASH:
                UnityAdsHelper.isRewardedAd = true;
                UnityAdsHelper.ShowAd("rewardedVideo");
				break;
			}
		
		}	
	}
	
	public void playMissionDirectly ()
	{
		// Same weapon activation as PLAY on the missions screen: the saved ID is 1-based, so ID 2
		// activates only weaponsList[1].
		WeaponController.currentWeaponId = UserPrefs.selectedWeapons [0] - 1;
		for (int i = 0; i < WeaponController.weaponsList.Length; i++) {
			if (i + 1 == UserPrefs.selectedWeapons [0]) {
				WeaponController.weaponsList [i].Active = true;
			} else {
				WeaponController.weaponsList [i].Active = false;
			}
		}
		// The mission is fixed at 3, and no energy or unlock check is made before loading.
		UserPrefs.currentMissionNo=3;
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		
	}
}
