using UnityEngine;

/**
 * Query Inventroy Menu Manager
 * @description MenusManager class for Query Inventroy
 */
public class QueryInventroyMenuManager : IMenuManager
{

    #region DefaultCalls

    // Use this for initialization
    void Start()
    {
        // Registers in Start, so the MenuManager singleton must exist before this object's first
        // frame.
        sendReferenceToMenuManager();
    }

    // Update is called once per frame
    void Update()
    {
    }
    #endregion

   
    /**
     * Register QueryInventroyMenuManager in MenuMenager
     */
    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.QueryInventroyMenuManager, this.gameObject);
    }

    /**
     * QueryInventroyMenuManager - Handle different ButtonEvents
     */
    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.OK:
                // OK only returns to the previous state.
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
                break;

        }
    }
}
