/*
 * Names two check-digit options for I2of5, USS and OPCC.
 */
namespace BarCodes
{
	public enum I2of5OptCheckDigit
	{
		/// <summary>
		/// USS is zero, so it is the default.
		/// </summary>
		USS,
		OPCC
	}
}
