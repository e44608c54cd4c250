/*
 * Loops a one-second scale-up to 1.1 on x and y, ignoring the game's time scale.
 */
using UnityEngine;

public class AnimateButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.1f,"y",1.1f,"time",1,"looptype",iTween.LoopType.loop,
		                                      "ignoretimescale",true));
	}

}
