using UnityEngine;

/// <summary>
/// Shows this widget and fades it out: its alpha drops by fadeStep each frame down to 0.
/// </summary>
public class FadeOut : MonoBehaviour {

	public float fadeStep = 0.02f;
	private float step;

	public void Activate()
	{
		Show(1f, fadeStep);
	}

	protected void Show(float alpha, float fadeBy)
	{
		GetComponent<UIWidget>().alpha = alpha;
		step = fadeBy;
	}

	void Update()
	{
		if (step > 0f)
		{
			UIWidget widget = GetComponent<UIWidget>();
			widget.alpha -= step;
			if (widget.alpha <= 0f)
			{
				widget.alpha = 0f;
				step = 0f;
			}
		}
	}
}
