using UnityEngine;

public class NotificationsManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate(){


	}


	/// <summary>
	/// Unity passes true when the app goes to background and false on return.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{

	}
}
