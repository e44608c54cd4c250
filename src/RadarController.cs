using UnityEngine;

/// <summary>
/// The HUD radar: shows the radar device the player has equipped and switches binocular mode.
/// </summary>
public class RadarController : MonoBehaviour
{
	/// <summary>
	/// One object a radar device: UserPrefs.EquipedRadar n (from 1; 0 is none) shows radars[n-1].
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
