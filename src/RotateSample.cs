/*
 * Sets up a looping linear rotation on this object, then pauses it.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {

    private void Start() {
        iTween.RotateBy(gameObject, iTween.Hash("x", 1.5, "easeType", "linear", "looptype", iTween.LoopType.loop));
        // A disabled component gets no Update calls, so the loop waits until re-enabled.
        GetComponent<iTween>().enabled = false;
    }
}
