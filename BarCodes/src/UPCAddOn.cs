/*
 * Names UPC add-on choices.
 */
namespace BarCodes
{
	public enum UPCAddOn
	{
		/// <summary>
		/// Each value equals the number in its name, so None is zero.
		/// </summary>
		None = 0,
		PlusTwo = 2,
		PlusFive = 5
	}
}
