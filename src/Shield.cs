using System;

/// <summary>
/// A shield of WeaponController's item list; the screens pass Damage to the buy screen as its
/// duration.
/// </summary>
[Serializable]
public class Shield {

	public int Damage;
}
