using System;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// Tuning values and flags shared by the menus and the mission.
    /// </summary>
    public static class Constants
    {
        [Serializable]
        public class WelcomeBackReward
        {
            public int cashAmount;
            public int GoldAmount;
        }

        public static int goldToRevive = 50;
        /// <summary>
        /// Cash for one med-kit bought during a mission.
        /// </summary>
        public static int medicalKitSinglePrice = 100;
        /// <summary>
        /// One entry for each UserPrefs.welcomeBackRewardLevel below 2.
        /// </summary>
        public static WelcomeBackReward[] welcomBackRewards = {
            new WelcomeBackReward { cashAmount = 500, GoldAmount = 50 },
            new WelcomeBackReward { cashAmount = 1000, GoldAmount = 100 }
        };
        public static bool IS_360_ROTATION_CASE;
        public static bool isFiftryPercentDamagePowerUp;
        public static bool ellite_zoom;
        /// <summary>
        /// Set by LevelsManager for a level played from a vehicle.
        /// </summary>
        public static bool isVehicleLevel;
        /// <summary>
        /// The player's starting heading in degrees, set by MissionManager.
        /// </summary>
        public static float startingAngle;
    }
}
