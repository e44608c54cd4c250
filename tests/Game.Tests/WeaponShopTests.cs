/*
 * Buys, upgrades, equips and refills guns in the main menu's weapon shop. It checks gold and cash
 * prices, the out-of-cash popup, the rank lock on cash prices, and that the results are saved.
 */
using UnityEngine;
using Xunit;

public class WeaponShopTests : GameTest
{
	const string Shop = "ZMainMenu(Clone)/WeaponShop/";
	const string Popups = "ZMainMenu(Clone)/Popups/";

	static PlayerData Player { get { return PlayerDataController.Instance.playerData; } }

	/// <summary>
	/// Taps a shop button, then Yes on the ConfirmBuyWeapon popup it opens.
	/// </summary>
	static void Confirm(string button)
	{
		Tap(Shop + button);
		Tap(Popups + "ConfirmBuyWeapon/Yes");
	}

	[Fact]
	public void GunBoughtUpgradedAndEquippedIsKeptAfterARestart()
	{
		StartGame();
		Player.setPlayerGold(900);
		Tap("ZMainMenu(Clone)/Main/Weapons");
		Tap(Shop + "Guns/Gun3");
		Confirm("Buy");
		Confirm("Upgrade");
		Tap(Shop + "Equip");
		Tap(Shop + "BuyBullets");
		// Buying, upgrading and refilling take 375 of the 900 gold.
		Assert.Equal("525", Label("ZMainMenu(Clone)/Top/Gold"));

		Restart();
		// GunsList is zero-based, so index 2 is gun 3, the one equipped, while gun 2 is left
		// UNLOCKED.
		PlayerGunSerialized gun = Player.GunsList[2];
		Assert.Equal(PlayerDataController.GUN_STATE.EQUIPED, gun.gunState);
		Assert.Equal(PlayerDataController.GUN_STATE.UNLOCKED, Player.GunsList[1].gunState);
		Assert.Equal(3, Player.PlayerEquippedGunID);
		Assert.Equal(2, gun.gunLevel);
		Assert.Equal(44, gun.capicty);
		Assert.Equal(430, gun.totalBullets);
		Assert.Equal(525, Player.getPlayerGold());
		// Cash falls from the starting 100 to 85 over this sequence.
		Assert.Equal(85, Player.getPlayerCash());
	}

	[Fact]
	public void EachUpgradeCostsMoreGoldUntilLevelFive()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Weapons");
		Tap(Shop + "Guns/Gun2");
		Confirm("Upgrade");
		// The first upgrade takes 90 of the starting 100 gold, leaving too little for the next,
		// which opens the out-of-cash popup naming gold.
		Assert.Equal(10, Player.getPlayerGold());
		Tap(Shop + "Upgrade");
		Assert.Contains("Gold", Label(Popups + "OutOfCash/Message"));
		Tap(Popups + "OutOfCash/Ok");

		Player.setPlayerGold(510);
		Confirm("Upgrade");
		Confirm("Upgrade");
		Confirm("Upgrade");
		// The next three upgrades take exactly 510 and reach level 5, after which the Upgrade
		// button is gone.
		Assert.Equal(0, Player.getPlayerGold());
		Assert.Equal(5, Player.GunsList[1].gunLevel);
		Assert.Null(GameObject.Find(Shop + "Upgrade"));
	}

	[Fact]
	public void CashPriceNeedsTheRankAndTheCash()
	{
		StartGame();
		Tap("ZMainMenu(Clone)/Main/Weapons");
		Tap(Shop + "Guns/Gun4");
		Assert.Equal("Unlock at Rank 3", Label(Shop + "CashLock/Text"));
		// Gun 4's cash price needs rank 3, so its CashBuy collider is off and a tap on it does
		// nothing.
		Assert.False(GameObject.Find(Shop + "CashBuy").GetComponent<BoxCollider>().enabled);

		Tap(Shop + "Guns/Gun9");
		// Gun 9 has no rank lock, but 100 cash is too little for it.
		Assert.Null(GameObject.Find(Shop + "CashLock"));
		Tap(Shop + "CashBuy");
		Assert.Contains("Cash", Label(Popups + "OutOfCash/Message"));
		Tap(Popups + "OutOfCash/Ok");

		Player.setPlayerCash(1400);
		Tap(Shop + "CashBuy");
		Assert.Equal("cgold", GameObject.Find(Popups + "ConfirmBuyWeapon/Icon").GetComponent<UISprite>().spriteName);
		Tap(Popups + "ConfirmBuyWeapon/Yes");
		Assert.Equal(PlayerDataController.GUN_STATE.UNLOCKED, Player.GunsList[8].gunState);
		// Gun 9 (index 8) costs all 1400 cash and no gold.
		Assert.Equal(0, Player.getPlayerCash());
		Assert.Equal(100, Player.getPlayerGold());
	}
}
