/*
 * Creates and destroys this game's menu screens as GameManager changes state. It loads menu
 * prefabs from Resources and keeps a registry of the live screen object for each state name. It
 * also forwards HUD, purchase, ad and back-button events to the component on the matching
 * registered screen. Screens enter the registry through register, which files them under the state
 * GameManager reports as current at that moment, so the state change must come before the screen
 * for it registers. SwitchMenu removes the previous non-major screen and creates the next one,
 * while BackButtonHandling, driven by Update, backs out of the current state. A separate
 * index-based path through MenusArray and currentMenu moves between prefabs by name and tag.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Inherits Instance from SingeltonBase. Some methods below call through MenuManager.Instance
/// rather than this, and those calls reach this registry only when this object is that instance.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
    /// <summary>
    /// Registry of live screens, keyed by GameState name. Each value is a two-item list: index 0 is
    /// the MenuManagerEnums.MenuManager passed to register and index 1 is the screen's GameObject.
    /// Every lookup below reads index 1.
    /// </summary>
    private Dictionary<string, List<object>> dictionary = new Dictionary<string, List<object>>();


    /// <summary>
    /// Prefabs walked by currentMenu. Each name, uppercased, must parse as a GameState for
    /// ChangeState, and must also be a tag on the live instance, because the switch methods find
    /// the screen to destroy with FindGameObjectWithTag and that name.
    /// </summary>
    public GameObject[] MenusArray;
    /// <summary>
    /// Index into MenusArray of the screen now shown. StartMenu sets it to 0 or 1, and the switch
    /// methods move it by one.
    /// </summary>
    public int currentMenu = 0;

    /// <summary>
    /// Handle of the scene load started in LoadScene; the coroutine yields on it until loading
    /// completes.
    /// </summary>
    private AsyncOperation async;

    void Start()
    {
    }

    /// <summary>
    /// Polls Escape every frame. On Android, Unity also reports the hardware back button as Escape,
    /// so both routes reach BackButtonHandling.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackButtonHandling();
        }
    }

    /// <summary>
    /// Creates the first screen for the current state: the main menu prefab from NewMenus with
    /// index 0, or the missions prefab from Menus_ with index 1. In any other state nothing is
    /// created and currentMenu keeps its value.
    /// </summary>
    public void StartMenu()
    {
        if (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.MAINMENU)
        {

            Instantiate(Resources.Load("NewMenus/ZMainMenu"));
            currentMenu = 0;
        }
        else
        {
            if (GameManager.Instance.GetCurrentGameState() == GameManager.GameState.MISSIONSSCREEN)
            {
                Instantiate(Resources.Load("Menus_/MissionsScreen"));
                currentMenu = 1;
            }

        }


    }

    public void SwitchNextMenu()
    {
        // The index moves first so ChangeState reads the new entry, and then the entry just left
        // is destroyed. For example, from 0 it becomes 1, the state is parsed from
        // MenusArray[1].name and the object tagged MenusArray[0].name is destroyed. The caller
        // must ensure currentMenu + 1 is a valid index, since no bound is checked here.
        currentMenu += 1;
        ChangeState();
        Destroy(GameObject.FindGameObjectWithTag(MenusArray[currentMenu - 1].name));
        // Releases assets no longer referenced; this class calls it after each screen change.
        Resources.UnloadUnusedAssets();
    }

    public void SwitchPreviousMenu()
    {
        // From index 2 this moves to 1 and destroys the screen tagged MenusArray[2].name. At index
        // 0 the index stays 0, so ChangeState re-applies MenusArray[0] and the object tagged
        // MenusArray[1].name is destroyed.
        if (currentMenu > 0)
            currentMenu -= 1;

        ChangeState();
        Destroy(GameObject.FindGameObjectWithTag(MenusArray[currentMenu + 1].name));
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Same steps, in the same order, as SwitchPreviousMenu.
    /// </summary>
    public void BackTrackMenus()
    {
        if (currentMenu > 0)
            currentMenu -= 1;

        ChangeState();
        Destroy(GameObject.FindGameObjectWithTag(MenusArray[currentMenu + 1].name));
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Unity defers Destroy to the end of the frame, so the old and new instances both exist for
    /// the rest of this frame. A FindGameObjectWithTag on this tag before then may return either
    /// one.
    /// </summary>
    public void ReloadCurrentMenu()
    {

        Destroy(GameObject.FindGameObjectWithTag(MenusArray[currentMenu].name));
        Resources.UnloadUnusedAssets();
        Instantiate(MenusArray[currentMenu]);

    }

    /// <summary>
    /// Maps the current MenusArray entry to a GameState by uppercasing its name. For example, a
    /// prefab named MainMenu gives MAINMENU and sends the click sound with that state to
    /// GameManager. Enum.Parse throws ArgumentException when the uppercased name is not a GameState
    /// member. LOADING and every unlisted state leave GameManager untouched.
    /// </summary>
    public void ChangeState()
    {
        GameManager.GameState state = (GameManager.GameState)Enum.Parse(typeof(GameManager.GameState), MenusArray[currentMenu].name.ToUpper());

        switch (state)
        {
            case GameManager.GameState.MAINMENU:
                GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                break;

            case GameManager.GameState.LOADING:
                break;

            case GameManager.GameState.MISSIONSSCREEN:
                GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MISSIONSSCREEN);
                break;
        }
    }

    /// <summary>
    /// Overload that forwards only the state, with no sound argument.
    /// </summary>
    public void ChangeState(GameManager.GameState state)
    {

        GameManager.Instance.ChangeState(state);
    }


    /// <summary>
    /// Reports a store purchase to the main menu screen. Success shows the success panel and
    /// refreshes player data. Failure writes text into the error label and opens the
    /// unsuccessful-purchase sub-screen. The catch swallows every exception, so when no MAINMENU
    /// screen is registered, or it lacks MainMManager, the result is dropped without notice.
    /// </summary>
    public void PurchaseProductResult(bool result, string text)
    {
        try
        {
            GameObject menu = dictionary[GameManager.GameState.MAINMENU.ToString()][1] as GameObject;
            if (result)
            {
                menu.GetComponent<MainMManager>().showPurchaseSucessfullMenu();
                menu.GetComponent<MainMManager>().RefreshPlayerData();
            }
            else
            {
                menu.GetComponent<MainMManager>().unsuccessfulPurchaseText.text = text;
                menu.GetComponent<MainMManager>().ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.UNSUCCESSFUL_PURCHASE.GetHashCode());
            }
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Runs only when started with StartCoroutine. WaitForSeconds counts scaled time, so while
    /// Time.timeScale is 0, as SwitchMenu sets for end and pause screens, the wait does not finish.
    /// </summary>
    public IEnumerator LoadScene(float waitTime)
    {
        Instantiate(Resources.Load("NewMenus/Loading"));
        yield return new WaitForSeconds(waitTime);
        // The state becomes GAMEPLAY with music muted before the scene load begins, so GameManager
        // is already in GAMEPLAY while the loading screen is shown.
        GameManager.Instance.ChangeState(GameManager.SoundState.MUTEMUSIC, GameManager.GameState.GAMEPLAY);
        async = Application.LoadLevelAsync("scene");
        yield return async;
    }

    /// <summary>
    /// Unless the state is PAUSED, the current state must have a registered screen. Otherwise the
    /// indexer throws KeyNotFoundException before the switch runs, and Update does not catch it.
    /// For PAUSED, menu stays null, and that case never reads it.
    /// </summary>
    public void BackButtonHandling()
    {
        GameObject menu = null;
        if (GameManager.Instance.GetCurrentGameState().ToString() != GameManager.GameState.PAUSED.ToString())
        {
            menu = dictionary[GameManager.Instance.GetCurrentGameState().ToString()][1] as GameObject;
        }
        switch (GameManager.Instance.GetCurrentGameState())
        {
            case GameManager.GameState.LEVELSETTINGS:
                // LEVELSETTINGS, OUTOFCASH and THANKYOU return to the state before them and
                // destroy their own screen object, but their registry entry stays in place.
                GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.Instance.GetPreviousGameState());
                Destroy(menu);
                break;
            case GameManager.GameState.MISSIONSSCREEN:
                // The missions screen goes back through the MenusArray index path instead of the
                // registry.
                MenuManager.Instance.SwitchPreviousMenu();
                break;
            case GameManager.GameState.MAINMENU:
                MainmenuBackHandling();
                break;
            case GameManager.GameState.STORE:
                GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                break;
            case GameManager.GameState.UNLOCKMISSION:
                // Deregister must come first. InstantiateMenuScreen creates the Loading prefab
                // only when the current state, still UNLOCKMISSION, has no entry, so with the
                // entry present no loading screen would appear. The menu scene then loads
                // asynchronously and its result is not awaited.
                Deregister(GameManager.GameState.UNLOCKMISSION);
                InstantiateMenuScreen("Loading");
                Application.LoadLevelAsync("MenusScene");
                break;
            case GameManager.GameState.OUTOFCASH:
                GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.Instance.GetPreviousGameState());
                Destroy(menu);
                break;
            case GameManager.GameState.GAMEPLAY:
                // Escape during gameplay is ignored until the tutorial reaches DONE; after that it
                // toggles the pause menu on the GAMEPLAY HUD.
                if (TutorialController.instance.currentState != TutorialController.TutorialState.DONE)
                    return;
                
                showHidePauseMenu();
                break;
            case GameManager.GameState.THANKYOU:
                GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.Instance.GetPreviousGameState());
                Destroy(menu);
                break;
            // Uses the same Deregister-then-Loading order as UNLOCKMISSION. timeScale is restored
            // to 1 so the menu scene does not start frozen.
            case GameManager.GameState.RATEUS:
                Destroy(menu);
                Deregister(GameManager.GameState.RATEUS);
                InstantiateMenuScreen("Loading");
                Application.LoadLevelAsync("MenusScene");
                Time.timeScale = 1.0f;
                break;
            case GameManager.GameState.BUYWEAPON:
                Destroy(menu);
                Deregister(GameManager.GameState.BUYWEAPON);
                // Plays the click sound, then sets the previous state directly through
                // SetCurrentGameState rather than the two-argument ChangeState used by other
                // cases.
                GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
                GameManager.Instance.SetCurrentGameState(GameManager.Instance.GetPreviousGameState());
                break;
            case GameManager.GameState.LEVELUP:
                // Unlike BUYWEAPON, the LEVELUP entry stays registered; the next register under
                // LEVELUP replaces it.
                Destroy(menu);
                GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
                GameManager.Instance.SetCurrentGameState(GameManager.Instance.GetPreviousGameState());
                break;
            // The back key does nothing on LEVELCOMPLETE and LEVELFAIL.
            case GameManager.GameState.LEVELCOMPLETE:
                break;       
            case GameManager.GameState.LEVELFAIL:
                break;
            // Calls the same toggle that opened the pause menu from GAMEPLAY; it reads the
            // GAMEPLAY entry, not a PAUSED one.
            case GameManager.GameState.PAUSED:
                MenuManager.Instance.showHidePauseMenu();
                break;
			case GameManager.GameState.BANKSCREEN:
				GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				break;
			default:
                break;
        }
        // Runs after every back press, including the cases that do nothing.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Files the screen under the state GameManager reports as current at this call, not under
    /// anything passed in. For example, while the state is STORE, this stores key "STORE" with
    /// [manager, reference]. A second register in the same state replaces the older entry without
    /// destroying its GameObject, which stays alive but is no longer reachable through the
    /// registry.
    /// </summary>
    public void register(MenuManagerEnums.MenuManager manager, GameObject reference)
    {
        List<object> list = new List<object>();

        list.Add(manager);
        list.Add(reference);

        if (!dictionary.ContainsKey(GameManager.Instance.GetCurrentGameState().ToString()))
        {
            dictionary.Add(GameManager.Instance.GetCurrentGameState().ToString(), list);
        }
        else
        {
            dictionary.Remove(GameManager.Instance.GetCurrentGameState().ToString());
            dictionary.Add(GameManager.Instance.GetCurrentGameState().ToString(), list);
        }

    }

    /// <summary>
    /// The try/catch makes this do nothing when there is no GAMEPLAY HUD or its HudMenuManager call
    /// throws.
    /// </summary>
    public void displayEnemykillCount()
    {

        try
        {
            GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
            menu.GetComponent<HudMenuManager>().UpdateEnemyCountText();
        }
        catch (Exception e)
        {
        }
    }

    public void BloodAnimation(BloodSpritesEnum.BloodSprites bloodSprite, float maxAlphaValue)
    {
    }

    /// <summary>
    /// Like the HUD forwarders below that lack a ContainsKey check, this reads the GAMEPLAY entry
    /// directly. It throws KeyNotFoundException if the HUD has not registered or
    /// destroysAllScreensIfMajor has cleared the registry.
    /// </summary>
    public void showDinoInfo(EnemyController enemyController, float time)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().showenemyInfo(enemyController, time);
    }

    public void showHidePauseMenu()
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().showPause();
    }

    public void ThrowGrenade(GameObject grenadeAlert)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().ThrowGrenade(grenadeAlert);
    }

    /// <summary>
    /// Sends the alert to the same HUD ThrowGrenade call as ThrowGrenade above.
    /// </summary>
    public void setGrenadeALerts(GameObject grenadeAlert)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().ThrowGrenade(grenadeAlert);
    }

    public void showAlert()
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().showAlert();
    }

    /// <summary>
    /// Reads MissionManager's static flag with no registry lookup, so it works outside gameplay as
    /// well.
    /// </summary>
    public bool isLastbullet()
    {
        return MissionManager.LastBullet;
    }

    public void setShieldSprite()
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().setShieldSprite();
    }


    public void levelEnd()
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().levelEnd();
    }

    public void displayDeathSprite()
    {
    }

    public void hideDeathSprite()
    {
    }

    /// <summary>
    /// Passing true shows the medical kit tutorial on the HUD; passing false hides it.
    /// </summary>
    public void MedicalKitTutorial(bool show)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        if (show)
        {
            menu.GetComponent<HudMenuManager>().showMedicalKitTutorial();
        }
        else
        {
            menu.GetComponent<HudMenuManager>().hideMedicalKitTutorial();
        }
    }

    public void bloodAnimation()
    {
    }

    public void showObjectiveCamera(bool showCamera, string text)
    {
    }

    public void showBinocular(bool showCamera)
    {
    }

    public void RefillHealth(int healthKitNo)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().RefillHealth(healthKitNo);
    }

    public void Revive()
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().Revive();
    }

    public void setHealthBar(float healthDif)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().setHealthBar(healthDif);
    }

    public void setBossHealthBar(float healthDif, float maxHealth)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().setBossHealthBar(healthDif, maxHealth);
    }

    public void updateBulletCountText(int totalBullets, int remainingBullets)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().UpdateBulletCountText(totalBullets, remainingBullets);
    }

    public void showHeadShot()
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().ShowHeadShot();
    }

    public void DisablePlayerControls(bool isDisableCamera)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().DisablePlayerControls(isDisableCamera);
    }

    public void HideInstructionLabelText(float time)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().HideInstructionLabelText(time);
    }

    public void showObjectiveComplete(string ObjectiveCompeletionText, bool isShow)
    {
    }

    public void showText(string text)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().showText(text);
    }

    public void activeActionButton(TriggerSuccessFailureController triggerSuccessFailureController)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
    }

    public void disableControlsOnLevelEnd()
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().DisableControlsOnLevelEnd();
    }

    public void deactivateBloodSprites()
    {
    }

    public void releasePlayerTouches()
    {
    }

    public void showHideFlashBackTimer(bool isShow)
    {

    }

    public void hideTriggerStatusDialog()
    {
    }

    public void showTriggerStatusDialog()
    {
    }

    public void showHideAimTarget(bool isShow)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
    }

    public void deactivateSkipButton()
    {
    }

    /// <summary>
    /// Calls the same HUD setShieldSprite as setShieldSprite, whatever state is passed.
    /// </summary>
    public void setShieldBar(MenuEnums.ToggleState state)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().setShieldSprite();
    }

    /// <summary>
    /// Destroys one screen by state name. DestroyImmediate with allowDestroyingAssets true removes
    /// it at once rather than at frame end, and then the entry is removed and logged. An
    /// unregistered state does nothing.
    /// </summary>
    public void destroyScreen(GameManager.GameState state)
    {
        if (dictionary.ContainsKey(state.ToString()))
        {
            GameObject screen = dictionary[state.ToString()][1] as GameObject;
            DestroyImmediate(screen, true);
            Deregister(state);
            Debug.Log("screen destroyed:   " + state);
        }

    }

    /// <summary>
    /// Refreshes the screen of the previous state: STORE refreshes weapon status and MISSIONSSCREEN
    /// refreshes level status. For any other previous state nothing is refreshed, but the lookup
    /// still runs and throws if that state has no entry.
    /// </summary>
    public void updateStatus()
    {
        GameObject menu = dictionary[GameManager.Instance.GetPreviousGameState().ToString()][1] as GameObject;
        if (GameManager.Instance.GetPreviousGameState() == GameManager.GameState.STORE)
        {
            menu.GetComponent<StoreMenuStatus>().SetStatusOfWeapons();
        }
        else if (GameManager.Instance.GetPreviousGameState() == GameManager.GameState.MISSIONSSCREEN)
        {
            menu.GetComponent<LevelScreenStatus>().setStatus();
        }
    }

    public int[] getObjectiveText()
    {
        List<object> list = dictionary[GameManager.Instance.GetPreviousGameState().ToString()];

        return new int[3];
    }

    /// <summary>
    /// Returns the value list from the component on the previous state's screen, chosen by that
    /// state. Every state other than STORE, ENVIRONEMNTS and WEAPONSCREEN is treated as a
    /// LevelsMenuManager screen, so the call fails if that screen has no such component.
    /// </summary>
    public List<object> getValues()
    {
        GameObject menu = dictionary[GameManager.Instance.GetPreviousGameState().ToString()][1] as GameObject;

        if (GameManager.Instance.GetPreviousGameState() == GameManager.GameState.STORE)
        {
            return menu.GetComponent<StoreMenuManager>().getValues();
        }
        else if (GameManager.Instance.GetPreviousGameState() == GameManager.GameState.ENVIRONEMNTS)
        {
            return menu.GetComponent<EnvironmentsMenuManager>().getValues();
        }
        else if (GameManager.Instance.GetPreviousGameState() == GameManager.GameState.WEAPONSCREEN)
        {
            return menu.GetComponent<GunShopMenuManager>().getValues();
        }
        else
        {
            return menu.GetComponent<LevelsMenuManager>().getValues();
        }



    }



    /// <summary>
    /// Removing an unregistered state does nothing. Only the entry goes; the screen object is not
    /// destroyed here.
    /// </summary>
    public void Deregister(GameManager.GameState state)
    {

        if (dictionary.ContainsKey(state.ToString()))
        {
            Debug.Log("unregistered state:  " + state);
            dictionary.Remove(state.ToString());
        }
    }

    /// <summary>
    /// Loads NewMenus/&lt;menuName&gt; only if the current GameManager state has no registered
    /// screen, so it relies on the new screen registering itself. For example, in state STORE with
    /// no "STORE" entry, "StoreMenu" creates one store screen. A second call before that screen
    /// registers would create a second copy.
    /// </summary>
    public void InstantiateMenuScreen(string menuName)
    {
        if (!dictionary.ContainsKey(GameManager.Instance.GetCurrentGameState().ToString()))
        {
            Instantiate(Resources.Load("NewMenus/" + menuName));
        }

    }


    /// <summary>
    /// GameManager must already be in currentGameState, because the InstantiateMenuScreen guard
    /// reads GameManager's current state rather than this parameter. For example, going from
    /// SETTINGS to MAINMENU destroys the settings screen, since SETTINGS is not major. It then
    /// creates ZMainMenu only if no MAINMENU entry exists.
    /// </summary>
    public void SwitchMenu(GameManager.GameState currentGameState)
    {
        GameManager.GameState previousGameState = GameManager.Instance.GetPreviousGameState();
        if (!MenuManager.Instance.isMajorScreen(GameManager.Instance.GetPreviousGameState()))
        {
            destroyScreen(previousGameState);
            MenuManager.Instance.Deregister(GameManager.Instance.GetPreviousGameState());
        }

        switch (currentGameState)
        {
            case GameManager.GameState.MAINMENU:
                InstantiateMenuScreen("ZMainMenu");
                break;
            case GameManager.GameState.MISSIONSSCREEN:
                InstantiateMenuScreen("LevelsScreen");
                break;
            case GameManager.GameState.LEVELCOMPLETE:
                // End screens freeze play with timeScale 0. LEVELCOMPLETE, LEVELFAIL and REVIVE
                // share the MissionEndMenu prefab and differ only in the flag and sound set here.
                ModeController.levelCompleteMenu = true;
                GameManager.Instance.ChangeState(GameManager.SoundState.LEVELSUCCESSSOUND);
                InstantiateMenuScreen("MissionEndMenu");
                Time.timeScale = 0;
                break;
            case GameManager.GameState.LEVELFAIL:
                InstantiateMenuScreen("MissionEndMenu");
                GameManager.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND);
                Time.timeScale = 0;
                break;
            case GameManager.GameState.SETTINGS:
                InstantiateMenuScreen("SettingsMenu");
                break;
            case GameManager.GameState.RATEUS:
                InstantiateMenuScreen("RateUsScreen");
                break;
            case GameManager.GameState.LEVELSETTINGS:
                InstantiateMenuScreen("SettingsScreen");
                break;
            case GameManager.GameState.LEVELUP:
                InstantiateMenuScreen("LevelUpScreen");
                break;
            case GameManager.GameState.UNLOCK_ALL_EPISODES:
                InstantiateMenuScreen("UnlockEpisodes");
                break;
            case GameManager.GameState.BUYEQUIPMENT:
                InstantiateMenuScreen("BuyEquipmentScreen");
                break;
            case GameManager.GameState.UNLOCKMISSION:
                InstantiateMenuScreen("UnlockMissionScreen");
                break;
            case GameManager.GameState.THANKYOU:
                InstantiateMenuScreen("ThankYouScreen");
                break;
            case GameManager.GameState.QUERY_INVENTRY:
                InstantiateMenuScreen("QueryInventryScreen");
                break;
            case GameManager.GameState.STORE:
                InstantiateMenuScreen("StoreMenu");
                break;
			case GameManager.GameState.BANKSCREEN:
				InstantiateMenuScreen("BankScreen");
				break;
			// Entering gameplay creates no screen here; it only resets the level-complete flag.
			case GameManager.GameState.GAMEPLAY:
                ModeController.levelCompleteMenu = false;
                break;
            case GameManager.GameState.REVIVE:
                InstantiateMenuScreen("MissionEndMenu");
                GameManager.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND);
                Time.timeScale = 0;
                break;
            // timeScale is set to 0 before the pause menu is created. Within this class it returns
            // to 1 in the LOADING case, the RATEUS back case and enablePlayerControles.
            case GameManager.GameState.PAUSED:
                Time.timeScale = 0;
                InstantiateMenuScreen("PauseMenu");
                break;
            case GameManager.GameState.OUTOFCASH:
                InstantiateMenuScreen("OutOfCashScreen_levels");
                break;
            case GameManager.GameState.UNLOCKALLWEAPONS:
                InstantiateMenuScreen("OutOfCashScreen_gun");
                break;
            case GameManager.GameState.WEAPONSCREEN:
                InstantiateMenuScreen("GunShopScreen");
                break;
            case GameManager.GameState.BUYWEAPON:
                InstantiateMenuScreen("BuyWeaponScreen");
                break;
			case GameManager.GameState.BUYPACKAGE:
				InstantiateMenuScreen("BuyPackageScreen");
				break;
			case GameManager.GameState.BUYCASH:
				InstantiateMenuScreen("BuyCashScreen");
				break;
			case GameManager.GameState.ENVIRONEMNTS:
                InstantiateMenuScreen("EnvironmentsScreen");
                break;
            case GameManager.GameState.GAMECOMPLETE:
                InstantiateMenuScreen("GameCompletePopup");
                break;
            // Restores normal speed and sets the tutorial flag from the mission number:
            // currentMissionNo 2 gives false, and 3 or more gives true. SetLoading(false) reaches
            // the HUD only if GAMEPLAY is still registered.
            case GameManager.GameState.LOADING:
                SetLoading(false);
                Time.timeScale = 1f;
                InstantiateMenuScreen("Loading");
                if (UserPrefs.currentMissionNo < 3)
                {
                    UserPrefs.isTutorialCompleted = false;
                }
                else
                {
                    UserPrefs.isTutorialCompleted = true;
                }
                break;
            case GameManager.GameState.MISSIONSTART:
                // Needs a registered GAMEPLAY HUD, because DisablePlayerControls has no
                // ContainsKey check and throws otherwise.
                MenuManager.Instance.DisablePlayerControls(false);
                InstantiateMenuScreen("MissionStart");
                break;
            case GameManager.GameState.REWARDEDVIDEO:
                InstantiateMenuScreen("RewardPopup");
                break;
            case GameManager.GameState.UNLOCK_EPISODE:
                InstantiateMenuScreen("EpisodeUnlockedScreen");
                break;
            case GameManager.GameState.NOREWARD:
                InstantiateMenuScreen("NoRewardPopup");
                break;
            default:
                break;
        }
    }




    /// <summary>
    /// Returns true for six base states: GAMEPLAY, MAINMENU, MISSIONSSCREEN, STORE, ENVIRONEMNTS
    /// and WEAPONSCREEN; every other state returns false. SwitchMenu does not destroy these when
    /// leaving them, and destroysAllScreensIfMajor clears the registry when entering one.
    /// </summary>
    public bool isMajorScreen(GameManager.GameState state)
    {
        bool isMajor = false;

        switch (state)
        {
            case GameManager.GameState.GAMEPLAY:
                isMajor = true;

                break;

            case GameManager.GameState.MAINMENU:
                isMajor = true;
                break;

            case GameManager.GameState.MISSIONSSCREEN:
                isMajor = true;

                break;

            case GameManager.GameState.STORE:
                isMajor = true;
                break;

            case GameManager.GameState.ENVIRONEMNTS:
                isMajor = true;
                break;

            case GameManager.GameState.WEAPONSCREEN:
                isMajor = true;
                break;
        }
        return isMajor;

    }


    /// <summary>
    /// Destroys and deregisters every screen only when the state is major and its screen is not yet
    /// registered, so returning to a live major screen keeps the others. The loop only reads the
    /// dictionary and Clear comes after it, so enumeration is not disturbed.
    /// </summary>
    public void destroysAllScreensIfMajor(GameManager.GameState state)
    {
        if (isMajorScreen(state))
        {
            if (!dictionary.ContainsKey(state.ToString()))
            {
                foreach (KeyValuePair<string, List<object>> pair in dictionary)
                {
                    GameObject menu = pair.Value[1] as GameObject;
                    Destroy(menu);
                }
                dictionary.Clear();
            }

        }

    }



    public void setAutoManualFire(bool isDown)
    {
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().isDown = isDown;
    }

    public void enablePlayerControles()
    {
        // timeScale is set before the lookup, so time resumes even if the GAMEPLAY entry is
        // missing and the lookup throws.
        Time.timeScale = 1;
        GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
        menu.GetComponent<HudMenuManager>().enablePlayerControles();
    }

    public void enableJoyStick()
    {
        if (dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
        {
            List<object> list = dictionary[GameManager.GameState.GAMEPLAY.ToString()];
        }
    }

    /// <summary>
    /// Checks ContainsKey first, so with no ENVIRONEMNTS screen there is no animation and no error.
    /// </summary>
    public void ShowEpisodeUnlockAnim()
    {
        if (dictionary.ContainsKey(GameManager.GameState.ENVIRONEMNTS.ToString()))
        {
            GameObject menu = dictionary[GameManager.GameState.ENVIRONEMNTS.ToString()][1] as GameObject;
            menu.GetComponent<EnvironmentsMenuManager>().animateUnlockEnvironment();
        }
    }

    public void disableJoyStick()
    {
        if (dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
        {
            List<object> list = dictionary[GameManager.GameState.GAMEPLAY.ToString()];
        }
    }

    /// <summary>
    /// This method and the HUD calls after it check ContainsKey first, so they do nothing when no
    /// GAMEPLAY screen is registered.
    /// </summary>
    public void showMissionEnd()
    {
        if (dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
        {
            GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
            menu.GetComponent<HudMenuManager>().showMissionEnd();
        }
    }

    public void setAutoFireTutorial()
    {
        if (dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
        {
            GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
            menu.GetComponent<HudMenuManager>().enableAutoFireTutorial();
        }
    }

    public void disableOpenDoorTutorial()
    {
        if (dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
        {
            GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
            menu.GetComponent<HudMenuManager>().disableOpenDoorTutorial();
        }
    }

    public void showHUDOnRevive()
    {
        if (dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
        {
            GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
            menu.GetComponent<HudMenuManager>().showHUD();
        }
    }

    public void SetLoading(bool value)
    {
        if (dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
        {
            GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
            menu.GetComponent<HudMenuManager>().setLoading(value);
        }
    }

    public void deactiveHUD()
    {
        if (dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
        {
            GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
            menu.GetComponent<HudMenuManager>().deactiveHUD();
        }
    }

    public void setFireButton(bool value)
    {
        if (dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
        {
            GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
            menu.GetComponent<HudMenuManager>().setFireButton(value);
        }
    }

    /// <summary>
    /// Runs the same success steps as PurchaseProductResult, with every exception swallowed.
    /// </summary>
    public void RefreshContentsOnPurchase()
    {
        try
        {
            GameObject menu = dictionary[GameManager.GameState.MAINMENU.ToString()][1] as GameObject;
            menu.GetComponent<MainMManager>().showPurchaseSucessfullMenu();
            menu.GetComponent<MainMManager>().RefreshPlayerData();
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Passes Escape on the main menu to MainMManager; any failure, including a missing MAINMENU
    /// entry, is swallowed.
    /// </summary>
    public void MainmenuBackHandling()
    {
        try
        {
            GameObject menu = dictionary[GameManager.GameState.MAINMENU.ToString()][1] as GameObject;
            menu.GetComponent<MainMManager>().BackHandling();
        }
        catch (Exception e)
        {
        }
    }

    public void showRewardedScreen()
    {
        try
        {
            GameObject menu = dictionary[GameManager.GameState.MAINMENU.ToString()][1] as GameObject;
            menu.GetComponent<MainMManager>().ShowVideoRewardMenu();
        }
        catch (Exception e)
        {
        }
    }

    public void showNoRewardedScreen()
    {
        try
        {
            GameObject menu = dictionary[GameManager.GameState.MAINMENU.ToString()][1] as GameObject;
            menu.GetComponent<MainMManager>().ShowNoVideoRewardMenu();
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Acts only on FAILED and FINISHED, reading both flags from UnityAdsHelper statics. A failed
    /// rewarded or upgrade ad shows the no-reward screen, and a failed ad with neither flag set
    /// shows nothing. A finished upgrade ad grants the free upgrade, and any other finished ad
    /// shows the reward screen. LOADED, DISPLAYED and SKIPPED are only logged.
    /// </summary>
    public void UpdateUnityAdStatus(UnityAdStatus status)
    {
        Debug.Log("Unity Ads: Status = " + status.ToString());
        switch (status)
        {
            case UnityAdStatus.FAILED:
                if (UnityAdsHelper.isRewardedAd)
                {
                    showNoRewardedScreen();
                }
                else if (UnityAdsHelper.isUpgradeAd)
                {
                    showNoRewardedScreen();
                }
                break;
            case UnityAdStatus.FINISHED:
                if (!UnityAdsHelper.isUpgradeAd)
                {
                    showRewardedScreen();
                }
                else
                {
                    FreeUpgrade();
                }
                break;
        }
    }

    public void FreeUpgrade()
    {
        try
        {
            GameObject menu = dictionary[GameManager.GameState.MAINMENU.ToString()][1] as GameObject;
            menu.GetComponent<MainMManager>().UpgradeGunForFree();
        }
        catch (Exception e)
        {
        }
    }

    public void VenomIndication(float angle)
    {
    }

    public void showComboKill(int count)
    {
        if (dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
        {
            GameObject menu = dictionary[GameManager.GameState.GAMEPLAY.ToString()][1] as GameObject;
            menu.GetComponent<HudMenuManager>().SetComboKill(count);
        }
    }

    /// <summary>
    /// Ad outcomes passed into UpdateUnityAdStatus; three of the five values lead only to a log
    /// line there.
    /// </summary>
    public enum UnityAdStatus
    {
        LOADED,
        DISPLAYED,
        FINISHED,
        SKIPPED,
        FAILED
    }


}
