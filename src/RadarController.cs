using UnityEngine;

/// <summary>
/// The HUD radar: shows the radar device the player has equipped and switches binocular mode.
/// </summary>
public class RadarController : MonoBehaviour
{
	// Saved as ints in UserPrefs.EquipedRadar and EquipedBinocolar, where 0 means none.
	public enum RADAR_DEVICES { BEEP_DISTANCE = 1, BEEP_DISTANCE_DIRECTION, ADVANCE }
	public enum BINOCOLAR_DEVICES { BASIC = 1, ADCANCE }

	/// <summary>
	/// One object a radar device, in RADAR_DEVICES order.
	/// </summary>
	public GameObject[] radars;
	bool isBinocolarActive;

	public void ActiveEquipedRadar()
	{
		for (int i = 0; i < radars.Length; i++)
		{
			radars[i].SetActive(i == UserPrefs.EquipedRadar - 1);
		}
	}

	/// <summary>
	/// Flips binocular mode, which needs an equipped binocular, and returns whether it is now on.
	/// </summary>
	public bool toggleBinocolar()
	{
		isBinocolarActive = !isBinocolarActive && UserPrefs.EquipedBinocolar != 0;
		return isBinocolarActive;
	}
}
