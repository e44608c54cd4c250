using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	// The first launch writes the save from the scene's gun templates; the next launch's main menu shows
	// the gold, cash and rank saved.
	[Fact]
	public void LaunchShowsGoldCashAndRankFromTheSave()
	{
		StartGame();
		Assert.True(File.Exists(Path.Combine(saveFolder, "zombiehuntindata.dat")));
		PlayerData data = PlayerDataController.Instance.playerData;
		Assert.Equal(PlayerDataController.GUN_STATE.EQUIPED, data.GunsList[data.PlayerEquippedGunID - 1].gunState);
		data.setPlayerGold(250);
		data.setPlayerCash(-40);
		data.setPlayerRank(2);
		PlayerDataController.Instance.Save();

		Restart();
		Assert.Equal("350", Label("ZMainMenu(Clone)/Top/Gold"));
		Assert.Equal("60", Label("ZMainMenu(Clone)/Top/Cash"));
		Assert.Equal("3", Label("ZMainMenu(Clone)/Top/Rank"));
	}

	// A save cut short starts the game on the defaults and is written again.
	[Fact]
	public void ATruncatedSaveStartsFromTheDefaults()
	{
		StartGame();
		string save = Path.Combine(saveFolder, "zombiehuntindata.dat");
		byte[] bytes = File.ReadAllBytes(save);
		File.WriteAllBytes(save, bytes[..(bytes.Length / 2)]);

		Restart();
		Assert.Equal("100", Label("ZMainMenu(Clone)/Top/Gold"));
		Assert.Equal(10, PlayerDataController.Instance.playerData.GunsList.Length);
		Assert.Equal(bytes.Length, File.ReadAllBytes(save).Length);
	}
}
