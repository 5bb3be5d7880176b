/*
 * Names the two Codabar start/stop choices, AB and CD.
 */
namespace BarCodes
{
	public enum CodabarStartStop
	{
		AB = 1,
		/// <summary>
		/// CD implicitly takes the value 2.
		/// </summary>
		CD
	}
}
