using UnityEngine;
using Opsive.ThirdPersonController;

/// <summary>
/// The med-kit screen the HUD opens (Menus_/MedicalKitScreen, and Menus_/TutorialMedicalKitScreen
/// in the tutorial): it uses an owned kit, or buys one for Constants.medicalKitSinglePrice cash,
/// and the kit refills the player's health.
/// </summary>
public class MedicalKitMenuManager : MonoBehaviour {

	public void UseMedicalKit () {
		// Kit number 0 tells the HUD the kit was bought, so it shows the price.
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		if (playerData.getPlayerMedKits () > 0) {
			SingeltonBase<GameManager>.Instance.AddHealthKits (-1);
			SingeltonBase<MenuManager>.Instance.RefillHealth (1);
		} else if (SingeltonBase<GameManager>.Instance.SubtractCash (Constants.medicalKitSinglePrice)) {
			SingeltonBase<MenuManager>.Instance.RefillHealth (0);
		}
		Close ();
	}

	public void Close () {
		Destroy (gameObject);
	}
}
