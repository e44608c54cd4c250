// Stands in for the ads sample helper, with this game's isRewardedAd and isUpgradeAd flags. No ad
// network is here: an ad is never ready and a shown ad fails.
using System;
using UnityEngine;

public class UnityAdsHelper : MonoBehaviour
{
	public static bool isRewardedAd;
	public static bool isUpgradeAd;
	public static Action onFinished, onSkipped, onFailed;
	// Set only by a test: an ad is then ready and a shown ad finishes.
	public static bool testAdReady;

	public static void Initialize()
	{
	}

	public static bool IsReady(string zoneId)
	{
		return testAdReady;
	}

	public static void ShowAd(string zoneId)
	{
		Action result = testAdReady ? onFinished : onFailed;
		if (result != null)
			result();
	}
}
