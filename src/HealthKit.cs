using System;

/// <summary>
/// A health kit of WeaponController's item list; buying one adds a kit (GameManager.AddHealthKits).
/// </summary>
[Serializable]
public class HealthKit {
}
