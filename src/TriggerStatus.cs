/*
 * Sets a slider in one of two ways. In auto-fill mode it fills from 0 toward 1 at fillSpeed per
 * second, starting half a second after enable. Otherwise it mirrors UserPrefs.TriggerStatusValue.
 */
using UnityEngine;

public class TriggerStatus : MonoBehaviour {
	public UISlider parkingSlider;
	public bool isAutoFill ;
	public float fillSpeed;
	float value;
	bool enableAutoFillValue;
	void OnEnable(){
		enableAutoFillValue = false;
		value = 0;
		if (isAutoFill) {
			parkingSlider.value = value;
			Invoke ("EnableAutofill",0.5f);
		} else {
			parkingSlider.value = UserPrefs.TriggerStatusValue;
		}
	}

	void EnableAutofill(){
		enableAutoFillValue = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (isAutoFill) {
			if (enableAutoFillValue) {
				value+= fillSpeed*Time.deltaTime;
				if (value>1){
					value =1;
				}
				parkingSlider.value =value;
			}
		} else {
			// Zero is shown on enable but not copied here, so the slider keeps its last value
			// while the shared value is 0.
			if(UserPrefs.TriggerStatusValue>0){
				parkingSlider.value = UserPrefs.TriggerStatusValue;
			}
		}
	}
}
