/*
 * Turns ruler settings into tick spacings. GetActualPixelByUnit gives screen pixels per unit from
 * zoom with dpi or total length, and that result feeds GetTickDistances. GetTickDistances builds a
 * ladder of spacings, from a smallest tick at least 5 px apart up to a major tick at least 32 px
 * apart. Every spacing is picked from a per-unit table of round values by GetNearestSpecialValue.
 * CalculateTickDistances then keeps only the in-between spacings that divide evenly into the next
 * larger one. Shared font, brush and measure values used when drawing sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CFRulerControl.Preferences
{
	public static class AppFonts
	{
		/// <summary>
		/// A single shared instance: every caller draws with the same Font object, so disposing it
		/// affects all of them.
		/// </summary>
		public static readonly Font SmallUIFont = new Font("Tahoma", 7f);
	}

	public static class UserBrushes
	{
		// create the brush on demand to prevent disposed brush reusage

		public static Brush CanvasInvisibleAreaBackground
		{
			// Each read returns a new SolidBrush that the reader owns and must dispose.
			get { return new SolidBrush(Color.FromArgb(255, 192, 192, 192)); }
		}
	}

	public static class UserMeasures
	{
		public static double PointPerInch { get { return 72d; } }

		/// <remarks>Dpi == Pixels Per Inch</remarks>
		public static double DefaultDpi {
			get { return 72d; }
		}
	}

	/// <summary>
	/// Helper for calculating
	/// </summary>
	public class RulerHelper
	{
		// measure in pixel device coordinate
		public const int MinimalTickActualPixelDistance = 5; // 5 pixels
		public const int MinimalMajorTickActualPixelDistance = 32; // 32 pixels

		/// <summary>
		/// Gets an array of tick distances.
		/// </summary>
		/// <remarks>
		/// The first element is the minimal tick distance, and
		/// the last element is the major tick distance.
		/// </remarks>
		public static double[] GetTickDistances(
			LengthUnit unit,
			double actualPixelByUnit,
			double dpi,
			double totalLength)
		{
			double minimalTickDistance =
				GetMinimalTickDistance(actualPixelByUnit, unit);

			double majorTickDistance =
				GetMajorTickDistance(actualPixelByUnit, unit);

			// calculate distances between the minimal and the major tick
			// fill these tick
			return CalculateTickDistances(unit,
				actualPixelByUnit, minimalTickDistance, majorTickDistance);
		}

		/// <summary>
		/// Example: zoom 1 at 72 dpi gives 72/25.4*10 ≈ 28.35 px per centimeter, and zoom 1 with
		/// totalLength 500 gives 5 px per percent.
		/// </summary>
		public static double GetActualPixelByUnit(double zoomRatio, LengthUnit unit, double dpi, double totalLength)
		{
			switch (unit)
			{
				case LengthUnit.Pixel:
					return zoomRatio;
				case LengthUnit.Inch:
					return zoomRatio * dpi;
				case LengthUnit.Centimeter:
					return zoomRatio * dpi / 25.4d * 10;
				case LengthUnit.Millimeter:
					return zoomRatio * dpi / 25.4d;
				case LengthUnit.Point:
					return zoomRatio * dpi / UserMeasures.PointPerInch;
				case LengthUnit.Pica:
					return zoomRatio * dpi / UserMeasures.PointPerInch * 12;
				case LengthUnit.Percentage:
					return zoomRatio * totalLength * 0.01;
				default:
					throw new ArgumentException("unit", "Unknown unit.");
			}
		}

		internal static double GetNearestSpecialValue(double currentValue,
													  LengthUnit unit,
													  bool integerOnly,
													  bool mustGreaterThan)
		{
			double[] distanceTable = null;

			switch (unit)
			{
				case LengthUnit.Pixel:
				case LengthUnit.Percentage:
					distanceTable = new double[] { 1, 2, 5 };
					break;

				case LengthUnit.Inch:
					distanceTable = new[] {
											0.03125,
											0.0625, 0.125, 0.25, 0.5,
											1.0, 2.0, 5.0};
					break;

				case LengthUnit.Centimeter:
				case LengthUnit.Millimeter:
					distanceTable = new[] { 0.1, 0.2, 0.5, 1.0, 2.0, 5.0 };
					break;

				case LengthUnit.Point:
					distanceTable = new[] { 1.0, 3.0, 6.0, 12.0, 36.0, 72.0, 144.0 };
					break;

				case LengthUnit.Pica:
					distanceTable = new[] { 
										0.08333333333333333,
										0.25, 0.5, 1.0, 3.0, 6.0, 12.0 };
					break;

				default:
					throw new ArgumentException("unit", "Unknown unit");
			}

			// Takes the first entry above currentValue, or equal to it unless mustGreaterThan,
			// skipping entries below 1 when integerOnly. A value past the table's end is divided
			// by 10, retried, and the result is scaled back by 10; for Pixel, 12 finds nothing,
			// 1.2 gives 2, so 20 is returned.
			for (int i = 0; i < distanceTable.Length; i++)
			{
				if ((!integerOnly || (distanceTable[i] >= 1d)) &&
					(currentValue < distanceTable[i] ||
					 (currentValue == distanceTable[i] && !mustGreaterThan)))
				{
					return distanceTable[i];
				}
			}

			return GetNearestSpecialValue(
				currentValue * 0.1, unit,
				integerOnly, mustGreaterThan) * 10;
		}

		private static double GetMinimalTickDistance(
			double actualPixelByUnit,
			LengthUnit unit)
		{
			// At 72 px per inch, 5/72 ≈ 0.069 inch rounds up to 0.125 inch, about 9 px.
			return GetNearestSpecialValue(
				RulerHelper.MinimalTickActualPixelDistance / actualPixelByUnit,
				unit, false, false);
		}

		private static double GetMajorTickDistance(
			double actualPixelByUnit,
			LengthUnit unit)
		{
			// At 72 px per inch, 32/72 ≈ 0.44 inch, and integerOnly lifts it to 1 inch.
			return GetNearestSpecialValue(
				RulerHelper.MinimalMajorTickActualPixelDistance / actualPixelByUnit,
				unit, true, false);
		}

		private static double[] CalculateTickDistances(
			LengthUnit unit,
			double actualPixelByUnit,
			double minimalTickDistance,
			double majorTickDistance)
		{
			List<double> distances = new List<double>();

			double currentTickDistance = minimalTickDistance;
			while (true)
			{
				currentTickDistance = GetNearestSpecialValue(currentTickDistance,
															 unit, false, true);
				if (currentTickDistance >= majorTickDistance)
				{
					break;
				}
				distances.Add(currentTickDistance);
			}

			double lastTickDistance = majorTickDistance;
			for (int i = distances.Count - 1; i >= 0; i--)
			{
				// Walking down from the major distance, a spacing is kept only if it divides the
				// last kept one, so each tick level nests inside the next. For 0.125 to 1 inch
				// this yields 0.25 and 0.5, and both are kept, giving {0.125, 0.25, 0.5, 1}.
				double remains = lastTickDistance % distances[i];
				if (remains != 0)
				{
					distances.RemoveAt(i);
				}
				else
				{
					lastTickDistance = distances[i];
				}
			}

			if (distances.Count > 0 && distances[0] % minimalTickDistance != 0)
			{
				// remove the first minor division
				distances.RemoveAt(0);
			}

			// The minimal and major distances always end up first and last, so the array has at
			// least two entries.
			distances.Insert(0, minimalTickDistance);
			distances.Add(majorTickDistance);

			return distances.ToArray();
		}
	}
}
