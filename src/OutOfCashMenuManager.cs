/*
 * Runs the out-of-cash popup. It registers with MenuManager on Start and, when its Inspector-set
 * state is UNLOCKALLWEAPONS, sets the in-app button's price label from the total cost of all
 * weapons. Cancel returns to the previous game state, OK opens the bank, and the in-app button
 * buys the package for the same price tier the label shows.
 */
using UnityEngine;
/**
 * Out Of Cash Menu Manager
 * @description MenusManager class for OUt of cash Screen
 */
public class OutOfCashMenuManager : IMenuManager
{
    public GameObject inappBtn;
    /// <summary>
    /// Set in the Inspector rather than read from GameManager; only UNLOCKALLWEAPONS changes what
    /// Start does.
    /// </summary>
    public GameManager.GameState state;
	
    #region DefaultCalls

    // Use this for initialization
    void Start()
    {
        sendReferenceToMenuManager();
        if (state == GameManager.GameState.UNLOCKALLWEAPONS)
        {
            setInAppValues();
        }
    }

    void Update()
    {
    }
    #endregion
    private void setInAppValues()
    {
        // There are three tiers on totalPriceOfAllWeapons: above 9000, above 5000 up to 9000, and
        // 5000 or less. A total of 7000 lands in the middle tier here and in the matching INAPP
        // branch below.
        if (UserPrefs.totalPriceOfAllWeapons > 9000)
        {
            inappBtn.transform.FindChild("cashLabel").GetComponent<UILabel>().text = "$2.99";
        }
        else if (UserPrefs.totalPriceOfAllWeapons <= 9000 && UserPrefs.totalPriceOfAllWeapons > 5000)
        {
            inappBtn.transform.FindChild("cashLabel").GetComponent<UILabel>().text = "$1.99";
        }
        else if (UserPrefs.totalPriceOfAllWeapons <= 5000)
        {
            inappBtn.transform.FindChild("cashLabel").GetComponent<UILabel>().text = "$0.99";
        }
        // With six weapons unlocked, the button is hidden whatever label was set above.
        if (UserPrefs.unlockedWeaponsCount == 6)
        {
            inappBtn.SetActive(false);
        }
    }
    
    /**
     * Register OutOfCashMenuManager in MenuMenager
     */
    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.OutOfCashMenuManager, this.gameObject);
    }

    /**
     * OutOfCashMenuManager - Handle different ButtonEvents
     */
    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.CANCEL:
                // Returns to whatever state opened this popup instead of a fixed screen.
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
                break;

            case ButtonNames.ButtonName.OK:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
                break;
            case ButtonNames.ButtonName.INAPP:
                // These branches use the same thresholds as setInAppValues, so the package bought
                // matches the price shown.
                if (UserPrefs.totalPriceOfAllWeapons > 9000)
                {
                    SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.commandosimulator.100gold");
                }
                else if (UserPrefs.totalPriceOfAllWeapons <= 9000 && UserPrefs.totalPriceOfAllWeapons > 5000)
                {
                    SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.commandosimulator.300gold");
                }
                else if (UserPrefs.totalPriceOfAllWeapons <= 5000)
                {
                    SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.commandosimulator.1000gold");
                }
                break;

        }
    }
}
