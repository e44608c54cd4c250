// Stands in for the Opsive Third Person Controller health component: it takes damage and announces
// the new amount ("OnHealthAmountChange") and death ("OnDeath") through EventHandler.
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    public class Health : MonoBehaviour
    {
        public float MaxHealth = 100;

        private float m_CurrentHealth;
        // Until the first change the amount is MaxHealth, so a MaxHealth set in another script's
        // Start still counts.
        private bool m_Changed;

        public float CurrentHealth { get { return m_Changed ? m_CurrentHealth : MaxHealth; } }

        public bool IsAlive()
        {
            return CurrentHealth > 0;
        }

        public virtual void Damage(float amount, GameObject attacker, bool headShot)
        {
            if (!IsAlive())
                return;
            Change(Mathf.Max(CurrentHealth - amount, 0));
            if (!IsAlive())
                Die();
        }

        public virtual void SetHealthAmount(float amount)
        {
            Change(amount);
        }

        protected virtual void Die()
        {
            EventHandler.ExecuteEvent(gameObject, "OnDeath");
        }

        private void Change(float amount)
        {
            m_CurrentHealth = amount;
            m_Changed = true;
            EventHandler.ExecuteEvent<float>(gameObject, "OnHealthAmountChange", amount);
        }
    }
}
