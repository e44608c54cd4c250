/*
 * Plays fights in story missions by making the enemy named Zombie1 attack on demand, then checks
 * the player's health, the HUD, the revive and fail menus, armour, the bullet pool and med kits.
 * Attack runs half a second of frames after each shot so the bullet lands before the next one. The
 * properties read health from the player's Health component and the HUD bar from its vertical
 * scale.
 */
using Opsive.ThirdPersonController;
using UnityEngine;
using Xunit;

public class CombatTests : GameTest
{
	// The behaviour tree's attack: the enemy's bullet reaches the player.
	static void Attack(int times)
	{
		for (int i = 0; i < times; i++)
		{
			GameObject.Find("Zombie1").SendMessage("Attack");
			Engine.Run(0.5f);
		}
	}

	static float PlayerHealth { get { return GameplayController.Instance.player.GetComponent<Health>().CurrentHealth; } }

	/// <summary>
	/// Tracks health over 100, so 94 health gives 0.94.
	/// </summary>
	static float HealthBar { get { return GameObject.Find("HUD/Health").transform.localScale.y; } }

	[Fact]
	public void DeathOffersARevivePaidInGoldThenTheNextDeathFailsTheMission()
	{
		StartGame();
		StartMission(2);
		// In mission 2 each hit takes 6: after 1 + 16 = 17 hits, 102 damage kills the player and
		// the revive menu opens. Reviving with gold takes 50 of the 100 gold and restores 50
		// health.
		Attack(1);
		Assert.Equal(94, PlayerHealth);
		Assert.Equal(0.94f, HealthBar, 3);
		Attack(16);
		Engine.Run(2);
		Tap("MissionEndMenu(Clone)/ReviveMenu/UseGold");
		Engine.Run(0.5f);
		Assert.Null(GameObject.Find("MissionEndMenu(Clone)"));
		Assert.Equal(50, PlayerDataController.Instance.playerData.getPlayerGold());
		Assert.Equal(50, PlayerHealth);
		Assert.Equal(0.5f, HealthBar, 3);
		// A hit right after the revive does no damage. After 3 more seconds, 9 hits deal 54, which
		// is more than the 50 left, and this second death fails the mission.
		Attack(1);
		Assert.Equal(50, PlayerHealth);
		Engine.Run(3);
		Attack(9);
		Engine.Run(2);
		Assert.Equal(GameManager.GameState.LEVELFAIL, GameManager.Instance.GetCurrentGameState());
		Assert.NotNull(GameObject.Find("MissionEndMenu(Clone)/MissionFail"));
		Tap("MissionEndMenu(Clone)/MissionFail/Retry");
		Engine.Run(1);
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
		Assert.Equal(100, PlayerHealth);
	}

	[Fact]
	public void MoreShotsAtOnceThanThePoolHoldsAllReturnToIt()
	{
		StartGame();
		StartMission(2);
		for (int i = 0; i < 4; i++) GameObject.Find("Zombie1").SendMessage("Attack");
		Engine.Run(1);
		// Four bullets of 6 each leave 76, and all four go back to the first pool list.
		Assert.Equal(100 - 4 * 6, PlayerHealth);
		Assert.Null(GameObject.Find("EnemyBullet(Clone)"));
		Assert.Equal(4, ObjectPoolNew.instance.pooledObjects[0].Count);
	}

	[Fact]
	public void ArmourTakesTheHitsUntilItIsSpent()
	{
		StartGame();
		PlayerData data = PlayerDataController.Instance.playerData;
		data.PlayerSheildLevel = 1;
		data.PlayerShieldEnable = true;
		data.PlayerSheildValue = 2;
		StartMission(2);
		Assert.Equal("2", Label("HUD/Shield/Value"));
		// Each hit lowers the shield count by one and leaves health untouched until the count runs
		// out; after that a hit takes the usual 6.
		Attack(1);
		Assert.Equal("1", Label("HUD/Shield/Value"));
		Assert.Equal(100, PlayerHealth);
		Attack(1);
		Assert.False(data.PlayerShieldEnable);
		Assert.Equal("shield-deactive", GameObject.Find("HUD/Shield").GetComponent<UISprite>().spriteName);
		Assert.Equal(100, PlayerHealth);
		Attack(1);
		Assert.Equal(94, PlayerHealth);
	}

	[Fact]
	public void MissionSevensMedKitTutorialOpensOnceAtLowHealthAndItsKitRefills()
	{
		StartGame();
		PlayerDataController.Instance.playerData.setPlayerMedKits(-1);
		StartMission(7);
		// In mission 7 each hit takes 8: 9 hits leave 28 without the tutorial, and the tenth, down
		// to 20, opens it. After the kit, 10 hits from 100 leave 20 again and the tutorial stays
		// closed.
		Attack(9);
		Assert.Equal(28, PlayerHealth);
		Assert.Null(GameObject.Find("TutorialMedicalKitScreen(Clone)"));
		Attack(1);
		Assert.NotNull(GameObject.Find("TutorialMedicalKitScreen(Clone)"));
		Assert.Equal("1", Label("HUD/HealthKit/Count"));
		Assert.True(ModeController.isStoryModeActive);
		Tap("TutorialMedicalKitScreen(Clone)/Use");
		Assert.Equal(100, PlayerHealth);
		Assert.Null(GameObject.Find("TutorialMedicalKitScreen(Clone)"));
		Engine.Run(1);
		Assert.True(ModeController.isStoryModeActive);
		Engine.Run(0.5f);
		Assert.False(ModeController.isStoryModeActive);
		Attack(10);
		Assert.Equal(20, PlayerHealth);
		Assert.Null(GameObject.Find("TutorialMedicalKitScreen(Clone)"));
	}

	static void UseMedKit()
	{
		Tap("HUD/HealthKit");
		Tap("MedicalKitScreen(Clone)/Use");
	}

	[Fact]
	public void MedKitsFromTheInventoryAreUsedInTheMissionThenBoughtWithThePlayersCash()
	{
		StartGame();
		PlayerData data = PlayerDataController.Instance.playerData;
		Tap("ZMainMenu(Clone)/Main/Play");
		Tap("ZMainMenu(Clone)/LevelMap/1");
		Tap("ZMainMenu(Clone)/Inventory/MedKit");
		Tap("ZMainMenu(Clone)/Inventory/Fight");
		Engine.Run(3);
		Assert.Equal("2", Label("HUD/HealthKit/Count"));
		Attack(2);
		UseMedKit();
		Assert.Equal(100, PlayerHealth);
		Assert.Equal(1f, HealthBar, 3);
		Assert.Equal("1", Label("HUD/HealthKit/Count"));
		Assert.Null(GameObject.Find("MedicalKitScreen(Clone)"));
		UseMedKit();
		// With both kits spent the count shows "+", and 50 cash is not enough to buy one, so the
		// screen stays shut and the HUD shows a message.
		Assert.Equal("+", Label("HUD/HealthKit/Count"));
		Assert.Equal(50, data.getPlayerCash());
		Tap("HUD/HealthKit");
		Assert.Null(GameObject.Find("MedicalKitScreen(Clone)"));
		Assert.Equal("No Cash available to buy Med-Kit", Label("HUD/Text"));
		// With 100 cash a kit is bought and used for 50, leaving 50, which the menu still shows
		// after Restart.
		data.setPlayerCash(100);
		UseMedKit();
		Assert.Equal(50, data.getPlayerCash());

		Restart();
		Assert.Equal("50", Label("ZMainMenu(Clone)/Top/Cash"));
		Tap("ZMainMenu(Clone)/Main/Play");
		Tap("ZMainMenu(Clone)/LevelMap/1");
		Tap("ZMainMenu(Clone)/Inventory/MedKit");
		Assert.Equal("1", Label("ZMainMenu(Clone)/Inventory/MedKit/Total"));
	}
}
