/*
 * Fills a shield purchase confirmation from the inventory manager's shield item when shown, with
 * scale and rotation tweens that playHideAnimation reverses.
 */
using UnityEngine;

public class BuySheildItem : MonoBehaviour
{
	public UILabel PriceLabel;

	public UILabel messageLabel;

	public UISprite boostSprite;

	public UISprite cashGoldSprite;

	public InventoryManager inventoryManager;

	public TweenScale tweenScale;

	public TweenRotation tweenrootation;

	private void OnEnable()
	{
		this.tweenScale.Play();
		this.tweenrootation.Play();
		if (this.inventoryManager.sheildItem)
		{
			this.PriceLabel.text = this.inventoryManager.sheildItem.price.ToString();
			if (this.inventoryManager.sheildItem.level < 4)
			{
				this.boostSprite.spriteName = "sheild";
			}
			else
			{
				this.boostSprite.spriteName = "sheild";
			}
			this.messageLabel.text = this.inventoryManager.sheildItem.message;
		}
		// The price icon is set even when no shield item is selected. Upgrades show "gold", and
		// anything else, including no item, shows "cgold".
		if (this.inventoryManager.sheildItem && this.inventoryManager.sheildItem.isUpgarde)
		{
			this.cashGoldSprite.spriteName = "gold";
		}
		else
		{
			this.cashGoldSprite.spriteName = "cgold";
		}
	}

	public void playHideAnimation()
	{
		this.tweenScale.PlayReverse();
		this.tweenrootation.PlayReverse();
	}
}
