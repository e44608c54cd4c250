/*
 * Controls the in-game pause panel. Enabling it freezes time, blocks player input and shows the
 * pause view rather than settings; Resume, Restart and Exit each set timeScale back to 1 before
 * leaving. Resume returns to the previous game state and hides the panel after a short delay.
 * OnDisable gives back controls and time only if the game is in GAMEPLAY by then.
 */
using UnityEngine;
using System.Collections;
/**
 * Pause  Menu Manager
 * @description MenusManager class for Pause Screen
 */
public class PauseMenuManager : MonoBehaviour
{
    public TweenScale tweenScale;
    public GameObject settingsScreen;
    public GameObject pauseScreen;
    public GameObject tutorial;
    #region DefaultCalls
    // Use this for initialization
    void OnEnable()
    {
        SingeltonBase<MenuManager>.Instance.DisablePlayerControls(false);
        // Time stops here; each way out below sets it back to 1.
        Time.timeScale = 0;
        tweenScale.Play();
        // The panel reopens on the pause view even if it was closed from settings.
        SettingsDeactive();
    }

    void Start()
    {
    }
    #endregion

    /// <summary>
    /// Nothing calls this; the pause screen does not register itself.
    /// </summary>
    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.PauseMenuManager, this.gameObject);
    }
    private IEnumerator waitToHideSubScreen()
    {
        // This wait runs on scaled time, so it only elapses because Resume sets timeScale to 1
        // first. It gives the reverse scale tween 0.05 seconds before the panel is switched off.
        yield return new WaitForSeconds(0.05f);
        this.gameObject.SetActive(false);
    }
    public void Resume()
    {
        SingeltonBase<MenuManager>.Instance.enablePlayerControles();
        
        Time.timeScale = 1;
        tweenScale.PlayReverse();
        // Returns to the state before the pause rather than naming GAMEPLAY.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
        StartCoroutine(waitToHideSubScreen());
    }
    public void Restart()
    {
        SingeltonBase<MenuManager>.Instance.enablePlayerControles();
        Time.timeScale = 1;
        tweenScale.PlayReverse();
        // Unlike Resume, Restart also hides the HUD and shows a level-end ad before reloading
        // through LOADING.
        SingeltonBase<MenuManager>.Instance.deactiveHUD();
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);

    }
    /**
     * To Disable Pause Screen
     */
    void OnDisable()
    {

        // Disabling the panel in any other state leaves controls and timeScale as they are.
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            SingeltonBase<MenuManager>.Instance.enablePlayerControles();
            Time.timeScale = 1;
        }
    }
    public void Exit()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent("GamePlay:AbortMission");
        Time.timeScale = 1;
        SwitchScene.loadScreenNo = 5;
        // When the shield type is nonzero, the shield is refilled to 100 on abandoning the
        // mission.
        if (UserPrefs.currentShieldType != 0)
        UserPrefs.shield = 100f;
        UserPrefs.isMissionCompleted = false;
        // Head shots are floored before being added, so 2.7 adds 2 skulls.
        UserPrefs.totalSkulls += Mathf.FloorToInt(MissionManager.headShots);
        // UserPrefs is saved after these updates and before the state change; player data is saved
        // separately just after.
        UserPrefs.Save();
        UserPrefs.isMainMenu = true;
        SingeltonBase<PlayerDataController>.Instance.Save();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTEMUSIC, GameManager.GameState.LOADING);

    }
    public void Settings()
    {
        settingsScreen.SetActive(true);
        pauseScreen.SetActive(false);
    }
    public void SettingsDeactive()
    {
        settingsScreen.SetActive(false);
        pauseScreen.SetActive(true);
    }
}
