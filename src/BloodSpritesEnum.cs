/// <summary>
/// The sides of the HUD's blood overlay.
/// </summary>
public static class BloodSpritesEnum
{
	public enum BloodSprites { TOP, BOTTOM, LEFT, RIGHT }
}
