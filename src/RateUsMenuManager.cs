/*
 * Runs the rate-us popup. Tapping a star fills the stars one by one up to the tapped one, then
 * opens the store page, records the rating, destroys the popup and moves on to the menus scene or
 * the LOADING state. When the two-step layout is assigned, it starts on step 1 and OK moves it to
 * step 2; Cancel just loads the menus scene.
 */
using UnityEngine;
using System.Collections;
/**
 * Rate UsMenu Manager
 * @description MenusManager class for RateUs Screen
 */
public class RateUsMenuManager : IMenuManager
{
    public GameObject step1UI;
    public GameObject step2UI;
    public UISprite[] startsList;
    public UIImageButton rateBtn;
    /// <summary>
    /// Count is how many stars are filled so far. TotaCount is how many to fill: 5 until a star tap
    /// replaces it.
    /// </summary>
    private int Count = 0;
    private int TotaCount = 5;
    #region DefaultCalls

    // Use this for initialization
    void Start()
    {

        if (step1UI)
        {
            step1UI.SetActive(true);
            step2UI.SetActive(false);
        }


        sendReferenceToMenuManager();
    }
    #endregion

    /**
     * Register RateUsMenuManager in MenuMenager
     */
    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.RateUsMenuManager, this.gameObject);
    }

    /**
     * RateUsMenuManager - Handle different ButtonEvents
     */
    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.RATEUS:
                RateUs();
                break;

            case ButtonNames.ButtonName.RATE_US_BY_STARS:
                if (startsList != null && startsList.Length > 0)
                {
                    // Each star object's name is its number, so tapping the object named 3 fills
                    // three stars; a non-numeric name makes int.Parse throw.
                    TotaCount = int.Parse(btn.transform.name);
                    rateUsanimation();
                }
                else
                {
                    RateUs();
                }
                break;

            case ButtonNames.ButtonName.CANCEL:
                Application.LoadLevelAsync("MenusScene");
                Time.timeScale = 1;
                break;
            case ButtonNames.ButtonName.OK:
                if (step1UI)
                {
                    step1UI.SetActive(false);
                    step2UI.SetActive(true);
                }
                break;

        }
    }


    public void rateUsanimation()
    {
        // Fills one star per call, then schedules the next call through waitAndCall. With
        // TotaCount 3, the stars fill at 0.1-second steps and the fourth call opens the store
        // page.
        if (Count < TotaCount)
        {
            startsList[Count].spriteName = "filled-star";
            Count = Count + 1;
            StartCoroutine(waitAndCall());
        }
        else
        {
            RateUs();
        }
    }

    private IEnumerator waitAndCall()
    {
        // Uses real time, so the stars keep filling even when timeScale is 0.
        float pauseEndTime = Time.realtimeSinceStartup + 0.1f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        rateUsanimation();
    }
    #region Rate Us
    private void RateUs()
    {
        if (UserPrefs.isAmazonBuild)
        {
            Application.OpenURL("amzn://apps/android?p=com.brilaro.commandosimulator");
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.brilaro.commandosimulator");
        }

        UserPrefs.isRatesUS = true;
        SingeltonBase<GameManager>.Instance.SubmitAchievement();
        // Destroy takes effect at the end of the frame, so the lines below still run.
        Destroy(gameObject);
        Resources.UnloadUnusedAssets();
        // After mission 3, the menus scene is loaded directly; for missions 1 to 3, the game goes
        // through the LOADING state instead.
        if (UserPrefs.currentMissionNo > 3)
        {
            SingeltonBase<MenuManager>.Instance.SetLoading(true);
            Application.LoadLevel("MenusScene");
        }
        else
        {
            SingeltonBase<MenuManager>.Instance.SetLoading(true);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
        }

    }
    #endregion

    private void sendRateUsCall()
    {
        Debug.Log("sendRateUsCall");
    }
}
