using System;
using System.Drawing;
using System.Windows.Forms;
using CFRulerControl.Preferences;

namespace CFRulerControl
{
	public class Ruler : Panel
	{
		#region Constants

		public const int RulerThickness = 17;

		/// <summary>
		/// Major ticks span rows 0 to 15, above the beam on row 16, and h == MajorTickHeight is
		/// what marks a tick as labelled.
		/// </summary>
		private const int MajorTickHeight = RulerThickness - 1;
		private const int MinimalTickHeight = 3;

		#endregion

		#region Fields

		private RulerOrientation orientation;
		private double dpi = UserMeasures.DefaultDpi;

		private LengthUnit lengthUnit;

		private int totalLength;
		private double zoomRatio = 1.0d;
		private int zeroOffset;

		private bool layoutSuspended;
		private BufferedGraphics gBuffered;

		#endregion

		#region Constructors

		public Ruler()
		{

		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the orientation of the ruler.
		/// </summary>
		public RulerOrientation Orientation
		{
			get { return orientation; }
			set
			{
				// Redraws only on an actual change, unlike the other setters.
				if (orientation != value)
				{
					orientation = value;
					DrawRuler();
				}
			}
		}

		/// <summary>
		/// Gets or sets the length unit for calculating tick distances.
		/// </summary>
		public LengthUnit LengthUnit
		{
			get { return lengthUnit; }
			set
			{
				lengthUnit = value;
				DrawRuler();
			}
		}

		/// <summary>
		/// Gets or sets the total length of the ruler in the unit of LengthUnit.
		/// </summary>
		public int TotalLength
		{
			get { return totalLength; }
			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("TotalLength",
					                                      "TotalLength must be greater than zero.");
				}
				totalLength = value;
				DrawRuler();
			}
		}

		/// <summary>
		/// Gets or sets the dpi for calculating tick distances.
		/// Must be in ranger between 1 and 22500.
		/// </summary>
		/// <remarks>Dpi == Pixels Per Inch.</remarks>
		public double Dpi
		{
			get { return dpi; }
			set
			{
				if (value < 1f || value > 22500f)
				{
					throw new ArgumentOutOfRangeException("Dpi",
					                                      "Dpi must be between " + 1f +
					                                      " and " + 22500f + ".");
				}
				dpi = value;
				DrawRuler();
			}
		}

		/// <summary>
		/// Gets or sets the zoom ratio.
		/// </summary>
		public double ZoomRatio
		{
			get { return zoomRatio; }
			set
			{
				if (value > 0)
				{
					zoomRatio = value;
					DrawRuler();
				}
				else
					throw new ArgumentOutOfRangeException("ZoomRatio", "ZoomRatio must be greater than zero.");
			}
		}

		public int ZeroOffset
		{
			get { return zeroOffset; }
			set
			{
				zeroOffset = value;
				DrawRuler();
			}
		}

		/// <summary>
		/// Gets a boolean value indicates whether the ruler needs to layout now.
		/// </summary>
		protected bool LayoutSuspended
		{
			get { return layoutSuspended; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Call this function before batch updating fields of the ruler
		/// to avoid unnecessary redrawings.
		/// </summary>
		public void SuspendLayout()
		{
			layoutSuspended = true;
		}

		/// <summary>
		/// Call this function after calling SuspendLayout()
		/// to indicate the layouting operations are all done.
		/// </summary>
		public void ResumeLayout()
		{
			layoutSuspended = false;
		}

		public void ResumeLayout(bool performLayout)
		{
			layoutSuspended = false;
			if (performLayout)
			{
				DrawRuler();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

            // Paints reuse the last buffer; a full redraw happens here only before the first
            // buffer exists.
            if (this.gBuffered == null)
            {
                DrawRuler();
            }
            else
            {
                this.gBuffered.Render(e.Graphics);
            }
			
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (Width > 0 && Height > 0)
			{
				DrawRuler();
			}
		}

		#endregion

		#region Drawing

		private void DrawRuler()
		{
			// While suspended, values are stored but not drawn; only ResumeLayout(true), a resize
			// or a later setter call draws them.
			if (layoutSuspended)
				return;

			Rectangle rect = this.ClientRectangle;

			int height = rect.Height;
			int width = rect.Width;

			// convert the inputted totalLength to pixel
			int displayOffset = -zeroOffset;
			// Screen pixel i shows ruler position i - zeroOffset.
			int displayLength = (orientation == RulerOrientation.Horizontal) ? width : height;


			double actualPixelByUnit =
				RulerHelper.GetActualPixelByUnit(
					zoomRatio, lengthUnit, dpi, totalLength);
			// A percentage of a length not set yet has no scale to draw.
			if (actualPixelByUnit <= 0)
				return;

			double[] tickDistances =
				RulerHelper.GetTickDistances(
					lengthUnit, actualPixelByUnit, dpi, totalLength);

			// Example, inches at 72 dpi and zoom 1: 72 pixels per inch, tick distances 0.125,
			// 0.25, 0.5 and 1 inch, so 9, 18, 36 and 72 pixels apart.
			double[] tickActualPixelDistances = new double[tickDistances.Length];
			for (int i = 0; i < tickDistances.Length; i++)
			{
				tickActualPixelDistances[i] = tickDistances[i] * actualPixelByUnit;
			}

			// The buffer is kept so OnPaint can re-render it without recomputing; the one it
			// replaces is released.
			if (this.gBuffered != null)
				this.gBuffered.Dispose();
			Graphics target = this.CreateGraphics();
			this.gBuffered = BufferedGraphicsManager.Current.Allocate(target, rect);
			Graphics g = gBuffered.Graphics;

			// clear background
			g.Clear(Color.White);

			// draw main beam
			if (orientation == RulerOrientation.Horizontal)
			{
				g.DrawLine(Pens.Black,
				           new Point(0, MajorTickHeight), 
						   new Point(width - 1, MajorTickHeight));
			}
			else
			{
				g.DrawLine(Pens.Black,
				           new Point(MajorTickHeight, 0), 
						   new Point(MajorTickHeight, height - 1));
			}

			// draw ticks

			// start from a negative(lefter) position to allow zero tick draw properly
			int left = -64;

			for (int i = left; i < displayLength; i++)
			{
				int displayOffsetNow = displayOffset + i;

				double tickDistance;
				int h = GetTickHeight(displayOffsetNow, tickActualPixelDistances, tickDistances, out tickDistance);
				if (h > 0)
				{
					Point pt1, pt2, ptText;
					StringFormat format;

					if (orientation == RulerOrientation.Horizontal)
					{
						pt1 = new Point(i, MajorTickHeight - 1);
						pt2 = new Point(i, MajorTickHeight - 1 - h + 1);
						ptText = new Point(i, 0);
						format = new StringFormat();
					}
					else
					{
						pt1 = new Point(MajorTickHeight - 1, i);
						pt2 = new Point(MajorTickHeight - 1 - h + 1, i);
						ptText = new Point(0, i);
						format = new StringFormat(StringFormatFlags.DirectionVertical);
					}

					g.DrawLine(Pens.Black, pt1, pt2);

					if (h == MajorTickHeight)
					{
						// draw tick text (if it is a major tick)
						int tickDisplayOffset =
													   (int)Math.Abs(Math.Round(
																(double)displayOffsetNow / actualPixelByUnit));
						// The label is the absolute distance from zero in units, snapped to a
						// multiple of the major distance. At 72 px per inch, offsets 144 and -144
						// both read 2.
						tickDisplayOffset = (int)(Math.Round((double)tickDisplayOffset/tickDistance)*tickDistance);
						g.DrawString(tickDisplayOffset.ToString(),
						             AppFonts.SmallUIFont,
						             Brushes.Black,
						             ptText,
						             format);
					}
					format.Dispose();
					// With the loop's own increment, the next pixel checked is 5 pixels on, so
					// ticks closer than that are never drawn.
					i += (RulerHelper.MinimalTickActualPixelDistance - 1);
				}
			}
            
            this.gBuffered.Render();
            target.Dispose();
        }

		private int GetTickHeight(int displayOffset,
								  double[] tickActualPixelDistances,
								  double[] tickDistances,
								  out double tickDistance)
		{
			// Largest spacing first, so a position lying on several spacings gets the tallest
			// tick.
			for (int i = tickActualPixelDistances.Length - 1; i >= 0; i--)
			{
				double pixels = Math.Abs(displayOffset) % tickActualPixelDistances[i];

				double remain = pixels - tickActualPixelDistances[i];
				// A position matches when it is within half a pixel of a multiple of the spacing,
				// from either side. With a spacing of 9.45 px, offset 28 leaves 9.1, and 9.1 -
				// 9.45 = -0.35, so it matches.
				if (remain >= (-0.5) || pixels < 0.5)
				{
					// The row is chosen by the number of tick levels, so index i lines up with
					// tickDistances; rows exist for one to six levels.
					int[] h = TickHeightsTable[tickActualPixelDistances.Length];

					tickDistance = tickDistances[i];

					return h[i];
				}
			}

			tickDistance = 0; // never used
			return 0;
		}

		/// <summary>
		/// Row n holds n heights, shortest first; the last is always MajorTickHeight.
		/// </summary>
		static readonly int[][] TickHeightsTable =
			{
				new[] {0},

				new[] {MajorTickHeight},

				new[] {
				      	MinimalTickHeight,
				      	MajorTickHeight
				      },

				new[] {
				      	MinimalTickHeight,
				      	5,
				      	MajorTickHeight
				      },

				new[] {
				      	MinimalTickHeight,
				      	4,
				      	5,
				      	MajorTickHeight
				      },

				new[] {
				      	MinimalTickHeight,
				      	4,
				      	5,
				      	8,
				      	MajorTickHeight
				      },

				new[] {
				      	MinimalTickHeight,
				      	4,
				      	5,
				      	8,
				      	10,
				      	MajorTickHeight
				      }
			};

		#endregion
	}
}
