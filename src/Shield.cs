using System;

/// <summary>
/// A shield of WeaponController's item list; the screens pass Damage to the buy screen as its
/// duration, and the buy screen charges its Price.
/// </summary>
[Serializable]
public class Shield {

	public int Damage;
	public int Price;
}
