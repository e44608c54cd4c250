/*
 * Plain data record of one mission's settings, with public fields and no behaviour. The
 * constructor fills names, timing, rewards, recommended items, fire rate, difficulty, description,
 * enemy names and targets. Fields it does not assign, such as the kill targets, enemy counts, gun
 * type and starting stance, keep their defaults until set directly or through Mission's forwarding
 * properties.
 */
using UnityEngine;

namespace MissionControler {
	public class MissionInfo {
		
		public int totalEnemiesToKill;
		public int totalEnemiesPointsToKill;
		public int totalEnemiesOnMap;
		public int maxEnemiesActive;
		public int totalStandaloneEnemies ;

		public MissionType missionType;
		public MISSION_DIFFICULTY mission_difficulty;

		public int totalTime;
		public string name;
		public string missionImage;
		
		public bool isNavigationActive;
		
		public MissionTime time;
		public bool successUponTimeEnd;
		
		public PlayerPosition position;
		
		/// <summary>
		/// Exposed by Mission as SkullsToUnlock.
		/// </summary>
		public int gold;
		public int cashToEarn;
		public int energyToConsume;
		public int xpToEarn;
		public GunType guntype;
		public int[] recommendedItems;
		
		public EnemyFireRateLevel fireRate;
		public EnemyStartingStance enemyStartingStance;
		
		public bool isObjective;
		public bool isBombDiffusionMission;
		public bool isCivilianRescueLevel;
		
		public string missionDescription;
		public EnemyEnums.Name[] DinoNames;
		public string[] Targets;
		/// <summary>
		/// The recommendedWeapons argument is stored in recommendedItems. The arrays are stored by
		/// reference, so later changes by the caller show through.
		/// </summary>
		public MissionInfo(string name, int totalTime, MissionType type, 
		                   EnemyFireRateLevel fireRateLevel, bool isNavigationActive, MissionTime time, 
		                   bool successUponTimeEnd, 
		                   int gold, int cashToEarn, int energyToConsume, int[] recommendedWeapons, int xpToEarn, string image,
		                   bool isObjective, string missionDescription, MISSION_DIFFICULTY mission_difficulty ,EnemyEnums.Name[] dinoNames  , string[] targets  )
		{
			this.name = name;
			this.totalTime = totalTime;
			this.missionType = type;
			this.isNavigationActive = isNavigationActive;
			this.time = time;
			this.position = position;
			this.successUponTimeEnd = successUponTimeEnd;
			this.gold = gold;
			this.cashToEarn = cashToEarn;
			this.energyToConsume = energyToConsume;
			this.recommendedItems = recommendedWeapons;
			this.xpToEarn = xpToEarn;
			this.missionImage = image;
			this.fireRate = fireRateLevel;
			this.missionDescription = missionDescription;
			this.mission_difficulty = mission_difficulty ;
			this.isObjective = isObjective;
			this.DinoNames = dinoNames;
			this.Targets = targets;

		}

		}
		
	
}
