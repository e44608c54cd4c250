/*
 * Singleton that tracks experience and rank. Start copies the saved experience and rank into its
 * fields. calculatePlayerExperiencePoints adds one mission's award to the saved total and saves
 * it. RankUpCheck compares the saved total with the next rank's threshold and may raise the rank
 * by one and set isRankUp.
 */
using System;
using UnityEngine;

public class PlayerRankController : SingeltonBase<PlayerRankController>
{
    public RankData[] rankData;
    public bool isRankUp;
    public int currentRank = 1;
    public long ExpPoints;
    
    void Start()
    {
        ExpPoints = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerExperiencePoints();
        currentRank = SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank();
    }

    public void  calculatePlayerExperiencePoints(int accuracy, int headshots)
    {


        // For example, accuracy 80 and 5 headshots give 80 + 75 + 15 = 170. After this, ExpPoints
        // holds only this award and no longer the saved total that Start loaded.
        ExpPoints = accuracy + 75+ headshots*3;
        SingeltonBase<PlayerDataController>.Instance.playerData.setPlayerExperiencePoints(ExpPoints);
        SingeltonBase<PlayerDataController>.Instance.Save ();
        
    }

    public void RankUpCheck()
    {

        // Rank is capped at 10. rankData is indexed by the current rank, so entry r holds the
        // threshold for going from rank r to r + 1. For example, rank 9 reads rankData[9].
        if (SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank() < 10)
        {
            if (SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerExperiencePoints() >= rankData[SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank()].ExperiencePoints)
            {
                // Rises by at most one rank per call, even if several thresholds are passed.
                // isRankUp stays set until the main menu's rank-up panel pays the rewards.
                SingeltonBase<PlayerDataController>.Instance.playerData.incrementRank();
				currentRank= SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerRank();
				isRankUp = true;
				
			}
		}
	}

}

/// <summary>
/// One rank's experience threshold together with its cash, gold and bullet rewards.
/// </summary>
[Serializable]
public class RankData
{
	public int ExperiencePoints;
	public int Cash;
	public int Gold;
	public int bullets;

	public RankData(int experiencePoints_,int cash_, int gold_,int bullets_)
	{
		ExperiencePoints = experiencePoints_;
		Cash = cash_;
		Gold = gold_;
		bullets = bullets_;
	}
}
