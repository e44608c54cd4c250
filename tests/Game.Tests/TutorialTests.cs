using UnityEngine;
using Xunit;
using State = TutorialController.TutorialState;

public class TutorialTests : GameTest
{
	const string Menu = "ZMainMenu(Clone)/";

	static void Taps(params string[] paths)
	{
		foreach (string path in paths) Tap(path);
	}

	static void Fires(params string[] enemies)
	{
		foreach (string enemy in enemies) Fire(enemy);
	}

	// Both waves (the mission-3 grenade thrower takes two shots), then on from the end screen.
	static void WinMission()
	{
		Fires("Zombie1", "Zombie2", "Zombie2");
		Engine.Run(11);
		Fires("Zombie3", "Boss", "Boss", "Boss");
		Engine.Run(15);
		Tap("MissionEndMenu(Clone)/MissionComplete/Continue");
		Engine.Run(2);
	}

	[Fact]
	public void TheTutorialRunsFromPlayThroughTheFirstMissionsAndTheShopToDoneAndStaysDone()
	{
		StartGame();
		Taps(Menu + "Main/Play", Menu + "LevelMap/1", Menu + "Inventory/Fight");
		Engine.Run(2);
		Taps("HUD/Tutorial/Look/TutorialTouch", "HUD/Tutorial/Move/TutorialTouch", "HUD/Tutorial/Shoot/TutorialTouch");
		Assert.Equal(State.DIRECTIONAL_ARROW_STEP, TutorialController.instance.currentState);
		WinMission();
		Taps("HUD/Tutorial/Arrow/TutorialTouch", "HUD/HealthKit", "MedicalKitScreen(Clone)/Use");
		WinMission();
		Taps("HUD/Tutorial/Grenade/TutorialTouch", "HUD/Reload", "HUD/Tutorial/Shield/TutorialTouch");
		WinMission();
		Tap("MissionEndMenu(Clone)/RateUs1/No");
		Engine.Run(2);
		Assert.Equal((int)State.WEAPON_SCREEN_STEP, PlayerDataController.Instance.playerData.tutorialState);

		Back();
		Taps(Menu + "Main/Weapons", Menu + "WeaponShop/Guns/Gun9", Menu + "WeaponShop/Buy", Menu + "Popups/ConfirmBuyWeapon/Yes",
			Menu + "WeaponShop/Upgrade", Menu + "Popups/ConfirmBuyWeapon/Yes");
		Back();
		Taps(Menu + "Main/Play", Menu + "LevelMap/4", Menu + "Inventory/Recommended/Button", Menu + "Popups/ConfirmBuyWeapon/Yes",
			Menu + "WeaponShop/Equip", Menu + "WeaponShop/Back", Menu + "Main/Play", Menu + "LevelMap/4", Menu + "Inventory/Fight");
		Assert.Equal(State.DONE, TutorialController.instance.currentState);
		Engine.Run(2);
		WinMission();

		Restart();
		Assert.Equal(State.DONE, TutorialController.instance.currentState);
		Assert.Null(GameObject.Find(Menu + "Main/Play/Tutorial"));
	}
}
