namespace CFRulerControl
{
	/// <summary>
	/// The direction a ruler runs in.
	/// </summary>
	public enum RulerOrientation
	{
		Horizontal,
		Vertical
	}
}
