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
		/// Draws the symbol in millimetres, whatever unit the graphics comes with: its margins and
		/// quiet zones in the back colour, the bars of every row, bearer bars and the text. Unrotated,
		/// the bars start at location; rotated, the whole picture turns within the bounds that
		/// getBarcodeBounds gives, so that location = barcodeOffset fills the control.
		/// </summary>
		internal void drawBarcode(Graphics graphics, PointF location)
		{
			if (!hasValidData || encodedData == null)
				return;

			GraphicsState gState = graphics.Save();
			graphics.PageUnit = GraphicsUnit.Millimeter;
			graphics.PageScale = 1;

			// The picture with its margins, as getBarcodeBounds measures it before the rotation.
			float width = symbolWidth + (barcodeOffset.X * 2);
			float height = symbolHeight + (barcodeOffset.Y * 2);
			graphics.TranslateTransform(location.X - barcodeOffset.X, location.Y - barcodeOffset.Y);
			if (mRotation == 90)
				graphics.TranslateTransform(height, 0);
			else if (mRotation == 180)
				graphics.TranslateTransform(width, height);
			else if (mRotation == 270)
				graphics.TranslateTransform(0, width);
			graphics.RotateTransform(mRotation);

			using (SolidBrush backBrush = new SolidBrush(mBackColor))
				graphics.FillRectangle(backBrush, 0, 0, width, height);

			float left = barcodeOffset.X;
			float top = barcodeOffset.Y;
			float moduleWidth = dimensionX * mMultiplier;
			float textHeight;
			float barsTop = top;

			// As getBarcodeBounds counts it: EAN/UPC text hangs half below the bars; other text
			// takes its height and the margin above or under the bars.
			if (IsEanUpc())
				textHeight = (symbolHeight - mBarcodeHeight) * 2;
			else
			{
				textHeight = mTextVisible ? symbolHeight - mBarcodeHeight - mTextMargin : 0;
				if (mTextVisible && mTextPosition == TextPosition.AboveBarcode)
					barsTop += textHeight + mTextMargin;
			}

			using (SolidBrush barBrush = new SolidBrush(mBarcodeColor))
			{
				drawBars(graphics, barBrush, left, barsTop, moduleWidth, textHeight);

				// ITF-14: a frame of bearer bars round the bars and their quiet zones.
				if (mSymbology == Symbology.ITF14 && mBearerBars)
				{
					float frameLeft = left - quietZone - bearerWidth;
					float frameWidth = symbolWidth + ((quietZone + bearerWidth) * 2);
					graphics.FillRectangle(barBrush, frameLeft, barsTop, frameWidth, bearerWidth);
					graphics.FillRectangle(barBrush, frameLeft, barsTop + mBarcodeHeight - bearerWidth, frameWidth, bearerWidth);
					graphics.FillRectangle(barBrush, frameLeft, barsTop, bearerWidth, mBarcodeHeight);
					graphics.FillRectangle(barBrush, frameLeft + frameWidth - bearerWidth, barsTop, bearerWidth, mBarcodeHeight);
				}
			}

			if (mTextVisible && bcFont != null)
			{
				if (IsEanUpc())
					drawUPCText(graphics, left, top, moduleWidth, textHeight);
				else
				{
					float textTop = mTextPosition == TextPosition.AboveBarcode ? top : barsTop + mBarcodeHeight + mTextMargin;
					drawLinearText(graphics, left, textTop);
				}
			}

			graphics.Restore(gState);
		}

		/// <summary>
		/// Draws the bars of every row, one run of equal modules at a time. With a variable ratio a
		/// run longer than one module is a wide element, barRatio times its modules wide. EAN/UPC
		/// bars stop above the text but guard bars do not, and add-on bars start under their text.
		/// </summary>
		private void drawBars(Graphics graphics, Brush barBrush, float left, float top, float moduleWidth, float textHeight)
		{
			bool variableRatio = !hasFixedRatio();
			float rowHeight = mBarcodeHeight / encodedData.Count;

			foreach (SymbolData data in encodedData)
			{
				byte[] row = data.GetRowData();
				float x = left;
				int index = 0;
				while (index < row.Length)
				{
					byte module = row[index];
					int run = 1;
					while (index + run < row.Length && row[index + run] == module)
						run++;
					float runWidth = (variableRatio && run > 1 ? run * barRatio : run) * moduleWidth;

					float barTop = top;
					float barHeight = rowHeight;
					if (module == DataEncoder.Bar && IsEanUpc())
						barHeight -= textHeight / 2;
					else if (module == DataEncoder.AddOnBar)
					{
						barTop += textHeight;
						barHeight -= textHeight;
					}
					if (module != DataEncoder.Space)
						graphics.FillRectangle(barBrush, x, barTop, runWidth, barHeight);

					x += runWidth;
					index += run;
				}
				top += rowHeight;
			}
		}

		/// <summary>
		/// Draws the text of a linear symbol on one line: the start character, the data, the check
		/// digit in its own colour and the stop character, each only when shown, aligned to the bars.
		/// </summary>
		private void drawLinearText(Graphics graphics, float left, float top)
		{
			string startText = mShowStartStop ? startCharacter : string.Empty;
			string stopText = mShowStartStop ? stopCharacter : string.Empty;
			string checkText = mShowCheckDigit ? checkDigitText : string.Empty;
			string[] parts = { startText, barcodeText, checkText, stopText };
			Color[] colors = { mTextColor, mTextColor, mCheckDigitColor, mTextColor };

			// ShowStartStop only repaints, so the start and stop widths may not be measured yet.
			float startWidth = startCharWidth, stopWidth = stopCharWidth;
			if (startText.Length > 0 && startWidth == 0)
			{
				startWidth = measureString(graphics, startText, bcFont, 100, stringFormat).Width;
				stopWidth = measureString(graphics, stopText, bcFont, 100, stringFormat).Width;
			}
			float[] widths = { startText.Length > 0 ? startWidth : 0, dataWidth, checkText.Length > 0 ? checkWidth : 0, stopText.Length > 0 ? stopWidth : 0 };
			float textWidth = widths[0] + widths[1] + widths[2] + widths[3];

			if (mTextAlignment == TextAlignment.Stretch)
			{
				// Each character gets an equal share of the bars' width and is centred in it.
				int count = startText.Length + barcodeText.Length + checkText.Length + stopText.Length;
				float cellWidth = symbolWidth / Math.Max(count, 1);
				float x = left;
				for (int part = 0; part < parts.Length; part++)
				{
					using (SolidBrush brush = new SolidBrush(colors[part]))
					{
						foreach (char chr in parts[part])
						{
							string text = chr.ToString();
							float charWidth = measureString(graphics, text, bcFont, 100, stringFormat).Width;
							drawString(graphics, text, brush, x + ((cellWidth - charWidth) / 2), top, stringFormat);
							x += cellWidth;
						}
					}
				}
			}
			else
			{
				float x = left;
				if (mTextAlignment == TextAlignment.Center)
					x += (symbolWidth - textWidth) / 2;
				else if (mTextAlignment == TextAlignment.Right)
					x += symbolWidth - textWidth;

				for (int part = 0; part < parts.Length; part++)
				{
					if (parts[part].Length > 0)
					{
						using (SolidBrush brush = new SolidBrush(colors[part]))
							drawString(graphics, parts[part], brush, x, top, stringFormat);
					}
					x += widths[part];
				}
			}
		}

		/// <summary>
		/// Draws EAN/UPC text: the left character before the bars, the two halves centred under
		/// them between the guards, the right character after the bars and the add-on's text above
		/// its bars.
		/// </summary>
		private void drawUPCText(Graphics graphics, float left, float top, float moduleWidth, float textHeight)
		{
			float textTop = top + mBarcodeHeight - (textHeight / 2);
			// The halves start one module into their first digit; each digit is 7 modules wide and
			// the middle guard 5.
			float leftTextX = left + ((leftHandBarPos - 1) * moduleWidth);
			float leftTextWidth = leftText.Length * 7 * moduleWidth;
			float rightTextX = leftTextX + leftTextWidth + (5 * moduleWidth);
			float barsRight = left + symbolWidth - addOnMargin - addOnWidth;

			using (SolidBrush brush = new SolidBrush(mTextColor))
			{
				if (!string.IsNullOrEmpty(leftCharacter))
				{
					float charWidth = measureString(graphics, leftCharacter, bcFont, 0, null).Width;
					drawString(graphics, leftCharacter, brush, left - charWidth, textTop, null);
				}
				drawCentredText(graphics, brush, leftText, leftTextX, leftTextWidth, textTop);
				drawCentredText(graphics, brush, rightText, rightTextX, rightText.Length * 7 * moduleWidth, textTop);
				if (!string.IsNullOrEmpty(rightCharacter))
					drawString(graphics, rightCharacter, brush, barsRight, textTop, null);
				drawCentredText(graphics, brush, addOnText, barsRight + addOnMargin, addOnWidth, top);
			}
		}

		/// <summary>
		/// Draws text centred over a width that starts at x.
		/// </summary>
		private void drawCentredText(Graphics graphics, Brush brush, string text, float x, float width, float top)
		{
			if (string.IsNullOrEmpty(text))
				return;

			float textWidth = measureString(graphics, text, bcFont, 0, null).Width;
			drawString(graphics, text, brush, x + ((width - textWidth) / 2), top, null);
		}

		/// <summary>
		/// Draws text in bcFont with its top left corner at x, y. The text is drawn at the origin of
		/// a moved transform: Mono's libgdiplus places text in pixels whatever the page unit, but it
		/// follows the transform.
		/// </summary>
		private void drawString(Graphics graphics, string text, Brush brush, float x, float y, StringFormat format)
		{
			graphics.TranslateTransform(x, y);
			graphics.DrawString(text, bcFont, brush, 0, 0, format);
			graphics.TranslateTransform(-x, -y);
		}

		/// <summary>
		/// Measures text in millimetres, as MeasureString does on a graphics in millimetres. Mono's
		/// libgdiplus measures text in pixels whatever the page unit, so the text is measured in
		/// pixels and converted.
		/// </summary>
		/// <param name="width">The width to wrap the text at, in millimetres; 0 does not wrap.</param>
		private SizeF measureString(Graphics graphics, string text, Font font, int width, StringFormat format)
		{
			GraphicsState gState = graphics.Save();
			graphics.PageUnit = GraphicsUnit.Pixel;
			graphics.PageScale = 1;
			SizeF size = graphics.MeasureString(text, font, (int)ConvertMetrics.Pixels.MillimeterToPixels(width, graphics.DpiX), format);
			graphics.Restore(gState);
			return new SizeF(size.Width * 25.4f / graphics.DpiX, size.Height * 25.4f / graphics.DpiY);
		}

		#endregion
	}
}
