/*
 * Shows a boost purchase confirmation. Enabling it plays scale and rotation tweens forward and
 * fills the labels and sprite from the inventory manager's selected boost; playHideAnimation plays
 * the same tweens backward.
 */
using UnityEngine;

public class BoostConfirm : MonoBehaviour
{
	public UILabel PMessageLabel;

	public UILabel MessageLabel;

	public UILabel PriceLabel;

	public UILabel BoostNameLabel;

	public UISprite boostSprite;

	public InventoryManager inventoryManager;

	public TweenScale tweenScale;

	public TweenRotation tweenrootation;

	private void OnEnable()
	{
		this.tweenScale.Play();
		this.tweenrootation.Play();
		// With no boost selected the tweens still play, but the labels and sprite keep whatever
		// they showed last.
		if (this.inventoryManager.playerItemBoost)
		{
			this.PMessageLabel.text = this.inventoryManager.playerItemBoost.PermanentMessage;
			this.MessageLabel.text = this.inventoryManager.playerItemBoost.message;
			this.PriceLabel.text = this.inventoryManager.playerItemBoost.itemPrice.ToString();
			this.BoostNameLabel.text = this.inventoryManager.playerItemBoost.BoostName;
			this.boostSprite.spriteName = this.inventoryManager.playerItemBoost.priteName;
			// Resizes the sprite to the native size of the newly set sprite.
			this.boostSprite.MakePixelPerfect();
		}
	}

	public void playHideAnimation()
	{
		this.tweenScale.PlayReverse();
		this.tweenrootation.PlayReverse();
	}
}
