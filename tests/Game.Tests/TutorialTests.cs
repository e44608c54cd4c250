/*
 * Plays the whole tutorial: the HUD steps across the first three missions, then the weapon shop
 * and recommended-weapon steps. It checks that the state reaches DONE and stays DONE over Restart.
 */
using UnityEngine;
using Xunit;
using State = TutorialController.TutorialState;

public class TutorialTests : GameTest
{
	const string Menu = "ZMainMenu(Clone)/";

	/// <summary>
	/// Taps each path in order, each tap followed by its own frame.
	/// </summary>
	static void Taps(params string[] paths)
	{
		foreach (string path in paths) Tap(path);
	}

	[Fact]
	public void TheTutorialRunsFromPlayThroughTheFirstMissionsAndTheShopToDoneAndStaysDone()
	{
		StartGame();
		Taps(Menu + "Main/Play", Menu + "LevelMap/1", Menu + "Inventory/Fight");
		Engine.Run(2);
		Taps("HUD/Tutorial/Look/TutorialTouch", "HUD/Tutorial/Move/TutorialTouch", "HUD/Tutorial/Shoot/TutorialTouch");
		// The look, move and shoot touches lead to the arrow step, whose touch comes in the next
		// mission.
		Assert.Equal(State.DIRECTIONAL_ARROW_STEP, TutorialController.instance.currentState);
		WinMission();
		Taps("HUD/Tutorial/Arrow/TutorialTouch", "HUD/HealthKit", "MedicalKitScreen(Clone)/Use");
		WinMission();
		Taps("HUD/Tutorial/Grenade/TutorialTouch", "HUD/Reload", "HUD/Tutorial/Shield/TutorialTouch");
		WinMission();
		Tap("MissionEndMenu(Clone)/RateUs1/No");
		Engine.Run(2);
		// The saved tutorialState is an int, hence the cast on the enum.
		Assert.Equal((int)State.WEAPON_SCREEN_STEP, PlayerDataController.Instance.playerData.tutorialState);

		// Rank 2, reached in mission 2.
		Tap(Menu + "Popups/RankUp/Ok");
		Back();
		Taps(Menu + "Main/Weapons", Menu + "WeaponShop/Guns/Gun9", Menu + "WeaponShop/Buy", Menu + "Popups/ConfirmBuyWeapon/Yes",
			Menu + "WeaponShop/Upgrade", Menu + "Popups/ConfirmBuyWeapon/Yes");
		Back();
		Taps(Menu + "Main/Play", Menu + "LevelMap/4", Menu + "Inventory/Recommended/Button", Menu + "Popups/ConfirmBuyWeapon/Yes",
			Menu + "WeaponShop/Equip", Menu + "WeaponShop/Back", Menu + "Main/Play", Menu + "LevelMap/4", Menu + "Inventory/Fight");
		// Fight on level 4, after the recommended weapon is bought and equipped, completes the
		// tutorial before the mission starts.
		Assert.Equal(State.DONE, TutorialController.instance.currentState);
		Engine.Run(2);
		WinMission();

		Restart();
		Assert.Equal(State.DONE, TutorialController.instance.currentState);
		// After the relaunch the Play button carries no tutorial marker.
		Assert.Null(GameObject.Find(Menu + "Main/Play/Tutorial"));
	}
}
