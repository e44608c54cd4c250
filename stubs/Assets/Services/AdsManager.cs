// Stands in for the interstitial ads service.

public class AdsManager : SingeltonBase<AdsManager>
{
	// No ad network is here, so no interstitial is shown.
	public void DisplayAd()
	{
	}

	public void ShowMopubAdOnLevelEnd()
	{
	}
}
