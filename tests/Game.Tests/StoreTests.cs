using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void BuysAndEquipsAWeaponAndAShield()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Store");
		Tap("StoreMenu(Clone)/Equip3");
		Tap("BuyWeaponScreen(Clone)/Ok");
		Assert.Equal(15000 - 1500, UserPrefs.totalCash);
		Assert.Equal("EQUIP", Label("StoreMenu(Clone)/Equip3/Label"));
		Tap("StoreMenu(Clone)/Equip3");
		Assert.Equal("EQUIPPED", Label("StoreMenu(Clone)/Equip3/Label"));
		Tap("StoreMenu(Clone)/Shield2/Buy2");
		Tap("BuyEquipmentScreen(Clone)/Ok");
		Assert.Equal(13500 - 1000, UserPrefs.totalCash);
		Assert.Equal("EQUIPPED", Label("StoreMenu(Clone)/Shield2/Buy2/Label"));

		Restart();
		Tap("ZMainMenu(Clone)/Main/Store");
		Assert.Equal("EQUIPPED", Label("StoreMenu(Clone)/Equip3/Label"));
	}

	[Fact]
	public void APurchaseWithoutEnoughCashChangesNothing()
	{
		StartGame();
		UserPrefs.totalCash = 1400;
		Tap("ZMainMenu(Clone)/Main/Store");
		Tap("StoreMenu(Clone)/Equip3");
		Tap("BuyWeaponScreen(Clone)/Ok");
		Assert.Equal(1400, UserPrefs.totalCash);
		Assert.Equal("BUY", Label("StoreMenu(Clone)/Equip3/Label"));
		Assert.Null(GameObject.Find("BuyWeaponScreen(Clone)"));
		Assert.Equal(GameManager.GameState.STORE, GameManager.Instance.GetCurrentGameState());
	}
}
