/*
 * Names four ways to align text.
 */
namespace BarCodes
{
	public enum TextAlignment
	{
		/// <summary>
		/// Center is zero, so it is the default.
		/// </summary>
		Center,
		Left,
		Right,
		Stretch
	}
}
