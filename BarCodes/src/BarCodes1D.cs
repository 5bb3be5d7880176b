/*
 * Renders one-dimensional barcodes as a WinForms user control whose size follows the symbol. Most
 * property setters store the value, call encodeData when the bars depend on it, call
 * getBarcodeBounds to refit the control, call Invalidate to repaint, and then raise the matching
 * change event. encodeData picks an encoder by symbology and fills encodedData and the text
 * fields. getBarCodeWidth turns the encoded rows into a width in millimetres, and getBarcodeBounds
 * adds text, margins, quiet zones and bearer bars before converting to pixels. OnPaint, Print,
 * SaveToImage and CopyToClipboard all draw through drawBarcode from this shared state, while the
 * mouse handlers drag and rotate the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BarCodes
{
	[ToolboxBitmapAttribute(typeof(BarCodes1D), "Barcodes.BarCodes1D.bmp")]
	public partial class BarCodes1D : System.Windows.Forms.UserControl
	{
		#region Fields and variable declaration

		/// <summary>
		/// Requested bar height in millimetres; getBarcodeBounds may raise it to at least 6.35 mm
		/// or 15% of the symbol width, whichever is larger.
		/// </summary>
		internal float mBarcodeHeight;
		private System.ComponentModel.Container components = null;
		internal string mBarcodeData;
		internal string mAddOnData;
		internal bool mTextVisible;
		internal TextPosition mTextPosition;
		internal Color mTextColor;
		internal Color mCheckDigitColor;
		internal Color mBarcodeColor;
		internal Color mBackColor;
		internal Symbology mSymbology;
		internal bool mOptionalCheckDigit;
		internal bool mShowCheckDigit;
		/// <summary>
		/// Number of Code11 check digits; the Code11CheckDigits setter keeps it at 1 or 2.
		/// </summary>
		internal int mCheckDigits;
		internal bool mShowStartStop;
		internal CodabarStartStop mCodabarStartStop;
		internal MSIOptCheckDigit mMSIOptCheckDigit;
		internal I2of5OptCheckDigit mI2of5OptCheckDigit;
		/// <summary>
		/// Scale factor applied to dimensionX for every module width; the setter keeps it between
		/// 0.8 and 15, or at most 2 for EAN/UPC.
		/// </summary>
		internal float mMultiplier;
		internal Ratio mRatio;
		/// <summary>
		/// Rotation in degrees; the Rotation setter only ever stores 0, 90, 180 or 270.
		/// </summary>
		internal int mRotation;
		internal float mTextMargin;
		internal float mTopBottomMargin;
		internal bool mBearerBars;
		internal TextAlignment mTextAlignment;
		internal UPCAddOn mUPCAddOn;
		internal bool mUseTestData;
		/// <summary>
		/// Font for the human-readable text; getLinearTextSize and getUPCTextSize dispose and
		/// replace it on every fitting pass, so no other code should hold on to an earlier
		/// instance.
		/// </summary>
		internal Font bcFont;
		/// <summary>
		/// Shared format passed to the linear text measurements and disposed together with the
		/// control.
		/// </summary>
		internal StringFormat stringFormat = new StringFormat();
		/// <summary>
		/// canMove and lastMousePosition carry a left-button drag from OnMouseDown through
		/// OnMouseMove to OnMouseUp.
		/// </summary>
		internal bool canMove = false;
		internal Point lastMousePosition;
		/// <summary>
		/// Top-left corner of the bars inside the control, in millimetres: the quiet zone
		/// horizontally (plus bearer space for ITF-14) and the top/bottom margin vertically, set by
		/// getBarcodeBounds.
		/// </summary>
		internal PointF barcodeOffset;
		/// <summary>
		/// Encoded element rows from the last encode; getBarCodeWidth reads row 0 for variable
		/// ratios and the longest row otherwise.
		/// </summary>
		internal System.Collections.ObjectModel.Collection<SymbolData> encodedData = null;
		/// <summary>
		/// Width factor for runs of equal elements, set by BarRatio to 1.0, 1.25 or 1.5.
		/// </summary>
		internal float barRatio;
		// Variables to know if we have valid Data to encode
		internal bool hasValidData = false;
		// Data to calculate barwidth and position
		internal float dimensionX = 0.1905f;  // (0.0075" x 25.4 mm/inch) See: http://www.semiconductor.agilent.com
		/// <summary>
		/// Width of one ITF-14 bearer bar in millimetres, zero unless bearer bars are in use.
		/// </summary>
		internal float bearerWidth;
		/// <summary>
		/// Blank margin on each side of the bars in millimetres, recomputed on every
		/// getBarcodeBounds call.
		/// </summary>
		internal float quietZone;
		/// <summary>
		/// Element count of the add-on symbol as reported by the add-on encoder, used to size
		/// addOnWidth.
		/// </summary>
		internal int addOnElements;
		/// <summary>
		/// addOnWidth and addOnMargin are reset to zero before every encode and are only set again
		/// when an EAN/UPC add-on is encoded.
		/// </summary>
		internal float addOnWidth;
		internal float addOnMargin;
		/// <summary>
		/// Symbol size in millimetres: the bar width, and a height that includes the text but
		/// neither the margins nor the quiet zones; exposed through ScaleSize.
		/// </summary>
		internal float symbolHeight;
		internal float symbolWidth;
		// Variables to Draw the barcode data number and or text
		internal float startCharWidth = 0;
		/// <summary>
		/// Measured widths of the start character, data text, check digit and stop character in the
		/// current bcFont; getLinearTextSize sums them to test whether the text fits under the
		/// bars.
		/// </summary>
		internal float dataWidth = 0;
		internal float checkWidth = 0;
		internal float stopCharWidth = 0;
		/// <summary>
		/// Set per EAN/UPC symbology by encodeData: 11 for UPC-A and 4 for EAN-13, ISBN, EAN-8 and
		/// UPC-E; other symbologies leave it unchanged.
		/// </summary>
		internal int leftHandBarPos;
		/// <summary>
		/// Human-readable strings filled by encodeData; the start, stop, check-digit and add-on
		/// strings are cleared at each encode, while the left/right strings are only written by the
		/// EAN/UPC branches.
		/// </summary>
		internal string barcodeText = string.Empty;
		internal string startCharacter = string.Empty;
		internal string stopCharacter = string.Empty;
		internal string checkDigitText = string.Empty;
		internal string leftCharacter = string.Empty;
		internal string leftText = string.Empty;
		internal string rightText = string.Empty;
		internal string rightCharacter = string.Empty;
		internal string addOnText = string.Empty;

		#endregion

		/// <summary>
		/// 
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Releases the components container, the shared StringFormat and the encoded data if
			// it is disposable; the finally block ensures the base control is disposed even if one
			// of these throws.
			try
			{
				if (disposing)
				{
					if (components != null)
						components.Dispose();
					if (stringFormat != null)
						stringFormat.Dispose();
					if (encodedData != null && encodedData is IDisposable)
						((IDisposable)encodedData).Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#region Designer
		/// <summary>
		/// Designer setup with auto-scaling turned off, an 8.25 pt Arial default font and a 206 ×
		/// 103 pixel starting size.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BarCodes1D
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "BarCodes1D";
			this.Size = new System.Drawing.Size(206, 103);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the barcode symbology property has changed.")]
		public event System.EventHandler SymbologyChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the barcode data property has changed.")]
		public event System.EventHandler DataChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the barcode UPC add-on data property has changed.")]
		public event System.EventHandler UPCAddOnDataChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the barcode UPC add-on property has changed.")]
		public event System.EventHandler UPCAddOnChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the barcode height property has changed.")]
		public event System.EventHandler BarcodeHeightChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the text visibility property has changed.")]
		public event System.EventHandler TextVisibilityChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the text position property has changed.")]
		public event System.EventHandler TextPositionChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the text margin property has changed.")]
		public event System.EventHandler TextMarginChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the top bottom margin property has changed.")]
		public event System.EventHandler TopBottomMarginChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the barcode rotation angle property has changed.")]
		public event System.EventHandler RotationChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the multiplier property has changed.")]
		public event System.EventHandler MultiplierChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the bar ratio property has changed.")]
		public event System.EventHandler BarRatioChanged;

		/// <summary>
		/// 
		/// </summary>
		[Category("Property Changed"), Description("Occurs when the bearer bar property has changed.")]
		public event System.EventHandler BearerBarChanged;
		#endregion

		#region Properties
		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("Selects the symbology of the barcode to be generated.")]
		public Symbology Symbology
		{
			get { return mSymbology; }
			set
			{
				// Assigning the current symbology does nothing: no re-encode and no event.
				if (value == mSymbology)
					return;

				// mSymbology must be stored before the steps below, because BarRatio, IsEanUpc and
				// Multiplier all read it.
				mSymbology = value;
				// Resets the ratio; for fixed-ratio symbologies the BarRatio setter forces
				// TwoToOne anyway.
				BarRatio = Ratio.TwoToOne;
				// The module width in millimetres starts at the default and is widened to 0.33 for
				// EAN/UPC and to 0.255 for GS1-128 and ITF-14.
				this.dimensionX = 0.1905f;

				if (IsEanUpc())
				{
					// EAN/UPC caps the multiplier at 2; going through the Multiplier property
					// re-clamps the value and raises MultiplierChanged.
					if (this.mMultiplier > 2)
						this.Multiplier = 2.0f;
					this.dimensionX = 0.33f;
				}
				else if (mSymbology == Symbology.GS1128 || mSymbology == Symbology.ITF14)
					this.dimensionX = 0.255f;

				// With test data on, the sample data for the new symbology replaces BarcodeData,
				// and add-on sample data is loaded only for EAN/UPC with an add-on type chosen.
				if (mUseTestData)
				{
					mBarcodeData = TestData.GetTestData((int)mSymbology);
					if (IsEanUpc() && mUPCAddOn != UPCAddOn.None)
						mAddOnData = TestData.GetAddOnTestData((int)mUPCAddOn);
				}
				// Re-encodes, then resizes only on success; on failure the old size stays and
				// OnPaint shows the prompt instead.
				encodeData();

				if (hasValidData)
					this.Size = getBarcodeBounds();
				this.Invalidate();

				this.OnSymbologyChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("The data to be displayed as a barcode."), DefaultValue(""),
		Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string BarcodeData
		{
			get { return mBarcodeData; }
			set
			{
				// Null or empty data makes encodeData clear hasValidData, so the control paints
				// the "Enter Valid Barcode Data." prompt.
				if (value == mBarcodeData)
					return;

				mBarcodeData = value;
				encodeData();
				if (hasValidData)
					this.Size = getBarcodeBounds();
				this.Invalidate();

				this.OnDataChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("Determines the type of add-on barcode generated."), DefaultValue(UPCAddOn.None)]
		public UPCAddOn UPCAddOn
		{
			get { return mUPCAddOn; }
			set
			{
				if (value == mUPCAddOn)
					return;

				mUPCAddOn = value;
				// The add-on sample is loaded for any symbology, but encodeData only uses add-on
				// data while an EAN/UPC symbology is selected.
				if (mUseTestData)
					mAddOnData = TestData.GetAddOnTestData((int)mUPCAddOn);

				encodeData();
				if (hasValidData)
					this.Size = getBarcodeBounds();
				this.Invalidate();

				this.OnUPCAddOnChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("The add-on data to be displayed as a barcode."), DefaultValue(""),
		Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string AddOnData
		{
			get { return mAddOnData; }
			set
			{
				// Need to make sure that you remove the add-on data for non-EAN Symbologies
				// by entering a single space for the add-on data (otherwise the code ignores it.)
				if (value == mAddOnData || (!IsEanUpc() && string.IsNullOrEmpty(value)))
					return;

				mAddOnData = value;
				encodeData();
				if (hasValidData)
					this.Size = getBarcodeBounds();
				this.Invalidate();

				this.OnUPCAddOnDataChanged(EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), DefaultValue(20.0f), Description("Sets or gets the height on the barcode in scale units.")]
		public float BarcodeHeight
		{
			get { return mBarcodeHeight; }
			set
			{
				// Equality is tested before rounding, so setting 20.004 over 20 still stores 20
				// and raises BarcodeHeightChanged.
				if (value == mBarcodeHeight)
					return;

				mBarcodeHeight = (float)Math.Round(value, 2);
				// Height does not affect encoding, so only the bounds are refitted;
				// getBarcodeBounds may still raise the stored value to its minimum.
				if (hasValidData)
					this.Size = getBarcodeBounds();
				this.Invalidate();

				this.OnBarcodeHeightChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("Sets or gets he margin between the barcode and barcode text in scale units."), DefaultValue(0.0f)]
		public float TextMargin
		{
			get { return mTextMargin; }
			set
			{
				if (value == mTextMargin)
					return;

				// Clamped to 0–5 mm and then rounded to two places; for example, 7.333 becomes 5
				// and 1.234 becomes 1.23.
				if (value < 0)
					value = 0;
				if (value > 5)
					value = 5;

				mTextMargin = (float)Math.Round(value, 2);
				if (hasValidData)
					this.Size = getBarcodeBounds();
				this.Invalidate();

				this.OnTextMarginChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), DefaultValue(2.0f), Description("Sets or gets the top and bottom margin in scale units.")]
		public float TopBottomMargin
		{
			get { return mTopBottomMargin; }
			set
			{
				if (value == mTopBottomMargin)
					return;

				// Same 0–5 range and rounding as TextMargin; this margin is added above and below
				// the symbol and, with ITF-14 bearer bars, beside it as well.
				if (value < 0)
					value = 0;
				if (value > 5)
					value = 5;

				this.mTopBottomMargin = (float)Math.Round(value, 2);
				if (hasValidData)
					this.Size = getBarcodeBounds();
				this.Invalidate();

				this.OnTopBottomMarginChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), DefaultValue(1.0f), Description("Multipling factor for the barcode element.")]
		public float Multiplier
		{
			get { return mMultiplier; }
			set
			{
				if (value == mMultiplier)
					return;

				// Clamping examples: 0.5 becomes 0.8, 3 on UPC-A becomes 2, and 20 on Code 39
				// becomes 15.
				if (value < 0.8f)
					value = 0.8f;
				if (IsEanUpc() && value > 2)
					value = 2;
				else if (value > 15)
					value = 15;

				this.mMultiplier = (float)Math.Round(value, 2);
				// Only symbolWidth depends on the multiplier, so it is recomputed from the
				// existing encodedData without re-encoding before the bounds are refitted.
				if (hasValidData)
				{
					// This calculates the actual barcode width without redrawing
					getBarCodeWidth();
					this.Size = getBarcodeBounds();
				}
				this.Invalidate();

				this.OnMultiplierChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), DefaultValue(0), Description("The angle the barcode is rotated.")]
		public int Rotation
		{
			get { return mRotation; }
			set
			{
				// Rotation is ignored while there is no valid data, so right-clicking an empty
				// control does nothing.
				if (value == mRotation || !hasValidData)
					return;

				// Snaps down to a quarter turn: 45 or 400 become 0, 135 becomes 90, 200 becomes
				// 180, and 300 becomes 270.
				if (value < 90 || value > 359)
					value = 0;
				if (value > 90 && value < 180)
					value = 90;
				if (value > 180 && value < 270)
					value = 180;
				if (value > 270 && value < 360)
					value = 270;

				this.mRotation = value;
				// Refits without re-encoding; getBarcodeBounds swaps width and height for 90 and
				// 270.
				this.Size = getBarcodeBounds();
				this.Invalidate();

				this.OnRotationChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), DefaultValue(TextAlignment.Center), Description("Determines the justification of the barcode's text.")]
		public TextAlignment TextAlignment
		{
			get { return mTextAlignment; }
			set
			{
				if (value == mTextAlignment)
					return;

				// Alignment only affects drawing, so it repaints without resizing or raising an
				// event.
				mTextAlignment = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), DefaultValue(true), Description("Determines if the barcode's text is visible.")]
		public bool TextVisible
		{
			get { return mTextVisible; }
			set
			{
				if (value == mTextVisible)
					return;

				mTextVisible = value;
				// getBarcodeBounds always reserves text space for EAN/UPC, so for them the flag
				// changes neither size nor paint here, although the event is still raised.
				if (!IsEanUpc())
				{
					if (hasValidData)
						this.Size = getBarcodeBounds();
					this.Invalidate();
				}

				this.OnTextVisibilityChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Appearance"), Description("Color of the barcode."), DefaultValue(typeof(Color), "Black")]
		public Color BarcodeColor
		{
			get { return mBarcodeColor; }
			set
			{
				if (value == mBarcodeColor)
					return;

				// Colours only affect drawing, so this setter and the two colour setters after it
				// just repaint.
				mBarcodeColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Appearance"), Description("Color of the barcode text."), DefaultValue(typeof(Color), "Black")]
		public Color BarcodeTextColor
		{
			get { return mTextColor; }
			set
			{
				if (value == mTextColor)
					return;

				mTextColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Appearance"), Description("Color of the optional check digit text."), DefaultValue(typeof(Color), "Red")]
		public Color CheckDigitColor
		{
			get { return mCheckDigitColor; }
			set
			{
				if (value == mCheckDigitColor)
					return;

				mCheckDigitColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("Determines if the built-in test data is used as the barcode data."), DefaultValue(true)]
		public bool UseTestData
		{
			get { return mUseTestData; }
			set
			{
				if (value == mUseTestData)
					return;

				mUseTestData = value;
				// Turning it on loads sample data for the current symbology; turning it off clears
				// both data strings, which makes encodeData leave hasValidData false.
				if (mUseTestData)
				{
					mBarcodeData = TestData.GetTestData((int)mSymbology);
					if (IsEanUpc() && mUPCAddOn != UPCAddOn.None)
						mAddOnData = TestData.GetAddOnTestData((int)mUPCAddOn);
				}
				else
				{
					mBarcodeData = string.Empty;
					mAddOnData = string.Empty;
				}
				encodeData();

				if (hasValidData)
					this.Size = getBarcodeBounds();
				this.Invalidate();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("Determines if an optional check digit is generated for the barcode."), DefaultValue(false)]
		public bool OptionalCheckDigit
		{
			get { return mOptionalCheckDigit; }
			set
			{
				if (value == mOptionalCheckDigit)
					return;

				mOptionalCheckDigit = value;
				// A check digit changes the encoded elements, so the data is re-encoded rather
				// than just refitted.
				encodeData();
				if (hasValidData)
					this.Size = getBarcodeBounds();
				this.Invalidate();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("Determines if the check digit(s) is visible in the barcode text."), DefaultValue(false)]
		public bool ShowCheckDigit
		{
			get { return mShowCheckDigit; }
			set
			{
				if (value == mShowCheckDigit)
					return;

				mShowCheckDigit = value;
				// Only the text changes, not the bars, so the bounds are refitted (check width is
				// measured in getLinearTextSize) without re-encoding.
				if (hasValidData)
					this.Size = getBarcodeBounds();
				this.Invalidate();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("Determines the type of optional check digit generated for the MSI symbology."), DefaultValue(MSIOptCheckDigit.Mod10)]
		public MSIOptCheckDigit MSIOptCheckDigit
		{
			get { return mMSIOptCheckDigit; }
			set
			{
				if (value == mMSIOptCheckDigit)
					return;

				mMSIOptCheckDigit = value;
				// The choice is stored for any symbology but only triggers a re-encode while MSI
				// is selected; otherwise it applies at the next encode.
				if (mSymbology == Symbology.MSI)
				{
					encodeData();
					if (hasValidData)
						this.Size = getBarcodeBounds();
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("Determines the type of optional check digit generated for the I2of5 symbology."), DefaultValue(I2of5OptCheckDigit.USS)]
		public I2of5OptCheckDigit I2of5OptCheckDigit
		{
			get { return mI2of5OptCheckDigit; }
			set
			{
				if (value == mI2of5OptCheckDigit)
					return;

				mI2of5OptCheckDigit = value;
				// As with MSIOptCheckDigit, the value is stored always and only re-encodes while
				// Interleaved 2 of 5 or ITF-14 is selected.
				if (mSymbology == Symbology.CodeI2of5 || mSymbology == Symbology.ITF14)
				{
					encodeData();
					if (hasValidData)
						this.Size = getBarcodeBounds();
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), DefaultValue(TextPosition.UnderBarcode), Description("Determines if the human readable text is display above or below the barcode.")]
		public TextPosition TextPosition
		{
			get { return mTextPosition; }
			set
			{
				if (value == mTextPosition)
					return;

				mTextPosition = value;
				if (hasValidData)
					this.Size = getBarcodeBounds();
				this.Invalidate();

				this.OnTextPositionChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("The number of optional check digits used by Code11 symbology."), DefaultValue(1)]
		public int Code11CheckDigits
		{
			get { return mCheckDigits; }
			set
			{
				// Clamping happens before the equality test, so 0 and 1 both map to 1, and setting
				// 0 over 1 does nothing.
				if (value < 1)
					value = 1;
				else if (value > 2)
					value = 2;

				if (value == mCheckDigits)
					return;

				mCheckDigits = value;
				if (mSymbology == Symbology.Code11)
				{
					encodeData();
					if (hasValidData)
						this.Size = getBarcodeBounds();
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("Determines if the symbol's start and stop characters are displayed human readable text."), DefaultValue(false)]
		public bool ShowStartStop
		{
			get { return mShowStartStop; }
			set
			{
				if (value == mShowStartStop)
					return;

				// Only repaints; the start/stop widths this flag controls are measured by
				// getLinearTextSize the next time the bounds are computed.
				mShowStartStop = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("Determines the start and stop values for Codabar symbology."), DefaultValue(CodabarStartStop.AB)]
		public CodabarStartStop CodabarStartStop
		{
			get { return mCodabarStartStop; }
			set
			{
				if (value == mCodabarStartStop)
					return;

				mCodabarStartStop = value;
				// Re-encodes only for Codabar; encodeData derives the printed start/stop letters,
				// A/B or C/D, from this value.
				if (mSymbology == Symbology.Codabar)
				{
					encodeData();
					if (hasValidData)
						this.Size = getBarcodeBounds();
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("The wide to narrow bar ratio."), DefaultValue(Ratio.TwoToOne)]
		public Ratio BarRatio
		{
			get { return mRatio; }
			set
			{
				if (hasFixedRatio()) // EAN/UPC and similar barcodes have a fixed bar ratio.
					value = Ratio.TwoToOne;

				if (value == mRatio)
					return;

				// The comparison above runs after forcing, so fixed-ratio symbologies can never
				// leave TwoToOne. The factor applies to runs of equal elements in getBarCodeWidth:
				// TwoToOne gives 1.0 (plain module count), FiveToTwo gives 1.25, and ThreeToOne
				// gives 1.5.
				if (value == Ratio.TwoToOne)
					barRatio = 1.0f;
				else if (value == Ratio.FiveToTwo)
					barRatio = 1.25f;
				else // (mRatio == Ratio.ThreeToOne)
					barRatio = 1.5f;
				mRatio = value;

				// This calculates the actual barcode width without redrawing
				if (hasValidData)
				{
					getBarCodeWidth();
					this.Size = getBarcodeBounds();
				}
				this.Invalidate();

				this.OnBarRatioChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Barcode"), Description("Determines if bearer bars are drawn for ITF-14 symbology."), DefaultValue(true)]
		public bool BearerBars
		{
			get { return mBearerBars; }
			set
			{
				if (value == mBearerBars)
					return;

				mBearerBars = value;
				// Resizes only for ITF-14, the only symbology getBarcodeBounds adds bearer space
				// for.
				if (mSymbology == Symbology.ITF14)
				{
					this.Size = getBarcodeBounds();
					this.Invalidate();
				}

				this.OnBearerBarChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Browsable(false), Description("Gets the scale size of the barcode.")]
		public SizeF ScaleSize
		{
			get
			{
				// Millimetre values as last computed by getBarcodeBounds.
				return new SizeF(symbolWidth, symbolHeight);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Browsable(false), Description("The barcodes element's dimension X")]
		public float ElementXDimension
		{
			get
			{
				// Module width in millimetres before the multiplier is applied.
				return dimensionX;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Category("Appearance"), Description("Background color of the barcode."), DefaultValue(typeof(Color), "White")]
		public override Color BackColor
		{
			get
			{
				// Backed by its own field, so base.BackColor is not updated by this setter;
				// OnPaint's prompt clears with this value.
				return mBackColor;
			}
			set
			{
				if (value == mBackColor)
					return;

				mBackColor = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			// This and the following overrides only forward to the base class, and their
			// attributes hide the property from the designer, the property grid, data binding and
			// code serialization.
			get
			{
				return base.RightToLeft;
			}
			set
			{
				base.RightToLeft = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Size AutoScrollMargin
		{
			get
			{
				return base.AutoScrollMargin;
			}
			set
			{
				base.AutoScrollMargin = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Size AutoScrollMinSize
		{
			get
			{
				return base.AutoScrollMinSize;
			}
			set
			{
				base.AutoScrollMinSize = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoScroll
		{
			get
			{
				return base.AutoScroll;
			}
			set
			{
				base.AutoScroll = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new BorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		#endregion

		#region Overridden Methods

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;

			// Without valid data, the control shows a bordered prompt in place of the bars.
			if (!hasValidData || string.IsNullOrEmpty(mBarcodeData))
			{
				BorderStyle = BorderStyle.FixedSingle;
				Font font = new Font("Arial", 8.0f, FontStyle.Bold);
				string msg = "Enter Valid Barcode Data.";
				SizeF msgSize = graphics.MeasureString(msg, font);
				// getBarcodeBounds pins MinimumSize and MaximumSize to the barcode size; clearing
				// them lets the control widen to at least 160 px so the prompt fits.
				this.MaximumSize = new Size(0, 0);
				this.MinimumSize = new Size(0, 0);
				Size size = new Size(Math.Max(this.Width, 160), this.Height);
				this.Size = size;
				float x = (size.Width - msgSize.Width) / 2;
				float y = (size.Height - msgSize.Height) / 2;
				graphics.Clear(this.BackColor);
				graphics.DrawString(msg, font, SystemBrushes.FromSystemColor(SystemColors.GrayText), x, y);
				graphics.ResetTransform();
				font.Dispose();
			}
			else
			{
				// With valid data, the border is removed and the bars are drawn at the offset from
				// the last getBarcodeBounds call.
				BorderStyle = BorderStyle.None;
				drawBarcode(graphics, barcodeOffset);
			}
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);

			// The control font is the starting size for linear text fitting, so the bounds must be
			// recomputed when it changes.
			this.Size = getBarcodeBounds();
			this.Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Only moves after a left-button press has set canMove.
			if (!canMove)
				return;

			// Control is not being dragged, just return out.
			int x = this.Location.X;
			int y = this.Location.Y;
			int horizMove;
			int vertMove;

			// e.X and e.Y are relative to the control, which moves with the mouse, so the offset
			// from the press point is the distance to move; pressed at (10,5) and now at (14,3),
			// the control shifts 4 px right and 2 px up.
			horizMove = e.X - lastMousePosition.X;
			vertMove = e.Y - lastMousePosition.Y;

			x = x + horizMove;
			y = y + vertMove;

			this.Location = new Point(x, y);

			base.OnMouseMove(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			int degrees;

			if (e.Button == MouseButtons.Left)
			{
				this.Cursor = System.Windows.Forms.Cursors.SizeAll;
				lastMousePosition = new Point(e.X, e.Y);
				canMove = true;
			}
			else if (e.Button == MouseButtons.Right)
			{
				// Right-click advances by 90 degrees, wrapping 270 back to 0, through the Rotation
				// property so that size and event follow.
				degrees = mRotation;
				degrees = degrees + 90;
				if (degrees > 270)
					degrees = 0;

				Rotation = degrees;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Ends any drag and restores the cursor, whichever button was released.
			canMove = false;
			this.Cursor = System.Windows.Forms.Cursors.Default;

			base.OnMouseUp(e);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// 
		/// </summary>
		private void encodeData()
		{
			// Cleared first so that empty input, an exception or a null result all leave the
			// control invalid.
			hasValidData = false;

			// Returns before the text fields are reset, so empty data keeps the previous strings.
			if (string.IsNullOrEmpty(mBarcodeData))
				return;

			startCharacter = string.Empty;
			stopCharacter = string.Empty;
			checkDigitText = string.Empty;
			addOnText = string.Empty;
			addOnWidth = 0;
			addOnMargin = 0;

			// Encoder exceptions are shown in a message box instead of propagating to the caller.
			try
			{
				DataEncoder bcEncoder = null;

				switch (mSymbology)
				{
					case Symbology.Code39:
					case Symbology.Code39Extd:
					// HIBC39 takes neither check-digit text nor asterisks from this branch, so its
					// start/stop strings stay empty.
					case Symbology.HIBC39:
						{
							bcEncoder = new Code39Encoder(mSymbology, mBarcodeData, mOptionalCheckDigit);
							encodedData = bcEncoder.EncodeData();
							barcodeText = bcEncoder.BarcodeText;
							if (mSymbology != Symbology.HIBC39)
							{
								checkDigitText = bcEncoder.CheckDigitText;
								startCharacter = "*";
								stopCharacter = "*";
							}
						}
						break;

					case Symbology.Code128Auto:
					case Symbology.Code128A:
					case Symbology.Code128B:
					case Symbology.Code128C:
					case Symbology.GS1128:
					// The Code 128 family sets no start, stop or check-digit text.
					case Symbology.HIBC128:
						{
							bcEncoder = new Code128Encoder(mSymbology, mBarcodeData);
							encodedData = bcEncoder.EncodeData();
							barcodeText = bcEncoder.BarcodeText;
						}
						break;

					case Symbology.Code93:
						{
							bcEncoder = new Code93Encoder(mBarcodeData);
							encodedData = bcEncoder.EncodeData();
							barcodeText = bcEncoder.BarcodeText;
							startCharacter = "*";
							stopCharacter = "*";
						}
						break;

					case Symbology.Code2of5:
					case Symbology.CodeI2of5:
					case Symbology.ITF14:
						{
							bcEncoder = new Code2of5Encoder(mSymbology, mBarcodeData, mOptionalCheckDigit, mI2of5OptCheckDigit);
							encodedData = bcEncoder.EncodeData();
							barcodeText = bcEncoder.BarcodeText;
							checkDigitText = bcEncoder.CheckDigitText;
						}
						break;

					case Symbology.Codabar:
						{
							// The printed start/stop letters are chosen here, and the same choice
							// is passed to the encoder.
							startCharacter = "A";
							stopCharacter = "B";
							if (mCodabarStartStop == CodabarStartStop.CD)
							{
								startCharacter = "C";
								stopCharacter = "D";
							}

							bcEncoder = new CodabarEncoder(mBarcodeData, mCodabarStartStop);
							encodedData = bcEncoder.EncodeData();
							barcodeText = bcEncoder.BarcodeText;
						}
						break;

					case Symbology.MSI:
						{
							bcEncoder = new MSIEncoder(mBarcodeData, mOptionalCheckDigit, mMSIOptCheckDigit);
							encodedData = bcEncoder.EncodeData();
							barcodeText = bcEncoder.BarcodeText;
							checkDigitText = bcEncoder.CheckDigitText;
						}
						break;

					case Symbology.Code11:
						{
							bcEncoder = new Code11Encoder(mBarcodeData, mOptionalCheckDigit, mCheckDigits);
							encodedData = bcEncoder.EncodeData();
							barcodeText = bcEncoder.BarcodeText;
							checkDigitText = bcEncoder.CheckDigitText;
						}
						break;

					case Symbology.ISBN:
					case Symbology.EAN13:
						{
							// EAN/UPC branches fill the left/right text split instead of
							// barcodeText; EAN-8 has no left character and UPC-E has no right
							// text.
							leftHandBarPos = 4;
							bcEncoder = new EAN13Encoder(mSymbology, mBarcodeData);
							encodedData = bcEncoder.EncodeData();
							leftCharacter = bcEncoder.LeftHandCharacter;
							leftText = bcEncoder.LeftHandText;
							rightText = bcEncoder.RightHandText;
							rightCharacter = string.Empty;
						}
						break;

					case Symbology.EAN8:
						{
							leftHandBarPos = 4;
							bcEncoder = new EAN8Encoder(mBarcodeData);
							encodedData = bcEncoder.EncodeData();
							leftCharacter = string.Empty;
							leftText = bcEncoder.LeftHandText;
							rightText = bcEncoder.RightHandText;
							rightCharacter = string.Empty;
						}
						break;

					case Symbology.UPCA:
						{
							leftHandBarPos = 11;
							bcEncoder = new UPCAEncoder(mBarcodeData);
							encodedData = bcEncoder.EncodeData();
							leftCharacter = bcEncoder.LeftHandCharacter;
							leftText = bcEncoder.LeftHandText;
							rightText = bcEncoder.RightHandText;
							rightCharacter = bcEncoder.RightHandCharacter;
						}
						break;

					case Symbology.UPCE:
						{
							leftHandBarPos = 4;
							bcEncoder = new UPCEEncoder(mBarcodeData);
							encodedData = bcEncoder.EncodeData();
							leftCharacter = bcEncoder.LeftHandCharacter;
							leftText = bcEncoder.LeftHandText;
							rightText = string.Empty;
							rightCharacter = bcEncoder.RightHandCharacter;
						}
						break;
				}

				// A null collection from the encoder marks the data invalid.
				hasValidData = encodedData != null;

				// Add-on encoding needs EAN/UPC, an add-on type and non-empty add-on data; the
				// add-on encoder takes the main rows and returns the combined collection, and the
				// whole barcode is invalid if it yields null.
				if (IsEanUpc() && mUPCAddOn != UPCAddOn.None && !string.IsNullOrEmpty(mAddOnData))
				{
					hasValidData = false;
					bcEncoder = new AddOnEncoder(encodedData, mAddOnData, (int)mUPCAddOn);
					encodedData = bcEncoder.EncodeData();
					addOnText = bcEncoder.AddOnText;
					addOnElements = bcEncoder.AddOnElements;
					hasValidData = encodedData != null;
				}

				bcEncoder = null;

				// Make sure barcode will fit on symbol
				getBarCodeWidth();
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, "BarCodes1D", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		private void getBarCodeWidth()
		{
			// Variable-ratio symbologies with a factor other than 1.0 weight runs: each run of two
			// or more equal elements in row 0 counts as run × barRatio modules, and each lone
			// element counts as one. For row 1,1,0,1 with 1.5, the run of two gives 3, then 1 + 1,
			// for a total of 5 modules.
			if (!hasFixedRatio() && barRatio != 1.0f)
			{
				float modules = 0;
				byte[] row = encodedData[0].GetRowData();
				int dataLen = row.Length;
				int i;

				for (i = 0; i < dataLen; i++)
				{
					int bar = row[i];
					if ((i < (dataLen - 1)) && (bar == row[i + 1]))
					{
						int run = 1;
						while ((i < (dataLen - 1)) && (bar == row[i + 1]))
						{
							run++;
							i++;
						}
						modules += run * barRatio;
					}
					else
						modules += 1;
				}
				// Millimetre width is modules × dimensionX × multiplier; for example, 5 × 0.1905 ×
				// 2 = 1.905 mm.
				symbolWidth = modules * dimensionX * mMultiplier;
			}
			else
			{
				// For fixed ratios, every element is one module and the width comes from the
				// longest row.
				int modules = 0;
				foreach (SymbolData data in encodedData)
				{
					modules = Math.Max(modules, data.GetRowData().Length);
				}
				symbolWidth = modules * dimensionX * mMultiplier;

				// The add-on gap is 10 modules and the add-on width is addOnElements modules, at
				// the same scale; this path is the only one that sets them, which fits because
				// EAN/UPC is always fixed-ratio.
				if (IsEanUpc() && mUPCAddOn != UPCAddOn.None && !string.IsNullOrEmpty(mAddOnData))
				{
					addOnMargin = 10 * dimensionX * mMultiplier;
					addOnWidth = addOnElements * dimensionX * mMultiplier;
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private Size getBarcodeBounds()
		{
			// Measures on a control Graphics switched to millimetres so text sizes compare
			// directly with symbolWidth; the state is restored and the Graphics disposed before
			// returning.
			Graphics graphics = this.CreateGraphics();
			GraphicsState gState = graphics.Save();
			graphics.PageUnit = GraphicsUnit.Millimeter;
			graphics.PageScale = 1;

			// uses 10x nominal X dimension to 2.54mm (1inch/10) minimum 
			quietZone = Math.Max(dimensionX * mMultiplier * 10, 2.54f);

			// Height floor: for example, a 50 mm wide symbol with height 5 gets max(5, 7.5, 6.35)
			// = 7.5, which is stored back and announced through BarcodeHeightChanged.
			float minimumHeight = Math.Max(mBarcodeHeight, Math.Max(symbolWidth * 0.15f, 6.35f));
			if (minimumHeight != mBarcodeHeight)
			{
				mBarcodeHeight = minimumHeight;
				this.OnBarcodeHeightChanged(EventArgs.Empty);
			}

			float boundsHeight = mBarcodeHeight;
			float boundsWidth = symbolWidth;
			barcodeOffset.X = quietZone;
			barcodeOffset.Y = mTopBottomMargin;
			// getTextSize may shrink and replace bcFont, and the size it returns decides the
			// height added below.
			SizeF textSize = getTextSize(graphics);

			// EAN/UPC always adds half the text height regardless of TextVisible; other
			// symbologies add the text margin plus the full text height, and only when text is
			// visible.
			if (IsEanUpc())
				boundsHeight += (textSize.Height / 2);
			else if (mTextVisible)
				boundsHeight += mTextMargin + textSize.Height;

			symbolHeight = boundsHeight;
			symbolWidth = boundsWidth;

			// The control size is the symbol plus the margin above and below and the quiet zone on
			// each side.
			boundsHeight += (mTopBottomMargin * 2);
			boundsWidth += (quietZone * 2);

			bearerWidth = 0;
			// With dimensionX 0.255 and multiplier 1, bearerWidth is 1.1985 mm; the offset grows
			// by margin plus bearer, and the width by twice each.
			if (mSymbology == Symbology.ITF14 && mBearerBars)
			{
				bearerWidth = dimensionX * mMultiplier * 4.7f;
				barcodeOffset.X += mTopBottomMargin + bearerWidth;
				boundsWidth += (mTopBottomMargin * 2) + (bearerWidth * 2);
			}

			Size size = new Size();
			// At 90 and 270 degrees, width and height swap, each converted with the DPI of the
			// axis it ends up on.
			if (mRotation == 0 || mRotation == 180)
			{
				// Return to Pixels
				size.Height = (int)ConvertMetrics.Pixels.MillimeterToPixels(boundsHeight, graphics.DpiY);
				size.Width = (int)ConvertMetrics.Pixels.MillimeterToPixels(boundsWidth, graphics.DpiX);
			}
			else
			{
				// Return to Pixels
				size.Width = (int)ConvertMetrics.Pixels.MillimeterToPixels(boundsHeight, graphics.DpiX);
				size.Height = (int)ConvertMetrics.Pixels.MillimeterToPixels(boundsWidth, graphics.DpiY);
			}
			graphics.Restore(gState);
			graphics.Dispose();
			graphics = null;
			// Pinning the minimum and maximum to the result stops the control from being resized
			// away from the barcode size.
			this.MaximumSize = size;
			this.MinimumSize = size;
			return size;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graphics"></param>
		/// <returns></returns>
		private SizeF getTextSize(Graphics graphics)
		{
			SizeF tSize;
			if (IsEanUpc())
				tSize = getUPCTextSize(graphics);
			else
				tSize = getLinearTextSize(graphics);

			return tSize;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graphics"></param>
		/// <returns></returns>
		private SizeF getLinearTextSize(Graphics graphics)
		{
			// We need to determine what size of font 
			// that we can use to draw the text 
			// which determines the symbol width
			SizeF textSize = new SizeF();
			// Starts at the control font size and steps down 0.1 pt until the combined text is
			// narrower than symbolWidth or the next size would be 2.9 or less. The do-while always
			// measures at least once, and because the decrement follows the measurement, bcFont
			// ends as the size that was last measured.
			float bcFontSize = this.Font.Size;
			float symbolFitWidth;
			startCharWidth = 0;
			checkWidth = 0;
			stopCharWidth = 0;

			do
			{
				// Each font tried lets go of the one before it.
				if (bcFont != null)
					bcFont.Dispose();
				bcFont = new Font(this.Font.FontFamily, bcFontSize, this.Font.Style);

				// Start/stop widths are measured only when a start character exists and
				// ShowStartStop is on, and the check width only with ShowCheckDigit; all three are
				// zeroed once before the loop, not on each pass.
				if ((!string.IsNullOrEmpty(startCharacter) && mShowStartStop))
				{
					startCharWidth = measureString(graphics, startCharacter, bcFont, 100, stringFormat).Width;
					stopCharWidth = measureString(graphics, stopCharacter, bcFont, 100, stringFormat).Width;
				}

				if (mShowCheckDigit)
				{
					checkWidth = measureString(graphics, checkDigitText, bcFont, 100, stringFormat).Width;
				}

				textSize = measureString(graphics, barcodeText, bcFont, 1000, stringFormat);

				dataWidth = textSize.Width;

				symbolFitWidth = startCharWidth + dataWidth + checkWidth + stopCharWidth;
				bcFontSize -= 0.1f;
			} while ((bcFontSize > 2.9f) && (symbolFitWidth >= symbolWidth));

			// The returned width is the combined width of all text parts, while the height is that
			// of the barcode text.
			textSize.Width = symbolFitWidth;
			return textSize;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graphics"></param>
		/// <returns></returns>
		private SizeF getUPCTextSize(Graphics graphics)
		{
			SizeF sizeF = new SizeF(0, 0);
			// Without left text the size is zero, so no text height is added to the bounds.
			if (string.IsNullOrEmpty(leftText))
				return sizeF;

			// The font starts at 9 × multiplier and shrinks by 0.1 per pass until leftText is
			// narrower than 7 modules per character; for 6 characters, dimensionX 0.33 and
			// multiplier 1, the limit is 13.86 mm.
			float bcFontSize = (9 * mMultiplier);

			// How big can the text be before it starts to encroaching on the symbol
			float sizeThreshold = (7 * dimensionX * mMultiplier * leftText.Length);
			do
			{
				// Each font tried lets go of the one before it.
				if (bcFont != null)
					bcFont.Dispose();
				bcFont = new Font(this.Font.FontFamily, bcFontSize, this.Font.Style);

				sizeF = measureString(graphics, leftText, bcFont, 0, null);
				bcFontSize -= 0.1f;
			} while (sizeF.Width >= sizeThreshold);

			return sizeF;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private bool hasFixedRatio()
		{
			// Returns false only for the eight symbologies whose wide/narrow ratio can be set;
			// every other symbology, EAN/UPC included, counts as fixed, so BarRatio forces
			// TwoToOne and getBarCodeWidth counts plain modules.
			if (mSymbology == Symbology.Code11 || mSymbology == Symbology.Code39 || mSymbology == Symbology.Code39Extd || mSymbology == Symbology.Code2of5 ||
				mSymbology == Symbology.CodeI2of5 || mSymbology == Symbology.ITF14 || mSymbology == Symbology.Codabar ||
				mSymbology == Symbology.HIBC39)
				return false;
			return true;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// 
		/// </summary>
		public bool IsEanUpc()
		{
			// These five symbologies get the larger module width, the multiplier cap of 2, the
			// left/right text split and add-on support.
			if (mSymbology == Symbology.EAN13 || mSymbology == Symbology.EAN8 || mSymbology == Symbology.UPCA ||
				mSymbology == Symbology.UPCE || mSymbology == Symbology.ISBN)
				return true;
			return false;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public static string[] SymbologiesNames()
		{
			return BarcodeSymbologies.SymbologyNames();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public string SymbologyName()
		{
			// Looks up the name by the integer value of the current symbology.
			return BarcodeSymbologies.SymbologyName((int)mSymbology);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="location"></param>
		public void Print(Graphics graphics, PointF location)
		{
			// Draws on the caller's Graphics at the caller's location with the current module
			// width and multiplier; unlike the image exports, it neither resizes nor rounds.
			drawBarcode(graphics, location);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="imageFormat"></param>
		/// <param name="fileName"></param>
		public void SaveToImage(System.Drawing.Imaging.ImageFormat imageFormat, String fileName)
		{
			// Keeps the current multiplier and module width, then renders with a whole multiplier
			// and a 0.2646 mm module; Math.Round rounds halves to even, so 1.4 gives 1, 2.5 gives
			// 2, and 3.5 gives 4.
			float copyMultiplier = mMultiplier;
			float copyDimensionX = dimensionX;
			mMultiplier = Convert.ToSingle(Math.Round(mMultiplier));
			dimensionX = 0.2646f;

			getBarCodeWidth();
			Size size = getBarcodeBounds();

			// The bitmap takes its pixel size from getBarcodeBounds, which also pins the control's
			// minimum and maximum size to it until the restore below.
			Bitmap bitmap = new Bitmap(size.Width, size.Height);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.Clear(System.Drawing.Color.White);

			drawBarcode(graphics, barcodeOffset);
			// The finally block restores the multiplier and module width, refits the control and
			// releases the Graphics and bitmap even if saving fails.
			try
			{
				bitmap.Save(fileName, imageFormat);
			}
			finally
			{
				// We need to do this in case the multiplier isn't an integer and they copy to clipboard
				mMultiplier = copyMultiplier;
				dimensionX = copyDimensionX;
				getBarCodeWidth();
				size = getBarcodeBounds();
				this.Size = size;
				graphics.Dispose();
				graphics = null;
				bitmap.Dispose();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public void CopyToClipboard()
		{
			// Uses the same temporary whole multiplier and 0.2646 mm module as SaveToImage,
			// restoring them after the copy.
			float copyMultiplier = mMultiplier;
			float copyDimensionX = dimensionX;
			mMultiplier = Convert.ToSingle(Math.Round(mMultiplier));
			dimensionX = 0.2646f;

			getBarCodeWidth();
			Size size = getBarcodeBounds();

			Bitmap bitmap = new Bitmap(size.Width, size.Height);
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.Clear(System.Drawing.Color.White);

			drawBarcode(graphics, barcodeOffset);

			// We also copy to the clip board because the Word processor 
			// doesn't base its scale upon the actual PixelPerInch of the system font,
			// it bases it upon Size in Points
			Clipboard.Clear();
			// Clipboard calls need the thread to run in single-threaded apartment mode, as the
			// WinForms UI thread does.
			Clipboard.SetImage(bitmap);

			// We need to do this in case the multiplier isn't an integer and they copy to clip board
			mMultiplier = copyMultiplier;
			dimensionX = copyDimensionX;
			getBarCodeWidth();
			size = getBarcodeBounds();
			this.Size = size;
			graphics.Dispose();
			graphics = null;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public bool IsValidBarcode()
		{
			// Reflects the outcome of the last encodeData call.
			return hasValidData;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// barcodeText is only assigned by the non-EAN/UPC branches of encodeData, so for
			// EAN/UPC it holds whatever an earlier encode left, initially empty.
			return barcodeText;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnSymbologyChanged(EventArgs e)
		{
			// Each raise method is public and virtual, so subclasses can extend it, and it skips
			// the call when no handler is attached.
			if (SymbologyChanged != null)
				SymbologyChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnDataChanged(EventArgs e)
		{
			if (DataChanged != null)
				DataChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnUPCAddOnDataChanged(EventArgs e)
		{
			if (UPCAddOnDataChanged != null)
				UPCAddOnDataChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnUPCAddOnChanged(EventArgs e)
		{
			if (UPCAddOnChanged != null)
				UPCAddOnChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnBarcodeHeightChanged(EventArgs e)
		{
			// Raised by the BarcodeHeight setter and also by getBarcodeBounds when it lifts the
			// height to its minimum.
			if (BarcodeHeightChanged != null)
				BarcodeHeightChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnRotationChanged(System.EventArgs e)
		{
			// Raised by the Rotation setter, including rotations started by a right-click.
			if (RotationChanged != null)
				RotationChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnTextVisibilityChanged(System.EventArgs e)
		{
			if (TextVisibilityChanged != null)
				TextVisibilityChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnTextPositionChanged(System.EventArgs e)
		{
			if (TextPositionChanged != null)
				TextPositionChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnTextMarginChanged(System.EventArgs e)
		{
			if (TextMarginChanged != null)
				TextMarginChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnTopBottomMarginChanged(System.EventArgs e)
		{
			if (TopBottomMarginChanged != null)
				TopBottomMarginChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnMultiplierChanged(System.EventArgs e)
		{
			if (MultiplierChanged != null)
				MultiplierChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnBarRatioChanged(System.EventArgs e)
		{
			if (BarRatioChanged != null)
				BarRatioChanged(this, e);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		public virtual void OnBearerBarChanged(System.EventArgs e)
		{
			if (BearerBarChanged != null)
				BearerBarChanged(this, e);
		}
		#endregion
	}
}
