/*
 * Initializes the ad helper and registers callbacks for finished, failed and skipped ads. Each
 * callback chooses between a revive or gameplay ad and a rewarded or upgrade ad. Each one then
 * clears both rewarded and upgrade flags, so the next ad starts unflagged.
 */
using UnityEngine;

public class UnityAdsEventListener : MonoBehaviour {

	void Start(){
		UnityAdsHelper.Initialize ();
		UnityAdsHelper.onFinished = onFinished;
		UnityAdsHelper.onFailed = onFailed;
		UnityAdsHelper.onSkipped = onSkipped;
	}
	void onFinished(){
		if (MissionEndMenuManager.isRevivePlayer) {
			GameManager.isGameOver = false;
			SingeltonBase<MenuManager>.Instance.Revive ();
		} else if (UnityAdsHelper.isRewardedAd || UnityAdsHelper.isUpgradeAd) {
			SingeltonBase<MenuManager>.Instance.UpdateUnityAdStatus (MenuManager.UnityAdStatus.FINISHED);
			// The finish time is stored as DateTime.ToBinary text in adLastTime, which
			// UserPrefs.Save persists; only rewarded or upgrade finishes update it.
			UserPrefs.adLastTime = System.DateTime.Now.ToBinary().ToString();
		}
		UnityAdsHelper.isRewardedAd = false;
		UnityAdsHelper.isUpgradeAd = false;
		
	}
	
	void onFailed(){
		// A failed revive or gameplay ad ends the level as game over, and this branch wins over a
		// set rewarded flag.
		if (MissionEndMenuManager.isRevivePlayer || SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
			SingeltonBase<MenuManager>.Instance.levelEnd ();
			GameManager.isGameOver = true;
			ModeController.isStoryModeActive = false;
		} else if (UnityAdsHelper.isRewardedAd || UnityAdsHelper.isUpgradeAd) {
			SingeltonBase<MenuManager>.Instance.UpdateUnityAdStatus (MenuManager.UnityAdStatus.FAILED);
		}
		UnityAdsHelper.isRewardedAd = false;
		UnityAdsHelper.isUpgradeAd = false;
		
	}
	
	void onSkipped(){
		// A skipped rewarded ad outside gameplay sends no status update; it only clears the flags
		// below.
		if (MissionEndMenuManager.isRevivePlayer || SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) {
			SingeltonBase<MenuManager>.Instance.levelEnd ();
			GameManager.isGameOver = true;
			ModeController.isStoryModeActive = false;
		}
		UnityAdsHelper.isRewardedAd = false;
		UnityAdsHelper.isUpgradeAd = false;
	}
}
