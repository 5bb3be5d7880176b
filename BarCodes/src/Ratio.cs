/*
 * Names three ratio choices for bar codes.
 */
namespace BarCodes
{
	public enum Ratio
	{
		/// <summary>
		/// TwoToOne is zero, so it is the default.
		/// </summary>
		TwoToOne,
		FiveToTwo,
		ThreeToOne
	}
}
