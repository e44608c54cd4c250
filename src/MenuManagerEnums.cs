/// <summary>
/// The screen kinds a screen registers as with MenuManager.register.
/// </summary>
public static class MenuManagerEnums {

	/// <summary>
	/// Members count from 0 in the listed order, BankMenuManager 0 to UnlockMissionMenuManager 20,
	/// so a member inserted mid-list renumbers every one after it.
	/// </summary>
	public enum MenuManager {
		BankMenuManager,
		BuyEquipmentMenuManager,
		BuyWeaponMenuManager,
		EnvironmentsMenuManager,
		EpisodeUnlockMenuManager,
		GameCompleteMenuManager,
		GunShopMenuManager,
		HudMenuManager,
		MainMenuManager,
		MissionFailMenuManager,
		MissionsMenuManager,
		OutOfCashMenuManager,
		PauseMenuManager,
		QueryInventroyMenuManager,
		RateUsMenuManager,
		ReviveMenuManager,
		SettingsMenuManager,
		StoreMenuManager,
		ThankyouMenuManager,
		UnlockAllEpisodesMenuManager,
		UnlockMissionMenuManager
	}
}
