using UnityEngine;

/// <summary>
/// Marks a spot that MiniMission.getEnemyDestination may send an enemy to.
/// </summary>
public class EnemyDestination : MonoBehaviour {
}
