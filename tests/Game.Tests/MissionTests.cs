/*
 * Plays missions by firing at named enemies and advancing the clock. It checks the waves, the HUD
 * kill count, the end screen's pay and what the save holds after Restart.
 */
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
	static PlayerData Data { get { return PlayerDataController.Instance.playerData; } }

	[Fact]
	public void MissionLoadsWithTheHudCountingItsFirstWave()
	{
		StartGame();
		StartMission(2);
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
		// The counter shows kills over the enemies of the waves seen so far, which is two for the
		// first wave.
		Assert.Equal("0 / 2", Label("HUD/Enemies"));
		Assert.NotNull(GameObject.Find("Zombie1"));
		Assert.Null(GameObject.Find("Zombie3"));
		Assert.Equal(2, MissionManager.currentMission.TotalEnemiesToKill);
		Assert.True(MissionManager.currentMission.IsNavigationActive);
	}

	[Fact]
	public void AClearedWaveBringsInTheNextWithoutEndingTheMission()
	{
		StartGame();
		StartMission(2);
		Fire("Zombie1");
		Fire("Zombie2");
		// Clearing the first wave spawns the second, and the total grows from two to four.
		Assert.NotNull(GameObject.Find("Zombie3"));
		Assert.Equal("2 / 4", Label("HUD/Enemies"));
		Assert.Equal("Final wave!", Label("HUD/Text"));
		Engine.Run(10);
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void ShootingEveryEnemyCompletesTheMissionPaysAndSaves()
	{
		StartGame();
		UserPrefs.currentUnlockedLevel = 4;
		StartMission(4);
		Fire("Zombie1", true);
		// A shot at the HUD hits no enemy. That makes seven shots with six hits.
		Fire("HUD");
		Fire("Zombie2");
		Engine.Run(11);
		Fire("Zombie3");
		Fire("Boss");
		Fire("Boss");
		Fire("Boss");
		Engine.Run(15);
		Assert.Equal("4", Label("MissionEndMenu(Clone)/MissionEnd/Kills"));
		Assert.Equal("3", Label("MissionEndMenu(Clone)/MissionEnd/ComboBonus"));
		// The mission's 210 gold, a gold a kill and a head shot, 3 a combo.
		Assert.Equal("218", Label("MissionEndMenu(Clone)/MissionEnd/Gold"));
		Tap("MissionEndMenu(Clone)/MissionComplete/Continue");
		Engine.Run(1);
		Assert.NotNull(GameObject.Find("ZMainMenu(Clone)/LevelMap"));
		// Continue returns to the level map, and no rank-up popup appears for the experience
		// gained from zero.
		Assert.Null(GameObject.Find("ZMainMenu(Clone)/Popups/RankUp"));

		Restart();
		// The gold is the 218 earned plus the starting 100. The unlocked level then moves one past
		// mission 4.
		Assert.Equal(318, Data.getPlayerGold());
		// Six hits out of seven shots: accuracy 85.
		Assert.Equal(85 + 75 + 3, Data.getPlayerExperiencePoints());
		Assert.Equal(5, UserPrefs.currentUnlockedLevel);
	}

	[Fact]
	public void KillingTheBossBeforeTheOthersEndsTheMission()
	{
		StartGame();
		StartMission(2);
		Fire("Zombie1");
		Fire("Zombie2");
		Fire("Boss");
		// One shot removes a third of the boss's health, so the third shot kills it while Zombie3
		// is still alive.
		Assert.Equal(2f / 3f, GameplayController.Instance.enemyHealthSlider.value, 3);
		Fire("Boss");
		Fire("Boss");
		Assert.False(GameplayController.Instance.enemyHealthSlider.gameObject.activeSelf);
		Engine.Run(8);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, GameManager.Instance.GetCurrentGameState());
		// There are three kills, the first wave and the boss, and the second wave's zombie is
		// never shot.
		Assert.Equal("3", Label("MissionEndMenu(Clone)/MissionEnd/Kills"));
	}

	[Fact]
	public void AVehicleMissionWithoutLastBulletEndsAtItsLastKill()
	{
		StartGame();
		StartMission(6);
		// All six shots come with no wait between waves, and the mission still ends once the last
		// enemy falls.
		Fire("Zombie1");
		Fire("Zombie2");
		Fire("Zombie3");
		Fire("Boss");
		Fire("Boss");
		Fire("Boss");
		Engine.Run(8);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void CrossingTheNextRanksPointsShowsTheRankUpWhichPaysOnClosing()
	{
		StartGame();
		Data.setPlayerExperiencePoints(250);
		StartMission(4);
		Fire("Zombie1");
		Fire("Zombie2");
		Fire("Zombie3");
		Fire("Boss", true);
		Fire("Boss");
		Fire("Boss");
		Engine.Run(15);
		Tap("MissionEndMenu(Clone)/MissionComplete/Continue");
		Engine.Run(1);
		// The head shot on the boss makes all six shots hits, so accuracy is 100, against 85 in
		// the test with the shot at the HUD.
		Assert.Equal(250 + 100 + 75 + 3, Data.getPlayerExperiencePoints());
		Assert.Equal("2", Label("ZMainMenu(Clone)/Top/Rank"));
		Tap("ZMainMenu(Clone)/Popups/RankUp/Ok");
		// Closing the rank-up popup pays 500 cash and 20 gold. The 215 is this mission's gold on
		// top of the starting 100.
		Assert.Equal(100 + 500, Data.getPlayerCash());
		Assert.Equal(100 + 215 + 20, Data.getPlayerGold());
	}

	[Fact]
	public void ARankReachedInAMissionThatRunsIntoTheNextIsPaidWhenTheMenusOpen()
	{
		StartGame();
		Data.setPlayerExperiencePoints(150);
		// GunsList is indexed from zero while gun IDs start at 1.
		int bullets = Data.GunsList[Data.PlayerEquippedGunID - 1].totalBullets;
		StartMission(2);
		WinMission();
		// Continue after the first win leads straight into another mission rather than the menus.
		// So the rank is already 2 here, but its popup waits until the second win brings the menus
		// up.
		Assert.Equal(2, Data.getPlayerRank());
		WinMission();
		Assert.Equal("2", Label("ZMainMenu(Clone)/Popups/RankUp/Rank"));
		long gold = Data.getPlayerGold();
		Tap("ZMainMenu(Clone)/Popups/RankUp/Ok");

		Restart();
		Assert.Equal(100 + 500, Data.getPlayerCash());
		Assert.Equal(gold + 20, Data.getPlayerGold());
		// The rank reward also adds 50 bullets to the equipped gun, and after Restart neither the
		// reward nor the popup comes back.
		Assert.Equal(bullets + 50, Data.GunsList[Data.PlayerEquippedGunID - 1].totalBullets);
		Assert.Null(GameObject.Find("ZMainMenu(Clone)/Popups/RankUp"));
	}
}
