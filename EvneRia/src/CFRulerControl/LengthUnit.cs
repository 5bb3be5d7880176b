namespace CFRulerControl
{
	/// <summary>
	/// The unit a ruler measures in.
	/// </summary>
	public enum LengthUnit
	{
		Pixel,
		Inch,
		Centimeter,
		Millimeter,
		Point,
		Pica,
		Percentage
	}
}
