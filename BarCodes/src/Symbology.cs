/*
 * Lists twenty-one symbologies, each with an explicit, distinct number.
 */
namespace BarCodes
{
	public enum Symbology
	{
		/// <summary>
		/// Members are listed from 20 down to 0, so Code39 is zero and the default.
		/// </summary>
		UPCE = 20,
		UPCA = 19,
		EAN8 = 18,
		EAN13 = 17,
		ISBN = 16,
		Code11 = 15,
		MSI = 14,
		Codabar = 13,
		ITF14 = 12,
		CodeI2of5 = 11,
		Code2of5 = 10,
		HIBC39 = 9,
		HIBC128 = 8,
		GS1128 = 7,
		Code128C = 6,
		Code128B = 5,
		Code128A = 4,
		Code128Auto = 3,
		Code93 = 2,
		Code39Extd = 1,
		Code39 = 0
	}
}
