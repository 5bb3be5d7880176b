/*
 * Names two places for text relative to the bar code.
 */
namespace BarCodes
{
	public enum TextPosition
	{
		/// <summary>
		/// UnderBarcode is zero, so it is the default.
		/// </summary>
		UnderBarcode,
		AboveBarcode
	}
}
