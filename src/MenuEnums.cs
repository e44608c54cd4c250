/// <summary>
/// Shared menu values.
/// </summary>
public static class MenuEnums {

	/// <summary>
	/// Whether the HUD's shield bar is shown on or off.
	/// </summary>
	public enum ToggleState {
		ON,
		OFF
	}
}
