using UnityEngine;

/**
 * Settings Menu Manager
 * @description MenusManager class for Settings Screen
 */
public class SettingsMenuManager : IMenuManager
{

    #region DefaultCalls

    // Use this for initialization
    void Start()
    {
        // Registers in Start, so the screen must be active once before MenuManager can route
        // clicks to it.
        sendReferenceToMenuManager();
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
    /// cancel only hides this object and leaves the game state unchanged.
    /// </summary>
    public void cancel()
    {
        this.gameObject.SetActive(false);
    }
}
