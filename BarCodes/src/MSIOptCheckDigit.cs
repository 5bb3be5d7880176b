/*
 * Names two MSI check-digit choices, Mod10 and Mod11.
 */
namespace BarCodes
{
	public enum MSIOptCheckDigit
	{
		/// <summary>
		/// Mod10 is zero, so it is the default.
		/// </summary>
		Mod10,
		Mod11
	}
}
