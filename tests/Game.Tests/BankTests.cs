/*
 * Taps through the main menu's bank and free-cash buttons and checks that gold and cash grow only
 * after a paid purchase or a ready video, and that the new totals survive a restart.
 */
using UnityEngine;
using Xunit;

public class BankTests : GameTest
{
	[Fact]
	public void GoldPackAddsGoldOnlyWhenPaid()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Top/AddCash");
		Tap("BankScreen(Clone)/Pack3");
		Assert.Equal("Unable to buy gold.", Label("ZMainMenu(Clone)/Popups/UnsuccessfulPurchase/Text"));
		Assert.Equal(100, PlayerDataController.Instance.playerData.getPlayerGold());

		// With StoreManager.testPaid set, the same pack succeeds and adds 1000 gold, so the label
		// goes from 100 to 1100 and still reads 1100 after Restart.
		StoreManager.testPaid = true;
		Tap("BankScreen(Clone)/Pack3");
		Assert.NotNull(GameObject.Find("ZMainMenu(Clone)/Popups/PurchaseSuccessful"));
		Tap("BankScreen(Clone)/Back");
		Assert.Equal("1100", Label("ZMainMenu(Clone)/Top/Gold"));
		Restart();
		Assert.Equal("1100", Label("ZMainMenu(Clone)/Top/Gold"));
	}

	[Fact]
	public void OnlyAFinishedVideoGivesCash()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Top/FreeCash");
		Assert.NotNull(GameObject.Find("ZMainMenu(Clone)/Popups/NoVideoReward"));
		Assert.Equal("100", Label("ZMainMenu(Clone)/Top/Cash"));
		Tap("ZMainMenu(Clone)/Popups/NoVideoReward/Ok");

		// With an ad ready, the reward adds 100 cash, so the label reads 200 after Restart.
		UnityAdsHelper.testAdReady = true;
		Tap("ZMainMenu(Clone)/Top/FreeCash");
		Assert.NotNull(GameObject.Find("ZMainMenu(Clone)/Popups/VideoReward"));
		Restart();
		Assert.Equal("200", Label("ZMainMenu(Clone)/Top/Cash"));
	}
}
