/// <summary>
/// A FadeOut that can start from a lower alpha or fade at its own step: the HUD's blood and scratch
/// sprites.
/// </summary>
public class FadeInFadeOut : FadeOut {

	public void Activate(float alpha)
	{
		Show(alpha, fadeStep);
	}

	public void Activate(int alpha, float fadeBy)
	{
		Show(alpha, fadeBy);
	}
}
