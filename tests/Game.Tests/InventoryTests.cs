/*
 * Checks the pre-mission inventory. Purchases made there are written to the save and read back
 * after Restart, and level-map buttons above the unlocked level refuse taps.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
	const string Inventory = "ZMainMenu(Clone)/Inventory/";

	[Fact]
	public void BoostArmourAndMedKitBoughtForAMissionAreKept()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Play");
		Tap("ZMainMenu(Clone)/LevelMap/1");
		Tap(Inventory + "DoubleCash");
		Tap("ZMainMenu(Clone)/Popups/BoostConfirm/Yes");
		Tap(Inventory + "Armour");
		Tap("ZMainMenu(Clone)/Popups/BuySheild/Yes");
		Tap(Inventory + "MedKit");
		// The boost, armour and med kit together take 30 of the starting 100 gold and all 100
		// cash. The bought boost's button is then switched off.
		Assert.False(GameObject.Find(Inventory + "DoubleCash").GetComponent<BoxCollider>().enabled);
		Assert.Equal("70", Label("ZMainMenu(Clone)/Top/Gold"));
		Assert.Equal("0", Label("ZMainMenu(Clone)/Top/Cash"));

		Restart();
		PlayerData player = PlayerDataController.Instance.playerData;
		Assert.True(player.isDoubleCash);
		Assert.Equal(1, player.PlayerSheildLevel);
		Assert.True(player.PlayerShieldEnable);
		Assert.Equal(2, player.getPlayerMedKits());
	}

	[Fact]
	public void LevelAboveTheUnlockedOneCannotBeChosen()
	{
		StartGame();
		UserPrefs.currentUnlockedLevel = 2;
		Tap("ZMainMenu(Clone)/Main/Play");
		Assert.NotNull(GameObject.Find("ZMainMenu(Clone)/LevelMap/3/Lock"));
		Assert.False(GameObject.Find("ZMainMenu(Clone)/LevelMap/3").GetComponent<BoxCollider>().enabled);
		// Tap sends nothing to a button whose collider is off, so the mission number stays at 1
		// and no inventory opens.
		Tap("ZMainMenu(Clone)/LevelMap/3");
		Assert.Equal(1, UserPrefs.currentMissionNo);
		Assert.Null(GameObject.Find("ZMainMenu(Clone)/Inventory"));

		Tap("ZMainMenu(Clone)/LevelMap/2");
		Assert.Equal(2, UserPrefs.currentMissionNo);
		Assert.NotNull(GameObject.Find("ZMainMenu(Clone)/Inventory"));
	}
}
