/*
 * On Start, fills the item's labels: the count with a plus sign, the price and, for items that are
 * not grenades, the player's current med kit total. Labels left unassigned are skipped.
 */
using UnityEngine;

public class PlayerItem : MonoBehaviour {

	#region public variables
	public int itemCount;
	public int itemPrice;
	public string spriteName;
	public bool isGernadeItem;
	public UILabel totalItems;
	public UILabel countLabel;
	public UILabel priceLabel;
	#endregion

	void Start() {
		if (countLabel) {
			countLabel.text = "+" + itemCount;
		}
		if (priceLabel) {
			priceLabel.text = "" + itemPrice;
		}
		// Grenade items never show a total here; any other item always shows the med kit count.
		if (!isGernadeItem && totalItems) {
			totalItems.text = "" + SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerMedKits();
		}
	}
}
