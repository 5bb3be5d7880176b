/*
 * Tests the one-dimensional bar code control from outside and through its private fields. Saved
 * images are decoded with the external zbarimg tool or checked pixel by pixel for size, position
 * and colour. Check digits, module rows and add-on parity are compared with worked published
 * values. Invalid data must show one message and leave the control invalid. Helpers build a
 * control with explicit data, save it to a temporary PNG, and turn a module row into a string of
 * 0s and 1s.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BarCodes;
using Xunit;

namespace Tests
{
    public class BarCodes1DTests
    {
        /// <summary>
        /// Test data is switched off so BarcodeData is what gets encoded, and the symbology is set
        /// before the data so the data is taken under it. AddOnData is only set when given.
        /// </summary>
        private static BarCodes1D Control(Symbology symbology, string data, UPCAddOn addOn = UPCAddOn.None, string addOnData = "")
        {
            BarCodes1D control = new BarCodes1D();
            control.Symbology = symbology;
            control.UseTestData = false;
            control.BarcodeData = data;
            control.UPCAddOn = addOn;
            if (addOnData.Length > 0)
            {
                control.AddOnData = addOnData;
            }
            return control;
        }

        /// <summary>
        /// Reads the bar codes in an image with zbarimg, sorted, as "TYPE:data".
        /// </summary>
        internal static string[] Decode(string file)
        {
            // The ean2 and ean5 settings make zbarimg read add-ons as separate symbols; -q keeps
            // the output to result lines.
            ProcessStartInfo start = new ProcessStartInfo("zbarimg", "-q --set ean2.enable=1 --set ean5.enable=1 " + file)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process zbar = Process.Start(start))
            {
                string output = zbar.StandardOutput.ReadToEnd();
                zbar.WaitForExit();
                // Sorted so the expected lines can be listed in a fixed order, for example EAN-5
                // before EAN-8, whatever order zbarimg reports them in.
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).OrderBy(line => line).ToArray();
            }
        }

        private static Bitmap Save(BarCodes1D control)
        {
            // Written to a unique temporary file and read back into memory, so the file can be
            // deleted while the bitmap stays usable.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            control.SaveToImage(ImageFormat.Png, file);
            byte[] bytes = File.ReadAllBytes(file);
            File.Delete(file);
            return new Bitmap(new MemoryStream(bytes));
        }

        private static string Modules(byte[] row, int start, int length)
        {
            // Any nonzero module becomes '1': plain bars, tall guard bars (2) and add-on bars (3)
            // alike.
            return new string(row.Skip(start).Take(length).Select(module => module == 0 ? '0' : '1').ToArray());
        }

        /// <summary>
        /// Each case pairs a symbology with a rotation and bar ratio. The expected text is what
        /// zbarimg reports: extended Code 39 lowercase letters come back as '+' before the capital,
        /// HIBC gains its check character, and UPC-A and UPC-E are read as EAN-13.
        /// </summary>
        [Theory]
        [InlineData(Symbology.Code39, "CODE 39", UPCAddOn.None, "", 0, Ratio.TwoToOne, "CODE-39:CODE 39")]
        [InlineData(Symbology.Code39Extd, "Code 39", UPCAddOn.None, "", 90, Ratio.ThreeToOne, "CODE-39:C+O+D+E 39")]
        [InlineData(Symbology.HIBC39, "+/A99912345", UPCAddOn.None, "", 0, Ratio.FiveToTwo, "CODE-39:+/A999123454")]
        [InlineData(Symbology.EAN13, "400638133393", UPCAddOn.PlusTwo, "34", 0, Ratio.TwoToOne, "EAN-13:4006381333931|EAN-2:34")]
        [InlineData(Symbology.ISBN, "030640615", UPCAddOn.None, "", 180, Ratio.TwoToOne, "EAN-13:9780306406157")]
        [InlineData(Symbology.EAN8, "9638507", UPCAddOn.PlusFive, "52495", 270, Ratio.TwoToOne, "EAN-5:52495|EAN-8:96385074")]
        [InlineData(Symbology.UPCA, "03600029145", UPCAddOn.PlusFive, "52495", 90, Ratio.TwoToOne, "EAN-13:0036000291452|EAN-5:52495")]
        [InlineData(Symbology.UPCE, "123456", UPCAddOn.PlusTwo, "12", 0, Ratio.TwoToOne, "EAN-13:0012345000065|EAN-2:12")]
        public void SavedImageDecodesToTheData(Symbology symbology, string data, UPCAddOn addOn, string addOnData, int rotation, Ratio ratio, string expected)
        {
            BarCodes1D control = Control(symbology, data, addOn, addOnData);
            // Multiplier 2 makes each module two pixels wide at 96 dpi, since one module of 0.2646
            // mm is one pixel there.
            control.Multiplier = 2;
            control.BarRatio = ratio;
            control.Rotation = rotation;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");

            control.SaveToImage(ImageFormat.Png, file);

            // The expected string is split on '|' into one line per symbol, matching the sorted
            // decoder output.
            Assert.Equal(expected.Split('|'), Decode(file));
            File.Delete(file);
        }

        [Fact]
        public void SavedImageTakesTheSymbolsSizeAndTurnsWithIt()
        {
            BarCodes1D control = Control(Symbology.EAN13, "400638133393");
            control.Multiplier = 2;
            Size shown = control.Size;

            Size flat = Save(control).Size;
            control.Rotation = 90;
            Size turned = Save(control).Size;

            // 95 modules of 0.2646 mm * 2 and two quiet zones of 10 modules: 60.86 mm at 96 dpi.
            Assert.Equal(230, flat.Width);
            // A 90 degree rotation swaps the saved image's width and height.
            Assert.Equal(new Size(flat.Height, flat.Width), turned);
            // The control's own size swaps as well, not only the image's.
            Assert.Equal(new Size(shown.Height, shown.Width), control.Size);
        }

        [Fact]
        public void PrintDrawsTheSymbolAtTheLocation()
        {
            BarCodes1D control = Control(Symbology.EAN13, "400638133393");
            control.Multiplier = 2;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (Bitmap page = new Bitmap(400, 200))
            {
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    control.Print(graphics, new PointF(30, 10));
                }
                // The bars start 30 mm in: 113 pixels at 96 dpi, the first guard bar.
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(111, 60).ToArgb());
                // Pixel 111 is still blank, while 114 is dark.
                Assert.Equal(Color.Black.ToArgb(), page.GetPixel(114, 60).ToArgb());
                page.Save(file, ImageFormat.Png);
            }

            // The page must still decode, so the printed bars form a readable symbol and not just
            // dark pixels.
            Assert.Equal(new[] { "EAN-13:4006381333931" }, Decode(file));
            File.Delete(file);
        }

        [Fact]
        public void CopyToClipboardPutsAnImageThere()
        {
            BarCodes1D control = Control(Symbology.Code39, "CODE 39");
            Size shown = control.Size;
            // Text is put there first, so ContainsImage can only pass if the copy replaced it.
            Clipboard.SetText("text");

            control.CopyToClipboard();

            Assert.True(Clipboard.ContainsImage());
            // Copying must leave the control's size unchanged.
            Assert.Equal(shown, control.Size);
        }

        [Fact]
        public void ShownCheckDigitIsDrawnInItsColourUnderOrAboveTheBars()
        {
            BarCodes1D control = Control(Symbology.Code39, "CODE 39");
            control.Multiplier = 2;
            // The check digit is computed but not yet shown, so the first image must hold no red.
            control.OptionalCheckDigit = true;
            Func<Bitmap, List<Point>> red = image =>
            {
                List<Point> points = new List<Point>();
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++)
                    {
                        Color pixel = image.GetPixel(x, y);
                        // Red here means a strong red channel with weak green and blue, which also
                        // catches antialiased edge pixels.
                        if (pixel.R > 200 && pixel.G < 100 && pixel.B < 100)
                            points.Add(new Point(x, y));
                    }
                return points;
            };

            Assert.Empty(red(Save(control)));

            control.ShowCheckDigit = true;
            Bitmap under = Save(control);
            // The first bar: 10 quiet-zone modules in, 2 pixels a module.
            int barsTop = Enumerable.Range(0, under.Height).First(y => under.GetPixel(21, y).R < 50);
            // The lowest dark pixel in the first bar's column marks the bottom of the bars.
            int barsBottom = Enumerable.Range(0, under.Height).Last(y => under.GetPixel(21, y).R < 50);
            List<Point> checkDigit = red(under);
            Assert.NotEmpty(checkDigit);
            // Shown under the bars, every red pixel lies below their bottom.
            Assert.True(checkDigit.Min(point => point.Y) > barsBottom);
            // A height of at least 5 pixels shows that a glyph was drawn, not a stray line.
            Assert.True(checkDigit.Max(point => point.Y) - checkDigit.Min(point => point.Y) >= 5);
            // The bounds hold the text's height: under it is only the 2 mm (8 pixel) margin.
            Assert.True(under.Height - checkDigit.Max(point => point.Y) < 16);

            control.TextPosition = TextPosition.AboveBarcode;
            Bitmap above = Save(control);
            barsTop = Enumerable.Range(0, above.Height).First(y => above.GetPixel(21, y).R < 50);
            // With the text above, every red pixel lies above the first bar's top.
            Assert.True(red(above).Max(point => point.Y) < barsTop);
        }

        [Theory]
        [InlineData(Symbology.EAN13, "400638133393", "4006381333931")]
        [InlineData(Symbology.ISBN, "030640615", "9780306406157")]
        [InlineData(Symbology.EAN8, "9638507", "96385074")]
        [InlineData(Symbology.UPCA, "03600029145", "036000291452")]
        [InlineData(Symbology.UPCE, "123456", "01234565")]
        [InlineData(Symbology.Code39, "CODE 39", "CODE 39R")]
        [InlineData(Symbology.Code39Extd, "Code 39", "Code 39L")]
        [InlineData(Symbology.HIBC39, "+/A99912345", "*+/A999123454*")]
        [InlineData(Symbology.Code11, "123-45", "123-4552")]
        public void CheckDigitsFollowPublishedExamples(Symbology symbology, string data, string text)
        {
            BarCodes1D control = Control(symbology, data);
            control.OptionalCheckDigit = true;
            // Two Code 11 check digits turn 123-45 into 123-4552; the setting is ignored by the
            // other symbologies in this theory.
            control.Code11CheckDigits = 2;

            // For EAN and UPC, the shown text is joined from the leftCharacter, leftText,
            // rightText and rightCharacter fields; for the others, from barcodeText and
            // checkDigitText. For example, Code 39 "CODE 39" sums 12+24+13+14+38+3+9 = 113, and
            // 113 mod 43 = 27, which gives R.
            string shown = control.IsEanUpc()
                ? Dialogs.Field<string>(control, "leftCharacter") + Dialogs.Field<string>(control, "leftText") +
                  Dialogs.Field<string>(control, "rightText") + Dialogs.Field<string>(control, "rightCharacter")
                : Dialogs.Field<string>(control, "barcodeText") + Dialogs.Field<string>(control, "checkDigitText");
            Assert.Equal(text, shown);
        }

        [Fact]
        public void Ean13RowHasThePublishedModulesWithTallGuards()
        {
            BarCodes1D control = Control(Symbology.EAN13, "400638133393");

            // Row 0 of the private encoded data is the module row, 95 modules for EAN-13.
            byte[] row = Dialogs.Field<Collection<SymbolData>>(control, "encodedData")[0].GetRowData();

            Assert.Equal("10100011010100111010111101111010001001011001101010100001010000101000010111010010000101100110101",
                Modules(row, 0, row.Length));
            // Modules valued 2 are the taller guard bars: at 0 and 2 at the start, 46 and 48 in
            // the centre, and 92 and 94 at the end.
            Assert.Equal(new[] { 0, 2, 46, 48, 92, 94 }, Enumerable.Range(0, row.Length).Where(index => row[index] == 2));
        }

        [Theory]
        // 34 % 4 = 2: the first digit from the even set, the second from the odd one.
        [InlineData(UPCAddOn.PlusTwo, "34", "1011" + "0100001" + "01" + "0100011")]
        // 5*3 + 2*9 + 4*3 + 9*9 + 5*3 = 141: parity even, odd, even, odd, odd.
        [InlineData(UPCAddOn.PlusFive, "52495", "1011" + "0111001" + "01" + "0010011" + "01" + "0011101" + "01" + "0001011" + "01" + "0110001")]
        public void AddOnFollowsTheParityOfItsValue(UPCAddOn addOn, string addOnData, string modules)
        {
            BarCodes1D control = Control(Symbology.EAN13, "400638133393", addOn, addOnData);

            byte[] row = Dialogs.Field<Collection<SymbolData>>(control, "encodedData")[0].GetRowData();

            // 95 symbol modules, a 10-module gap, then the add-on; for example, +2 is 4+7+2+7 = 20
            // modules, so 125 in all.
            Assert.Equal(95 + 10 + modules.Length, row.Length);
            Assert.Equal(new string('0', 10) + modules, Modules(row, 95, 10 + modules.Length));
            // Add-on bars carry the value 3, which sets them apart from the symbol's bars.
            Assert.All(row.Skip(105).Where(module => module != 0), module => Assert.Equal(3, module));
        }

        [Theory]
        [InlineData(Symbology.EAN13, "12345", UPCAddOn.None, "Invalid number of characters in the barcode message.")]
        [InlineData(Symbology.EAN13, "4006381333932", UPCAddOn.None, "Invalid EAN-13 check digit [2].")]
        [InlineData(Symbology.ISBN, "0306406153", UPCAddOn.None, "Invalid ISBN-10 check digit [3].")]
        [InlineData(Symbology.UPCE, "1234560", UPCAddOn.None, "Invalid check digit [0].")]
        [InlineData(Symbology.Code39, "code39", UPCAddOn.None, "Invalid data found in the barcode message.")]
        [InlineData(Symbology.HIBC39, "A99912345", UPCAddOn.None, "HIBC-39 code must start with '+/' identifier.")]
        [InlineData(Symbology.Code11, "12A", UPCAddOn.None, "Invalid data found in the barcode message.")]
        [InlineData(Symbology.UPCA, "123", UPCAddOn.PlusFive, "A plus 5 Add-On requires five (5) valid characters.")]
        [InlineData(Symbology.EAN8, "1X", UPCAddOn.PlusTwo, "Invalid data found in the barcode message.")]
        public void InvalidDataShowsTheErrorAndTheEnterValidDataState(Symbology symbology, string data, UPCAddOn addOn, string message)
        {
            BarCodes1D control = new BarCodes1D();
            control.Symbology = symbology;
            control.UPCAddOn = addOn;

            // The invalid value is set inside Dialogs.Run so the message box it raises is
            // collected.
            List<string> messages = Dialogs.Run(() =>
            {
                // Add-on cases put the value into AddOnData, which is checked against the add-on's
                // length.
                if (addOn == UPCAddOn.None)
                    control.BarcodeData = data;
                else
                    control.AddOnData = data;
            });

            Assert.Single(messages);
            Assert.Contains(message, messages[0]);
            // After a rejected value, the control reports itself invalid.
            Assert.False(control.IsValidBarcode());
            using (Bitmap image = new Bitmap(300, 200))
            {
                // Drawing the control in this state must not fail.
                control.DrawToBitmap(image, new Rectangle(0, 0, 300, 200));
            }
            // The state needing valid data shows as a single fixed border.
            Assert.Equal(BorderStyle.FixedSingle, control.BorderStyle);
        }
    }
}
