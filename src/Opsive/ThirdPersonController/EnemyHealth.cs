using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// An enemy's health. Each hit counts for the mission and plays the enemy's hit animation, a head
    /// hit counts and shows a head shot, and a boss updates the boss bar. At zero the enemy dies once.
    /// </summary>
    public class EnemyHealth : Health
    {
        public override void Damage(float amount, GameObject attacker, bool headShot)
        {
            if (CurrentHealth <= 0)
            {
                return;
            }
            EnemyController enemyController = GetComponent<EnemyController>();
            // ModeController.LastAnimationHit places the last kill's impact from these.
            UserPrefs.hitRaycastPoint = transform.position;
            UserPrefs.firePoint = attacker.transform;
            MissionManager.IncrimentTotalHits();
            if (headShot)
            {
                MissionManager.IncrimentHeadShot();
                SingeltonBase<MenuManager>.Instance.showHeadShot();
            }
            enemyController.animate(EnemyEnums.States.BULLETHIT);
            base.Damage(amount, attacker, headShot);
            if (enemyController.isBoss)
            {
                SingeltonBase<MenuManager>.Instance.setBossHealthBar(CurrentHealth, MaxHealth);
            }
        }

        /// <summary>
        /// The wave is told first, so that its next wave counts before this kill is checked against
        /// the mission's total. The mission counts the kill before onEnemyDeath, which reads it. A kill
        /// that ends the mission starts the last-bullet animation, and ModeController.LastAnimationHit
        /// then kills the enemy and completes the mission. A vehicle level has no last bullet, but its
        /// last kill completes the mission the same way (Celebartions has its vehicle branch).
        /// </summary>
        protected override void Die()
        {
            base.Die();
            EnemyController enemyController = GetComponent<EnemyController>();
            enemyController.enemyWave.enemyKilled();
            MissionManager.respawnRemainingEnemies(gameObject);
            if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LASTBULLETANIMATION
                || (Constants.isVehicleLevel && MissionManager.currentMission.enemyKilled >= MissionManager.currentMission.TotalEnemiesToKill))
            {
                enemyController.modeController.LastAnimationHit(gameObject);
                // No last-bullet camera plays here: its shot lands at once and play goes back to
                // GAMEPLAY, where the celebration's CompleteMission can end the mission.
                SingeltonBase<GameManager>.Instance.SetCurrentGameState(GameManager.GameState.GAMEPLAY);
            }
            else
            {
                enemyController.onEnemyDeath();
            }
            MissionManager.displayEnemyKill();
        }
    }
}
