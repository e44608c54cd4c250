using UnityEngine;

/**
 * Settings Menu Manager
 * @description MenusManager class for Settings Screen
 */
public class SettingsMenuManager : IMenuManager
{
    public UILabel soundLabel;
    public UILabel musicLabel;

    #region DefaultCalls

    // Use this for initialization
    void Start()
    {
        // Registers in Start, so the screen must be active once before MenuManager can route
        // clicks to it.
        sendReferenceToMenuManager();
        showSwitches();
    }

    // Update is called once per frame
    void Update()
    {
    }
    #endregion

   
    /**
     * Register SettingsMenuManager in MenuMenager
     */
    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.SettingsMenuManager, this.gameObject);
    }

    /**
     * SettingsMenuManager - Handle different ButtonEvents
     */
    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.OK:
                // OK returns to the state that opened settings.
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
                break;

        }
    }

    /// <summary>
    /// The sound and music switches: each flips its setting, applies it through SoundManager and saves it.
    /// </summary>
    public void switchSound()
    {
        UserPrefs.isSoundEnabled = !UserPrefs.isSoundEnabled;
        SingeltonBase<GameManager>.Instance.ChangeState(UserPrefs.isSoundEnabled ? GameManager.SoundState.UNMUTESOUND : GameManager.SoundState.MUTESOUND);
        UserPrefs.Save();
        showSwitches();
    }

    public void switchMusic()
    {
        UserPrefs.isMusicEnabled = !UserPrefs.isMusicEnabled;
        SingeltonBase<GameManager>.Instance.ChangeState(UserPrefs.isMusicEnabled ? GameManager.SoundState.UNMUTEMUSIC : GameManager.SoundState.MUTEMUSIC);
        UserPrefs.Save();
        showSwitches();
    }

    void showSwitches()
    {
        soundLabel.text = UserPrefs.isSoundEnabled ? "ON" : "OFF";
        musicLabel.text = UserPrefs.isMusicEnabled ? "ON" : "OFF";
    }

    /// <summary>
    /// cancel only hides this object and leaves the game state unchanged.
    /// </summary>
    public void cancel()
    {
        this.gameObject.SetActive(false);
    }
}
