/*
 * Switches the minigun circle's rotation on or off by enabling its iTween component, but only on
 * vehicle levels.
 */
using UnityEngine;
using Opsive.ThirdPersonController;

public class HUDController : MonoBehaviour
{
    public GameObject[] enemyTitle;
    public GameObject minigunCircle;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void enableGunRotation()
    {
        // On other levels both methods leave the circle untouched.
        if (Constants.isVehicleLevel)
        {
            minigunCircle.GetComponent<iTween>().enabled = true;
        }
    }
    public void disableGunRotation()
    {
        if (Constants.isVehicleLevel)
        {
            minigunCircle.GetComponent<iTween>().enabled = false;
        }
    }
}
