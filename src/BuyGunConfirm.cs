/*
 * Fills a gun buy-or-upgrade confirmation from the weapon shop's selected item when shown, and
 * animates it in with scale and rotation tweens that playHideAnimation reverses.
 */
using UnityEngine;

public class BuyGunConfirm : MonoBehaviour
{
	public UILabel PriceLabel;

	public UISprite boostSprite;

	public UISprite priceIcon;

	public UILabel gun_name;

	public UILabel messageLabel;

	public WeaponShopManager weaponManager;

	public TweenScale tweenScale;

	public TweenRotation tweenrootation;

	private void OnEnable()
	{
		this.tweenScale.Play();
		this.tweenrootation.Play();
		if (this.weaponManager.playerItem)
		{
			// Guns are stored by position with id 1 at index 0, so gunId 3 reads GunsList[2].
			PlayerGunSerialized playerGunSerialized = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList[this.weaponManager.playerItem.gunId - 1];
			// The upgrade price is the default. Only a locked gun bought by cash replaces it with
			// the cash price below.
			this.PriceLabel.text = this.weaponManager.weaponScreenStatsController.getGunUpgradePrice(playerGunSerialized).ToString();
			this.boostSprite.spriteName = "s_gun_" + playerGunSerialized.id;
			this.gun_name.text = playerGunSerialized.name;
			this.boostSprite.MakePixelPerfect();
			// priceIcon is only touched when messageLabel is assigned; without a message label
			// only the price, sprite and name are set.
			if (this.messageLabel && playerGunSerialized.gunState == PlayerDataController.GUN_STATE.LOCKED)
			{
				if (this.weaponManager.playerItem.isBuyByCash)
				{
					this.PriceLabel.text = this.weaponManager.weaponScreenStatsController.getGunCashPrice(playerGunSerialized).ToString();
					this.messageLabel.text = "Buy this Gun?";
					this.priceIcon.spriteName = "cgold";
				}
				else
				{
					this.messageLabel.text = "Buy this Gun?";
					this.priceIcon.spriteName = "gold";
				}
			}
			else if (this.messageLabel)
			{
				this.messageLabel.text = "Upgrade this Gun?";
				this.priceIcon.spriteName = "gold";
			}
		}
	}

	public void playHideAnimation()
	{
		this.tweenScale.PlayReverse();
		this.tweenrootation.PlayReverse();
	}
}
