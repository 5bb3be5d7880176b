using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BarCodes
{
	public partial class BarCodes1D
	{
		#region Constructors

		/// <summary>
		/// Creates the control with its default settings: the Code 39 test data, black bars and
		/// text on white.
		/// </summary>
		public BarCodes1D()
		{
			InitializeComponent();

			// The fields are set directly: the setters return early on an unchanged value and
			// resize before the data is encoded.
			mUseTestData = true;
			mSymbology = Symbology.Code39;
			mBarcodeData = TestData.GetTestData((int)mSymbology);
			mAddOnData = string.Empty;
			mUPCAddOn = UPCAddOn.None;
			mBarcodeHeight = 20.0f;
			mTextMargin = 0.0f;
			mTopBottomMargin = 2.0f;
			mMultiplier = 1.0f;
			mRotation = 0;
			mTextAlignment = TextAlignment.Center;
			mTextVisible = true;
			mTextPosition = TextPosition.UnderBarcode;
			mBarcodeColor = Color.Black;
			mTextColor = Color.Black;
			mCheckDigitColor = Color.Red;
			mBackColor = Color.White;
			mOptionalCheckDigit = false;
			mShowCheckDigit = false;
			mMSIOptCheckDigit = MSIOptCheckDigit.Mod10;
			mI2of5OptCheckDigit = I2of5OptCheckDigit.USS;
			mCheckDigits = 1;
			mShowStartStop = false;
			mCodabarStartStop = CodabarStartStop.AB;
			mRatio = Ratio.TwoToOne;
			barRatio = 1.0f;
			mBearerBars = true;

			encodeData();
			this.Size = getBarcodeBounds();
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Draws the symbol with its top left corner at location, in millimetres.
		/// </summary>
		internal void drawBarcode(Graphics graphics, PointF location)
		{
		}

		#endregion
	}
}
