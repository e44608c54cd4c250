using System;

/// <summary>
/// A weapon of WeaponController's list; Active marks the one taken into the mission, Price is what
/// the buy screen charges for it.
/// </summary>
[Serializable]
public class Weapon {

	public bool Active;
	public int AmmoCapacity;
	public float ReloadSpeed;
	public int Price;
}
