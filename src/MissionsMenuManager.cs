/*
 * Drives the mission selection screen. It registers with MenuManager on Start, handles button
 * clicks only while GameManager reports MISSIONSSCREEN, and moves to other game states through
 * GameManager.ChangeState. Playing a mission equips the first selected weapon, then either spends
 * the mission's energy or sets refillEnergy. Buying a recommended item packs its details into
 * ParameterValues, which the next screen reads through getValues. Every frame, Update keeps the
 * backward and forward buttons in step with the current mission and starts the one-off slide-in
 * animation when UserPrefs asks for it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * Missions Menu Manager
 * @description MenusManager class for Mission Screen
 */
public class MissionsMenuManager : IMenuManager
{

    /// <summary>
    /// Set only by the shield purchase branch, just before switching to BUYEQUIPMENT, to the game
    /// state that came before this screen.
    /// </summary>
    public static GameManager.GameState state;

    /// <summary>
    /// Set true when Play is pressed on an unlocked mission but GameManager cannot subtract its
    /// energy cost; nothing in this class clears it.
    /// </summary>
    public static bool refillEnergy = false;
    public GameObject MissionScreenPanel;
    public GameObject backwardButton;
    public GameObject forwardButton;
    /// <summary>
    /// Raised by a BUYGUN click that gets past the EQUIPPED check, and cleared each time the screen
    /// starts.
    /// </summary>
    public static bool isMissionScreenBuy = false;
    /// <summary>
    /// Purchase arguments for the next screen. A weapon gives [itemID]; equipment gives [itemID -
    /// 1, button, sprite, amount], where amount is 1 for a health kit and the shield's Damage for a
    /// shield.
    /// </summary>
    public List<object> ParameterValues;

    #region DefaultCalls

    // Use this for initialization
    void Start()
    {
        // Resets normal time in case timeScale was left at 0, so the WaitForSeconds in the
        // slide-in coroutine can elapse.
        Time.timeScale = 1;
        isMissionScreenBuy = false;
        sendReferenceToMenuManager();
    }

    // Update is called once per frame
    void Update()
    {

        // Runs every frame, so the arrow buttons follow currentMissionNo however it changes.
        disableFirstLastButton();
        if (UserPrefs.animateMissionScreen == true)
        {
            StartCoroutine(AnimateToNextMissionAfterMissionComplete());
            // Both flags are cleared in the same frame the coroutine starts, so the animation
            // starts only once per request.
            UserPrefs.animateMissionScreen = false;
            UserPrefs.isMissionCompleted = false;
        }
    }
    #endregion

    /**
     * Register MissionsMenuManager in MenuMenager
     */
    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.MissionsMenuManager, this.gameObject);
    }


    /**
     * MMissionsMenuManager - Handle different ButtonEvents
     */
    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        // Clicks that arrive while any other state is current are ignored.
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.MISSIONSSCREEN)
        {
            switch (btnName)
            {
                case ButtonNames.ButtonName.HOME:
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                    break;

                case ButtonNames.ButtonName.ADDCASH:
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
                    break;

                case ButtonNames.ButtonName.MOVEBACKWARD:
                    SlideLeft();
                    break;

                case ButtonNames.ButtonName.MOVEFORWARD:
                    SlideRight();
                    break;

                case ButtonNames.ButtonName.PLAY:
                    
                    // selectedWeapons holds 1-based ids, while currentWeaponId is 0-based. A
                    // selected id of 3 gives currentWeaponId 2, and the loop below activates only
                    // weaponsList[2].
                    WeaponController.currentWeaponId = UserPrefs.selectedWeapons[0] - 1;

                    
                    for (int i = 0; i < WeaponController.weaponsList.Length; i++)
                    {
                        if ((i + 1) == UserPrefs.selectedWeapons[0])
                        {
                            WeaponController.weaponsList[i].Active = true;
                        }
                        else
                        {
                            WeaponController.weaponsList[i].Active = false;
                        }
                    }


                    // An unlocked mission must pay its energy cost from mission[currentMissionNo -
                    // 1] before loading; a locked one opens the unlock screen instead.
                    if (MissionScreenStatus.LevelIsUnlocked(UserPrefs.currentMissionNo, UserPrefs.currentEnvironmentNo))
                    {
                        if (SingeltonBase<GameManager>.Instance.SubtractEnergy(MissionManager.mission[UserPrefs.currentMissionNo - 1].energyToConsume))
                        {
                            // Stats are reset and lastPlayedLevel is recorded only after the
                            // energy has been taken.
                            MissionManager.ResetCurrentMissionStats();
                            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
                            UserPrefs.lastPlayedLevel = UserPrefs.currentMissionNo;
                        }
                        else
                        {
                            refillEnergy = true;
                        }
                    }
                    else
                    {
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.UNLOCKMISSION);
                    }
                    break;

                case ButtonNames.ButtonName.STORE:
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
                    break;

                case ButtonNames.ButtonName.BUYGUN:
                    // A gun that is already equipped returns early and leaves isMissionScreenBuy
                    // untouched.
                    if (btn.transform.GetComponentInChildren<UILabel>().text == "EQUIPPED")
                    {
                        return;
                    }
                    isMissionScreenBuy = true;

                    // The mission number is the great-grandparent object's name with its first
                    // seven characters dropped. A name of seven characters followed by 4 gives 4;
                    // anything other than digits there makes int.Parse throw.
                    int index = int.Parse(btn.transform.parent.parent.parent.name.Substring(7));
                    // Item ids are 1-based and fall into three ranges: weapons up to weaponsCount,
                    // then health kits, then shields. With weaponsCount 6 and healthKitCount 2, id
                    // 5 is a weapon, id 7 a health kit and id 9 a shield.
                    int itemID = MissionManager.mission[index - 1].recommendedItems[UserPrefs.currentEnvironmentNo];


                    if (itemID <= WeaponController.weaponsCount)
                    {
                        // A weapon that is neither unlocked nor selected goes to the buy screen.
                        // Any other weapon is equipped in slot 0, saved, and the gun icons are
                        // refreshed.
                        if (StoreMenuStatus.IsWeaponUnlocked(itemID) == false && StoreMenuStatus.IsWeaponSelected(itemID) == false)
                        {
                            ParameterValues = new List<object>();
                            ParameterValues.Add(itemID);

                            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYWEAPON);
                        }
                        else
                        {
                            UserPrefs.selectedWeapons[0] = itemID;
                            UserPrefs.Save();

                            this.gameObject.GetComponent<MissionScreenStatus>().SetGunsStatus();
                        }

                    }
                    else if (itemID <= (WeaponController.weaponsCount + WeaponController.healthKitCount))
                    {
                        UISprite sprite = btn.GetComponentInChildren<UISprite>();
                        ParameterValues = new List<object>();
                        // Equipment ids are passed 0-based, so id 7 is sent as 6, with an amount
                        // of 1.
                        ParameterValues.Add(itemID - 1);
                        ParameterValues.Add(btn);
                        ParameterValues.Add(sprite);
                        ParameterValues.Add(1);
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYEQUIPMENT);
                    }
                    else
                    {
                        UISprite sprite = btn.GetComponentInChildren<UISprite>();
                        Shield shield = WeaponController.itemsList[itemID - 1] as Shield;
                        // The shield's Damage value is passed on as the duration for the equipment
                        // purchase.
                        int durationTime = shield.Damage;
                        MissionsMenuManager.state = SingeltonBase<GameManager>.Instance.GetPreviousGameState();
                        ParameterValues = new List<object>();
                        ParameterValues.Add(itemID - 1);
                        ParameterValues.Add(btn);
                        ParameterValues.Add(sprite);
                        ParameterValues.Add(durationTime);
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYEQUIPMENT);
                    }
                    break;


                case ButtonNames.ButtonName.FREECASH:
                    UnityAdsHelper.isRewardedAd = true;
                    UnityAdsHelper.ShowAd("rewardedVideo");
                    break;
            }

        }
    }
    public void BackActionListner()
    {
        SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
    }

    #region Slide Animation
    public void SlideRight()
    {

    }
    public void SlideLeft()
    {

    }
    #endregion
    #region AnimateToNextMission
    /// <summary>
    /// Waits 1.5 seconds of scaled time and calls SlideRight. iTween.MoveFrom then starts the panel
    /// at x = -1 and moves it back to its current position over 0.8 seconds.
    /// </summary>
    private IEnumerator AnimateToNextMissionAfterMissionComplete()
    {
        yield return new WaitForSeconds(1.5f);
        SlideRight();
        
        iTween.MoveFrom(MissionScreenPanel, iTween.Hash("x", -1f, "time", 0.8f));

    }
    #endregion

    #region Check Level is within the range
    public void disableFirstLastButton()
    {
        // totalMissions is indexed by environment. With 10 missions in the current environment,
        // mission 10 hides the forward button and mission 1 hides the backward one; any mission in
        // between shows both.
        if (UserPrefs.currentMissionNo == UserPrefs.totalMissions[UserPrefs.currentEnvironmentNo])
        {
            forwardButton.SetActive(false);
        }
        else
        {
            forwardButton.SetActive(true);
        }
        if (UserPrefs.currentMissionNo == 1)
        {
            backwardButton.SetActive(false);
        }
        else
        {
            backwardButton.SetActive(true);
        }
    }
    #endregion
    public void updateStatus()
    {
        // Asks the sibling MissionScreenStatus component to redraw the gun states, the same
        // refresh BUYGUN does after equipping a weapon.
        this.gameObject.GetComponent<MissionScreenStatus>().SetGunsStatus();

    }
    public List<object> getValues()
    {
        // Null until a BUYGUN click has built the list; each later click replaces it.
        return ParameterValues;
    }

}
