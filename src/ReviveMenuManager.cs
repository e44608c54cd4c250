/*
 * Shows the revive popup during gameplay. On Start it freezes time, disables player controls and
 * clears MissionEndMenuManager.isRevivePlayer. Watching a video revives the player and resumes
 * play, while Continue ends the level as game over. Both remove the ReviveScreen-tagged object
 * when one exists.
 */
using UnityEngine;
/**
 * Revive Menu Manager
 * @description MenusManager class for Revive Screen
 */
public class ReviveMenuManager : IMenuManager
{
    public UILabel goldvalue;

    public static bool IS_REVIEW_PLAYER_SHOWN = false;
    #region DefaultCalls

    // Use this for initialization
    void Start()
    {
        // Cleared on opening, so only a video watched from this popup sets it again.
        MissionEndMenuManager.isRevivePlayer = false;
        SingeltonBase<MenuManager>.Instance.DisablePlayerControls(false);
        Time.timeScale = 0;
        goldvalue.text = " GOLD TO REVIVE";
    }
    #endregion

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.ReviveMenuManager, this.gameObject);
    }
    public void WatchVideoToRevive()
    {
        UnityAdsHelper.ShowAd("rewardedVideo");
        // The revive runs right after the ad is requested: time, controls, the death sprite and
        // LastBullet are all reset in this method.
        MissionEndMenuManager.isRevivePlayer = true;
        if (GameObject.FindWithTag("ReviveScreen") != null)
        {
            Destroy(GameObject.FindWithTag("ReviveScreen"));
        }
        Time.timeScale = 1;
        SingeltonBase<MenuManager>.Instance.enablePlayerControles();
        SingeltonBase<MenuManager>.Instance.hideDeathSprite();
        MissionManager.LastBullet = false;
        this.gameObject.SetActive(false);
    }
    public void UseGoldToRevive()
    {
    }
    public void Continue()
    {
        Time.timeScale = 1;
        // Continue does not restore player controls; it hands over to MenuManager.levelEnd and
        // marks the game as over.
        SingeltonBase<MenuManager>.Instance.levelEnd();
        GameManager.isGameOver = true;
        ModeController.isStoryModeActive = false;
        if (GameObject.FindWithTag("ReviveScreen") != null)
        {
            Destroy(GameObject.FindWithTag("ReviveScreen"));
        }
    }
    /**
     * Revive Menu Manager - Handle different ButtonEvents
     */
    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
    }
}
