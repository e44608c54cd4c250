using UnityEngine;

/// <summary>
/// Counts the UILabel on this object up to a target in one second. It runs on real time, because
/// the end screens that count have stopped the game's time.
/// </summary>
public class CounterAnimation : MonoBehaviour {

	const float DURATION = 1f;
	long from;
	long target;
	float startTime;
	bool isCounting;

	public void StartCounter (long target, int from) {
		this.target = target;
		this.from = from;
		startTime = Time.realtimeSinceStartup;
		isCounting = true;
	}

	public void StartCounter (long target) {
		StartCounter (target, 0);
	}

	void Update () {
		if (!isCounting) {
			return;
		}
		float part = (Time.realtimeSinceStartup - startTime) / DURATION;
		if (part >= 1) {
			part = 1;
			isCounting = false;
		}
		GetComponent<UILabel> ().text = (from + (long)((target - from) * part)).ToString ();
	}
}
