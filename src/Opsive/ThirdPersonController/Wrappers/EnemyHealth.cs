/*
 * Exposes the base enemy health class, unchanged, under the Wrappers namespace.
 */
using UnityEngine;
using Opsive.ThirdPersonController;

namespace Opsive.ThirdPersonController.Wrappers
{
    /// <summary>
    /// The full base name is needed because a plain EnemyHealth here means this class.
    /// </summary>
    public class EnemyHealth : Opsive.ThirdPersonController.EnemyHealth
    {
    }
}
