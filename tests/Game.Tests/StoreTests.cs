/*
 * Exercises the store menu's weapon and shield purchases: buying with enough cash, refusal without
 * it, cancelling, and reopening the store straight after the back key.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void BuysAndEquipsAWeaponAndAShield()
	{
		StartGame();
		PlayerDataController.Instance.playerData.setPlayerCash(2500);
		Tap("ZMainMenu(Clone)/Main/Store");
		Tap("StoreMenu(Clone)/Equip3");
		Tap("BuyWeaponScreen(Clone)/Ok");
		// A bought weapon first shows EQUIP, and a second tap on the same button equips it.
		Assert.Equal("EQUIP", Label("StoreMenu(Clone)/Equip3/Label"));
		Tap("StoreMenu(Clone)/Equip3");
		Assert.Equal("EQUIPPED", Label("StoreMenu(Clone)/Equip3/Label"));
		Tap("StoreMenu(Clone)/Shield2/Buy2");
		Tap("BuyEquipmentScreen(Clone)/Ok");
		Assert.Equal("EQUIPPED", Label("StoreMenu(Clone)/Shield2/Buy2/Label"));
		Tap("StoreMenu(Clone)/Home");
		// The weapon and the shield together cost 2400 of the 2500 cash, leaving 100, which is
		// still there after Restart.
		Assert.Equal("100", Label("ZMainMenu(Clone)/Top/Cash"));

		Restart();
		Assert.Equal("100", Label("ZMainMenu(Clone)/Top/Cash"));
		Tap("ZMainMenu(Clone)/Main/Store");
		Assert.Equal("EQUIPPED", Label("StoreMenu(Clone)/Equip3/Label"));
	}

	[Fact]
	public void APurchaseWithoutEnoughCashChangesNothing()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Store");
		Tap("StoreMenu(Clone)/Equip3");
		Tap("BuyWeaponScreen(Clone)/Ok");
		// The starting 100 cash is too little. Nothing is paid, the weapon still shows BUY, and
		// the buy screen closes, leaving the game in the store state.
		Assert.Equal(100, PlayerDataController.Instance.playerData.getPlayerCash());
		Assert.Equal("BUY", Label("StoreMenu(Clone)/Equip3/Label"));
		Assert.Null(GameObject.Find("BuyWeaponScreen(Clone)"));
		Assert.Equal(GameManager.GameState.STORE, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void ACancelledHealthKitOrShieldPurchaseEquipsNoDevice()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Store");
		Tap("StoreMenu(Clone)/HealthKit1");
		Tap("BuyEquipmentScreen(Clone)/Cancel");
		Tap("StoreMenu(Clone)/Shield1/Buy1");
		Tap("BuyEquipmentScreen(Clone)/Cancel");
		// Cancelling either buy screen leaves both device slots at 0.
		Assert.Equal(0, UserPrefs.EquipedBinocolar);
		Assert.Equal(0, UserPrefs.EquipedRadar);
	}

	[Fact]
	public void TheStoreOpenedAgainRightAfterTheBackKeyReplacesTheMainMenu()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Store");
		Back();
		Tap("ZMainMenu(Clone)/Main/Store");
		// Half a unit of engine time is enough for the store to replace the main menu, even though
		// the back key ran only one frame earlier.
		Engine.Run(0.5f);
		Assert.NotNull(GameObject.Find("StoreMenu(Clone)"));
		Assert.Null(GameObject.Find("ZMainMenu(Clone)"));
	}
}
