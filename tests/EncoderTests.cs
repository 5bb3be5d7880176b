/*
 * Each test sets options on a new BarCodes1D control and then encodes through Encode or
 * Dialogs.Run. Any error box is closed there, and its text is returned. An empty list means the
 * data was accepted. Results come from the private fields hasValidData, barcodeText and
 * checkDigitText and from the first SymbolData row. Runs collapses that row into bar and space
 * widths, so a test can compare it with a spelled-out pattern.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using BarCodes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Code 128, GS1-128, HIBC 128, Code 93, 2 of 5, ITF-14, Codabar and MSI encoders, driven
    /// through BarCodes1D as a program sets it up. Expected rows are written as the published run
    /// widths of each character (narrow = 1, wide = 2), spaces between characters for reading.
    /// </summary>
    public class EncoderTests
    {
        /// <summary>
        /// Sets the symbology and then the data, as a user types it, and returns the messages shown.
        /// </summary>
        private static List<string> Encode(BarCodes1D control, Symbology symbology, string data)
        {
            // Turned off first. The first theory leaves it untouched and gets sample text encoded
            // merely by choosing a symbology.
            control.UseTestData = false;
            // The symbology is set before the data, so the data is checked against the new
            // symbology.
            control.Symbology = symbology;
            return Dialogs.Run(() => control.BarcodeData = data);
        }

        /// <summary>
        /// The run widths of the control's first row, bars and spaces in turn.
        /// </summary>
        private static string Runs(BarCodes1D control)
        {
            // Each byte of the row is one module; neighbours with equal values form one bar or
            // space.
            byte[] row = Dialogs.Field<Collection<SymbolData>>(control, "encodedData")[0].GetRowData();
            StringBuilder runs = new StringBuilder();
            // Each pass measures one run and jumps start to its end, e.g. bytes 1,1,0,1 give
            // "211".
            for (int start = 0, end; start < row.Length; start = end)
            {
                for (end = start; end < row.Length && row[end] == row[start]; end++)
                {
                }
                runs.Append(end - start);
            }
            return runs.ToString();
        }

        [Theory]
        [InlineData(Symbology.Code128Auto, "Code 128", "")]
        [InlineData(Symbology.Code128A, "CODE 128", "")]
        [InlineData(Symbology.Code128B, "Code 128 B", "")]
        [InlineData(Symbology.Code128C, "1234567890", "")]
        [InlineData(Symbology.GS1128, "(01)95012345678903", "")]
        [InlineData(Symbology.HIBC128, "*+A999123457*", "")]
        [InlineData(Symbology.Code93, "CODE 93", "")]
        [InlineData(Symbology.Code2of5, "1234567890", "5")]
        [InlineData(Symbology.CodeI2of5, "01234567890", "5")]
        [InlineData(Symbology.ITF14, "1540014128876", "3")]
        [InlineData(Symbology.Codabar, "1234-5678", "")]
        [InlineData(Symbology.MSI, "1234567", "4")]
        public void ChoosingASymbologyEncodesItsTestDataWithCheckDigitAndText(Symbology symbology, string text, string checkDigit)
        {
            using (BarCodes1D control = new BarCodes1D())
            {
                // Turned on so that symbologies with an optional check digit, such as 2 of 5 and
                // MSI, compute one.
                control.OptionalCheckDigit = true;

                // Choosing the symbology alone must encode its sample data without an error box.
                Assert.Empty(Dialogs.Run(() => control.Symbology = symbology));

                Assert.True(Dialogs.Field<bool>(control, "hasValidData"));
                Assert.Equal(text, Dialogs.Field<string>(control, "barcodeText"));
                // An empty expected value marks symbologies where no separate check digit text is
                // stored.
                Assert.Equal(checkDigit, Dialogs.Field<string>(control, "checkDigitText"));
                Assert.NotEmpty(Runs(control));
            }
        }

        [Theory]
        // Set B throughout; check 104 + 48*1 + 42*2 + 42*3 + 17*4 + 18*5 + 19*6 + 35*7 = 879 % 103 = 55.
        [InlineData(Symbology.Code128Auto, "PJJ123C", "211214 313121 112133 112133 123221 223211 221132 131321 311321 2331112")]
        // Start B, A B, Code C, 12 34 56 78, Code B, c d 9, check 46.
        [InlineData(Symbology.Code128Auto, "AB12345678cd9", "211214 111323 131123 113141 112232 131123 331121 241112 114131 141122 141221 321122 113321 2331112")]
        // Start B, a, Shift, HT (73 in set A), b, check 24.
        [InlineData(Symbology.Code128Auto, "a\tb", "211214 121124 411311 142112 121421 311222 2331112")]
        // FNC1 first, and again after the variable-length field (10); check 67.
        [InlineData(Symbology.GS1128, "(10)AB1(01)95012345678903", "211214 411131 123221 123122 111323 131123 123221 411131 113141 222122 114113 222122 312131 113123 141122 212141 121223 141122 2331112")]
        // No FNC1 after the predefined-length field (01): Start C, FNC1, 01 95 01 23 45 67 89 03 10,
        // Code B, A B 1, check 41.
        [InlineData(Symbology.GS1128, "(01)95012345678903(10)AB1", "211232 411131 222122 114113 222122 312131 113123 141122 212141 121223 221312 114131 111323 131123 123221 231311 2331112")]
        public void Code128PicksCodeSetsAndCheckSymbol(Symbology symbology, string data, string runs)
        {
            using (BarCodes1D control = new BarCodes1D())
            {
                // No error box: the data is valid for the chosen symbology.
                Assert.Empty(Encode(control, symbology, data));
                // The expected strings are grouped per character for reading, so their spaces are
                // dropped before comparing.
                Assert.Equal(runs.Replace(" ", ""), Runs(control));
            }
        }

        [Theory]
        // C = '+' (41) and K = '6' before the stop and its termination bar.
        [InlineData("TEST93", "111141 211221 221211 211122 211221 141111 111411 113121 121311 111141 1")]
        // Full ASCII: 'a' is (+)A.
        [InlineData("a", "111141 122211 211113 131211 131121 111141 1")]
        public void Code93AddsShiftsAndCheckCharactersCAndK(string data, string runs)
        {
            using (BarCodes1D control = new BarCodes1D())
            {
                Assert.Empty(Encode(control, Symbology.Code93, data));
                Assert.Equal(runs.Replace(" ", ""), Runs(control));
            }
        }

        /// <summary>
        /// USS weights digits 3,1,3,... from the right, e.g. 5*3+4+3*3+2+1*3 = 33, so 7.
        /// Interleaving needs an even digit count, so "1234" with its check digit 8 (4*3+3+2*3+1 =
        /// 22) gets a leading zero.
        /// </summary>
        [Theory]
        [InlineData(Symbology.CodeI2of5, "12345", I2of5OptCheckDigit.USS, "12345", "7")]
        [InlineData(Symbology.CodeI2of5, "1234", I2of5OptCheckDigit.USS, "01234", "8")]
        [InlineData(Symbology.CodeI2of5, "1234567", I2of5OptCheckDigit.OPCC, "1234567", "4")]
        [InlineData(Symbology.Code2of5, "1234", I2of5OptCheckDigit.OPCC, "1234", "8")]
        [InlineData(Symbology.ITF14, "15400141288763", I2of5OptCheckDigit.USS, "1540014128876", "3")]
        public void TwoOfFiveCheckDigitAndLeadingZero(Symbology symbology, string data, I2of5OptCheckDigit rule, string text, string checkDigit)
        {
            // The ITF-14 row passes 14 digits. The final 3 is split off as the check digit,
            // leaving 13 digits of text.
            using (BarCodes1D control = new BarCodes1D())
            {
                control.OptionalCheckDigit = true;
                control.I2of5OptCheckDigit = rule;

                // The rule is set before the data, so the check digit is computed with it.
                Assert.Empty(Encode(control, symbology, data));

                Assert.Equal(text, Dialogs.Field<string>(control, "barcodeText"));
                Assert.Equal(checkDigit, Dialogs.Field<string>(control, "checkDigitText"));
            }
        }

        [Theory]
        // Start, 1 in the bars and 2 in the spaces, 3 and 4 likewise, stop.
        [InlineData(Symbology.CodeI2of5, "1234", "1111 2112111122 2121121112 211")]
        // Start, 1 and 2 in the bars with narrow spaces, stop.
        [InlineData(Symbology.Code2of5, "12", "212111 2111111121 1121111121 21112")]
        public void TwoOfFivePatterns(Symbology symbology, string data, string runs)
        {
            using (BarCodes1D control = new BarCodes1D())
            {
                // Runs compares every module, start and stop patterns included.
                Assert.Empty(Encode(control, symbology, data));
                Assert.Equal(runs.Replace(" ", ""), Runs(control));
            }
        }

        [Theory]
        [InlineData(CodabarStartStop.AB, "1122121 1 1121121 1 1111122 1 1111221 1 2111121 1 1211112 1 1212112")]
        [InlineData(CodabarStartStop.CD, "1112122 1 1121121 1 1111122 1 1111221 1 2111121 1 1211112 1 1112221")]
        public void CodabarFramesTheDataWithStartAndStop(CodabarStartStop startStop, string runs)
        {
            using (BarCodes1D control = new BarCodes1D())
            {
                control.CodabarStartStop = startStop;

                Assert.Empty(Encode(control, Symbology.Codabar, "40156"));
                Assert.Equal(runs.Replace(" ", ""), Runs(control));
            }
        }

        [Theory]
        // Modulo 10: 7*2 = 14 gives 1+4, then 6, 1+0, 4, 6, 2, 2: 26, so 4.
        [InlineData("1234567", MSIOptCheckDigit.Mod10, "4", "12211212 121")]
        // Modulo 11, weights 2 to 7 from the right: 6*2 + 5*3 + 4*4 + 3*5 + 2*6 + 1*7 = 77 = 7*11, so 0.
        [InlineData("123456", MSIOptCheckDigit.Mod11, "0", "12121212 121")]
        // 6*2 = 12, 12 % 11 = 1: the check value 10 is written as two digits.
        [InlineData("6", MSIOptCheckDigit.Mod11, "10", "12121221 12121212 121")]
        public void MsiCheckDigit(string data, MSIOptCheckDigit rule, string checkDigit, string endRuns)
        {
            using (BarCodes1D control = new BarCodes1D())
            {
                control.OptionalCheckDigit = true;
                control.MSIOptCheckDigit = rule;

                Assert.Empty(Encode(control, Symbology.MSI, data));

                Assert.Equal(data, Dialogs.Field<string>(control, "barcodeText"));
                Assert.Equal(checkDigit, Dialogs.Field<string>(control, "checkDigitText"));
                // Only the tail is compared: the pattern of each check digit and then the stop.
                Assert.EndsWith(endRuns.Replace(" ", ""), Runs(control));
            }
        }

        [Theory]
        [InlineData(Symbology.Code128A, "abc", "Invalid data found in the barcode message.")]
        [InlineData(Symbology.Code128C, "12345", "Code 128 C needs an even number of digits.")]
        [InlineData(Symbology.GS1128, "0195012345678903", "Data format error in the barcode message.")]
        [InlineData(Symbology.GS1128, "(01)9501234567890", "Invalid data length for GS1 application identifier (01).")]
        [InlineData(Symbology.HIBC128, "A99912345", "HIBC 128 code must start with '+' identifier.")]
        [InlineData(Symbology.Code93, "CODE\u00e993", "Invalid data found in the barcode message.")]
        [InlineData(Symbology.CodeI2of5, "12A4", "Invalid data found in the barcode message.")]
        [InlineData(Symbology.ITF14, "15400141288764", "Invalid ITF-14 check digit [4].")]
        [InlineData(Symbology.ITF14, "154001412887", "Invalid number of characters in the barcode message.")]
        [InlineData(Symbology.Codabar, "12A4", "Invalid data found in the barcode message.")]
        [InlineData(Symbology.MSI, "12.3", "Invalid data found in the barcode message.")]
        public void InvalidDataShowsTheErrorBox(Symbology symbology, string data, string message)
        {
            using (BarCodes1D control = new BarCodes1D())
            {
                // The error box is closed by the timer, and its text comes back as the only
                // message.
                List<string> messages = Encode(control, symbology, data);

                Assert.Single(messages);
                // Contains allows extra text around the encoder's message.
                Assert.Contains(message, messages[0]);
                // Invalid data leaves the control marked as having no valid data.
                Assert.False(Dialogs.Field<bool>(control, "hasValidData"));
            }
        }
    }
}
