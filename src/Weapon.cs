using System;

/// <summary>
/// A weapon of WeaponController's list; Active marks the one taken into the mission.
/// </summary>
[Serializable]
public class Weapon {

	public bool Active;
	public int AmmoCapacity;
	public float ReloadSpeed;
}
