/*
 * Walks the store's missions screens: choosing an environment and a level, paying cash to unlock a
 * locked level, spending energy to play it, and keeping the chosen level over Restart.
 */
using UnityEngine;
using Xunit;

public class MissionsScreenTests : GameTest
{
	[Fact]
	public void PicksAMissionUnlocksItAndPlays()
	{
		StartGame();
		PlayerDataController.Instance.playerData.setPlayerCash(50);
		Tap("ZMainMenu(Clone)/Main/Store");
		Tap("StoreMenu(Clone)/Missions");
		// Back on the levels screen opens the environments screen, and Env1 leads back to the
		// levels.
		Tap("LevelsScreen(Clone)/Back");
		Tap("EnvironmentsScreen(Clone)/Env1");
		Tap("LevelsScreen(Clone)/Levels/2");
		Tap("LevelsScreen(Clone)/Play");
		Tap("UnlockMissionScreen(Clone)/Ok");
		Assert.Equal(0, PlayerDataController.Instance.playerData.getPlayerCash());
		// Assert.False on a GameObject uses Unity's bool conversion, which is false once the lock
		// object is gone.
		Assert.False(GameObject.Find("LevelsScreen(Clone)/Levels/2/lock"));
		float energy = UserPrefs.userEnergy;
		Tap("LevelsScreen(Clone)/Play");
		// Playing an unlocked level costs one energy and records that level as the last one
		// played.
		Assert.Equal(energy - 1, UserPrefs.userEnergy);
		Assert.Equal(2, UserPrefs.lastPlayedLevel);
		Engine.Run(1);

		Restart();
		Assert.Equal(2, UserPrefs.lastPlayedLevel);
		Assert.Equal(2, UserPrefs.currentMissionNo);
	}

	[Fact]
	public void AMissionStaysLockedWithoutEnoughCash()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Store");
		Tap("StoreMenu(Clone)/Missions");
		Tap("LevelsScreen(Clone)/Levels/2");
		Tap("LevelsScreen(Clone)/Play");
		Tap("UnlockMissionScreen(Clone)/Ok");
		// With the starting 100 cash the unlock is refused: nothing is paid and the missions
		// screen stays current.
		Assert.Equal(100, PlayerDataController.Instance.playerData.getPlayerCash());
		Assert.False(MissionScreenStatus.LevelIsUnlocked(2, 0));
		Assert.Equal(GameManager.GameState.MISSIONSSCREEN, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void CancellingTheUnlockGoesBackToTheMenusScene()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Store");
		Tap("StoreMenu(Clone)/Missions");
		Tap("LevelsScreen(Clone)/Levels/3");
		Tap("LevelsScreen(Clone)/Play");
		Tap("UnlockMissionScreen(Clone)/Cancel");
		// Cancel leaves for the menus scene, and Engine.Run(1) lets it load before the main menu
		// is looked for.
		Engine.Run(1);
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());
		Assert.NotNull(GameObject.Find("ZMainMenu(Clone)/Main"));
	}
}
