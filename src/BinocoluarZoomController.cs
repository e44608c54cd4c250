/*
 * Maps the slider position to UserPrefs.BinocolarZoomValue, lowering the zoom from its default as
 * the slider rises.
 */
using UnityEngine;

public class BinocoluarZoomController : MonoBehaviour {

	public UISlider slider;
	private bool isFirstTime = true;
	private float zoomLevel = 20.0f;
	void Awake () {

		UserPrefs.isBinocolarZoomEnabled = true;
		slider.value = 0.1f;
		// With the default 15 and the slider at 0.1, the zoom starts at 15 - 0.1 * 20 = 13.
		UserPrefs.BinocolarZoomValue = UserPrefs.BinocolarDefaultZoomValue - (slider.value)*zoomLevel;	
		isFirstTime = false;
	}

	void OnSliderChange(float value){		
		if (!isFirstTime) {
						UserPrefs.BinocolarZoomValue = UserPrefs.BinocolarDefaultZoomValue - (slider.value) * zoomLevel;
				}
	}
	
}
