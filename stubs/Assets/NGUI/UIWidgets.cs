// Stands in for NGUI's widgets: they keep what the scripts set, a slider tells its object when its
// value changes, and a button message sends a tapped button's call to its target.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIWidget : UIRect
{
	public int depth;
	public int width;

	// Nothing is drawn here, so there is no pixel size to match.
	public void MakePixelPerfect()
	{
	}
}

public class UIBasicSprite : UIWidget
{
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIPanel : UIRect
{
}

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIProgressBar : UIWidgetContainer
{
	[SerializeField] float sliderValue;

	public float value
	{
		get { return sliderValue; }
		set
		{
			if (sliderValue == value)
				return;
			sliderValue = value;
			SendMessage("OnSliderChange", value, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class UISlider : UIProgressBar
{
}

public class UIImageButton : MonoBehaviour
{
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		(target ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
