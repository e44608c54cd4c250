/*
 * Jitters the camera around the local position it held when enabled while shakeDuration is
 * positive, then snaps back; setting shakeDuration from another script starts a shake.
 */
using UnityEngine;
// Add to scene camera
public class CameraShake : MonoBehaviour {
	
	public Transform camTransform;
	
	public float shakeDuration;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	
	Vector3 originalPos;
	
	void Awake(){
		if (camTransform == null) {
			camTransform = GetComponent (typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable(){
		originalPos = camTransform.localPosition;
	}
	
	void Update(){
		if (shakeDuration > 0){
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			// With decreaseFactor 1, a shakeDuration of 0.5 lasts half a second.
			shakeDuration -= Time.deltaTime * decreaseFactor;
		} else {
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
