/*
 * Hides this object a tenth of a second after start, but only before mission 25.
 */
using UnityEngine;

public class ManageBlackOut : MonoBehaviour {

	// Use this for initialization
	public float blackOutStartTime=5f;
	void Start () {
		Invoke ("DismissBlack", .1f);
	}
	void DismissBlack()
	{
		
		if(UserPrefs.currentMissionNo<25)
		this.gameObject.SetActive(false);
	}
}
