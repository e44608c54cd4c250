using UnityEngine;

//switch camera between FPS And TPS
//using the front and right back arrow keys on keyboard
public class FPSCameraManager : MonoBehaviour
{
	//referrence to the main camera
	public Camera MainCamera;
	public AudioListener Audio_Listener_Reference;
    public GameObject FirstPersonCamera;
	
	// Update is called once per frame
	void Update()
	{
		// While held, the main camera renders no layers and its listener is off, so only the
		// first-person camera's view and audio remain.
		if (Input.GetButton("SwitchCam"))
		{
			MainCamera.cullingMask = 0;
			Audio_Listener_Reference.enabled = false;
                        FirstPersonCamera.SetActive(true);
		}
		
		if (Input.GetButtonDown("SwitchCamBack"))
		{
			// A mask of -1 renders every layer again.
			MainCamera.cullingMask = -1;
			Audio_Listener_Reference.enabled = true;
                        FirstPersonCamera.SetActive(false);
		}
		
	}
}
