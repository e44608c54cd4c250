using System;

/// <summary>
/// A health kit of WeaponController's item list; buying one costs
/// Constants.medicalKitSinglePrice and adds a kit (GameManager.AddHealthKits).
/// </summary>
[Serializable]
public class HealthKit {
}
