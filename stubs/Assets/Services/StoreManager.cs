// Stands in for the billing service. No store is here: every purchase answers unpaid.

public class StoreManager : SingeltonBase<StoreManager>
{
	// Set only by a test's own call: a purchase then answers paid.
	public static bool testPaid;

	public void PurchasePackage(string productId)
	{
		GameManager.Instance.PurchaseProductResult(productId, testPaid, false, "", "", null);
	}

	// Nothing was bought, so there is nothing to restore.
	public void RestoreCompletedTransactions()
	{
		GameManager.Instance.PurchaseProductResult("", false, false, "", "", null);
	}
}
