/*
 * Fills the rank-up popup each time it is enabled. It reads cash, gold and bullets from the
 * rankData entry for the player's current rank and shows the rank number 0.4 seconds later.
 * Disabling the popup is what hands over the rewards, through MainMManager.
 */
using UnityEngine;

/**
 * Rank Up Menu Manager
 * @description MenusManager class for RankUp Screen
 */
public class RankUpMenuManager : MonoBehaviour {
    public UILabel cash;
    public UILabel gold;
    public UILabel rank;
    public UILabel bullets;
    public GameObject EFFECT;
    public MainMManager manager;
    void OnEnable()
    {
        this.gameObject.GetComponent<CameraShake>().enabled = false;
        // Ranks are 1-based and rankData is 0-based, so rank 4 reads rankData[3].
        cash.text = SingeltonBase<PlayerRankController>.Instance.rankData[SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank() -1].Cash.ToString();
        gold.text = SingeltonBase<PlayerRankController>.Instance.rankData[SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank()-1].Gold.ToString();
        bullets.text = SingeltonBase<PlayerRankController>.Instance.rankData[SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank()-1].bullets.ToString();
        rank.text = " ";
        // Invoke runs on scaled time, so the number appears only while timeScale is above zero.
        this.Invoke("rankValue", 0.4f);
    }
    void OnDisable()
    {
        // Runs on every disable, so the rewards are granted each time the popup closes.
        manager.giveRankUpRewardsToPlayer();
    }
    private void rankValue() {
        rank.gameObject.SetActive(true);
        rank.text = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank().ToString();
    
    }
    public void camerShake()
    {
        this.gameObject.GetComponent<CameraShake>().enabled = true;
    }
}
