/*
 * On enable, plays both tweens forward and shows a bold message naming Gold or Cash, as
 * MainMManager.isOutOfGoldScenero selects; playHideAnimation runs both tweens backwards.
 */
using UnityEngine;

public class OutOfCash : MonoBehaviour {

	public UILabel MessageLabel;
	public TweenScale tweenScale;
	public TweenRotation tweenrootation;

	void OnEnable(){
		tweenScale.Play ();
		tweenrootation.Play ();
		MessageLabel.text = "[b]YOU DON't Have \n Enough " + (MainMManager.isOutOfGoldScenero ? "Gold" : "Cash") + "[/b]";
	}

	public void  playHideAnimation() {
		tweenScale.PlayReverse ();
		tweenrootation.PlayReverse ();
	}
}
