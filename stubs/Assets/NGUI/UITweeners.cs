// Stands in for NGUI's tweens: Play and PlayReverse reach the tween's end state at once.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;

	public void Play()
	{
		Apply(to);
	}

	public void PlayReverse()
	{
		Apply(from);
	}

	protected abstract void Apply(Vector3 value);
}

public class TweenScale : UITweener
{
	protected override void Apply(Vector3 value)
	{
		transform.localScale = value;
	}
}

public class TweenRotation : UITweener
{
	protected override void Apply(Vector3 value)
	{
		transform.localRotation = Quaternion.Euler(value);
	}
}
