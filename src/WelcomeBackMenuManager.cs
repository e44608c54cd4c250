/*
 * Shows and grants the welcome-back reward, at most twice. UserPrefs.welcomeBackRewardLevel
 * indexes Constants.welcomBackRewards for levels 0 and 1 only. okay passes that entry's gold and
 * cash to the player data, saves both stores and advances the level, then always hides the popup
 * and refreshes the main screen.
 */
using UnityEngine;
using Opsive.ThirdPersonController;

public class WelcomeBackMenuManager : MonoBehaviour {

    public UILabel cash, gold;

    public GameObject Main;
	// Use this for initialization
	void Start () {
		// From level 2 on, the labels keep whatever text the scene gave them.
		if(UserPrefs.welcomeBackRewardLevel<2)
        {
            cash.text = Constants.welcomBackRewards[UserPrefs.welcomeBackRewardLevel].cashAmount + "";
            gold.text = Constants.welcomBackRewards[UserPrefs.welcomeBackRewardLevel].GoldAmount + "";
        }
    }

    public void okay()
    {
        if (UserPrefs.welcomeBackRewardLevel < 2)
        {
            SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerGold(Constants.welcomBackRewards[UserPrefs.welcomeBackRewardLevel].GoldAmount);
            SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerCash(Constants.welcomBackRewards[UserPrefs.welcomeBackRewardLevel].cashAmount);
            SingeltonBase<PlayerDataController>.Instance.Save();
            UserPrefs.welcomeBackRewardLevel++;
            UserPrefs.Save();
        }
            gameObject.SetActive(false);
            Main.GetComponent<MainMManager>().RefreshPlayerData();
    }
}
