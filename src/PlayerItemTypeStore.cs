using UnityEngine;

/// <summary>
/// Use to show the amount and price of a specific store package.
/// </summary>
public class PlayerItemTypeStore : MonoBehaviour {

	#region public variables
	public int packageId;
	public UILabel countLabel;
	public UILabel priceLabel;
	#endregion

	#region private variables
	#endregion
	void Start() {
		if(countLabel) {
			// "n0" adds group separators and no decimals, e.g. 10000 shows as "+10,000" in an
			// English culture.
			countLabel.text = "+"+ SingeltonBase<GameManager>.Instance.GetPackageAmount(packageId).ToString("n0");
		}
		if(priceLabel) {
			float price = SingeltonBase<GameManager>.Instance.GetPackagePrice(packageId);
			// Prices are in cents: 499 shows "$ 4.99", while 500 shows "$ 5".
			priceLabel.text  = "$ " +price/100f;
		}
	}
}
