using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	[Fact]
	public void FirstRunWritesDefaultsAndNextStartLoadsThem()
	{
		PlayerDataController first = new GameObject("PlayerDataController").AddComponent<PlayerDataController>();
		Assert.True(File.Exists(Path.Combine(saveFolder, "zombiehuntindata.dat")));
		first.playerData.setPlayerGold(250);
		first.Save();

		Engine.Reset();
		PlayerDataController second = new GameObject("PlayerDataController").AddComponent<PlayerDataController>();
		Assert.Equal(350, second.playerData.getPlayerGold());
	}
}
