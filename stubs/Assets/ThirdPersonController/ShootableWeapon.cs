// Stands in for the Opsive Third Person Controller shootable weapon. Fire takes the place of its
// aim and raycast: the shot is announced ("OnShoot") and damages the Health in the target's parents.
using UnityEngine;

namespace Opsive.ThirdPersonController.Wrappers
{
    public class ShootableWeapon : MonoBehaviour
    {
        public float DamageAmount = 10;

        // A shot is fired whole by Fire, so there is no ongoing use to stop.
        public void TryStopUse()
        {
        }

        public void Fire(GameObject target, bool head)
        {
            Health health = target.GetComponentInParent<Health>();
            RigidbodyCharacterController character = GetComponentInParent<RigidbodyCharacterController>();
            GameObject owner = character ? character.gameObject : gameObject;
            EventHandler.ExecuteEvent(owner, "OnShoot");
            // A target without health is a miss.
            if (health)
                health.Damage(DamageAmount, owner, head);
        }
    }
}
