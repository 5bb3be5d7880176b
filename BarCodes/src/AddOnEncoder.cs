/*
 * Builds the bar and space runs of a two- or five-digit add-on and appends them to the first row
 * of an already encoded EAN or UPC symbol. The constructor stores the caller's SymbolData
 * collection. EncodeData then parses the message and lets encodePlus2 or encodePlus5 validate it
 * and fill the shared StringBuilder sb with one width digit per run. Last, it expands those widths
 * into module bytes on row 0. sb is only assigned by those two methods, so one of them must run
 * before the expansion loops read it.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace BarCodes
{
    /// <summary>
    /// Plus 2 / Plus 5 Add-on Encoder
    /// </summary>
    public class AddOnEncoder : DataEncoder, IDisposable
    {
        #region Code Tables
        /// <summary>
        /// Both digit tables hold ten entries of four run widths, indexed by digit value. The
        /// widths of every entry add up to seven modules, so each add-on digit has the same width.
        /// </summary>
        private static string[] eanupcRHLHO = { "3211", "2221", "2122", "1411", "1132",
                                                    "1231", "1114", "1312", "1213", "3112" };
        private static string[] eanupcLHE = { "1123", "1222", "2212", "1141", "2311",
                                                    "1321", "4111", "2131", "3121", "2113" };
        /// <summary>
        /// Each parity character picks the table for the digit in the same position: '0' selects
        /// eanupcLHE and '1' selects eanupcRHLHO. plus2Parity is indexed by the two-digit value mod
        /// 4, and plus5Parity by the weighted sum mod 10.
        /// </summary>
        private static string[] plus2Parity = { "11", "10", "01", "00" };
        private static string[] plus5Parity = { "00111", "01011", "01101", "01110", "10011",
                                                     "11001", "11100", "10101", "10110", "11010" };
        #endregion

        /// <summary>
        /// Selects encodePlus2 (2) or encodePlus5 (5) inside EncodeData.
        /// </summary>
        private int addonSize;
        /// <summary>
        /// Run-width digits written by the encode methods and read back by EncodeData.
        /// </summary>
        private StringBuilder sb;

        /// <summary>
        /// Encoding class for Plus 2 / Plus 5 extentions for all EAN and UPC barcodes.
        /// </summary>
        /// <param name="message">Valid digit message to be encoded.</param>
        /// <param name="addonSize">Size of the Add-on: 2 = Plus 2 Add-on, 5 = Plus 5 Add-on</param>
        /// <param name="encodedData">Pass the encoded EAN-UPC data to allow the addon data be appended to the original encodedData Rowbits.</param>
        public AddOnEncoder(Collection<SymbolData> encodedData, string message, int addonSize)
        {
            // Only space characters are trimmed from either end.
            this.message = message.Trim(' ');
            this.addonSize = addonSize;
            // The add-on is written into row 0 of this same collection, which EncodeData also
            // returns, so the collection must already hold at least one row.
            this.encodedData = encodedData;
        }

        private void internalDispose()
        {
        }

        internal override Collection<SymbolData> EncodeData()
        {
            barcodeData = messageParser();

            switch (addonSize)
            {
                case 2: encodePlus2(); break;
                case 5: encodePlus5(); break;
            }

            // addOnElements becomes the total module width, the sum of every run digit in sb. A
            // Plus 2 gives 20: a guard of widths 1, 1 and 2, two 7-module digits and one 2-module
            // separator. A Plus 5 gives 4 + 35 + 8 = 47.
            addOnElements = 0;
            // Runs alternate, starting with a bar. The run counts (13 for Plus 2, 31 for Plus 5)
            // are odd, so the add-on also ends on a bar.
            bool isBar = true;

            for (int index = 0; index < sb.Length; index++)
            {
                addOnElements = addOnElements + (sb[index] - '0');
            }

            byte[] row = encodedData[0].GetRowData();

            int rowLength = row.Length;
            // The ten entries after the old end of the row keep the default byte value from
            // Array.Resize, which separates the add-on from the main symbol. The add-on modules
            // then fill the rest of the array exactly.
            Array.Resize(ref row, rowLength + 10 + addOnElements);
            int position = rowLength + 10;

            for (int index = 0; index < sb.Length; index++)
            {
                // Each sb character is a width digit, so subtracting '0' gives the run length in
                // modules.
                char run = (char)(sb[index] - '0');
                for (int count = 0; count < run; count++)
                {
                    int module;
                    if (isBar == true)
                        module = AddOnBar;
                    else
                        module = Space;
                    row[position] = (byte)module;
                    position++;
                }
                isBar = !isBar;
            }
            // Array.Resize put a new array in the local variable, so it must be assigned back to
            // RowData for the add-on to reach the symbol.
            encodedData[0].RowData = row;

            return encodedData;
        }

        private void encodePlus2()
        {
            #region Validation
            // Characters are checked for digits before the length is checked, so a message that is
            // too short and holds a non-digit raises InvalidDataException, not the length error.
            int messageLength = barcodeData.Length;

            for (int index = 0; index < messageLength; index++)
            {
                if (barcodeData[index] < '0' || barcodeData[index] > '9')
                {
                    throw new InvalidDataException();
                }
            }

            if (messageLength != 2)
            {
                throw new InvalidDataLengthException("Invalid number of characters in the add-on message." +
                    Environment.NewLine + "Plus 2 Add-On's require two (2) valid characters.");
            }
            #endregion

            sb = new StringBuilder();

            // The two-digit value mod 4 picks the parity row. For example, "12" gives 12 % 4 = 0,
            // which is row "11", so both digits come from eanupcRHLHO.
            short parityRow = (short)(short.Parse(new string(barcodeData, 0, 2)) % 4);
            string parityTable;
            short value;
            char parity;

            parityTable = plus2Parity[parityRow];

            // The guard widths come first, then each digit's four widths. The two-run separator
            // "11" goes only between digits, never after the last one.
            sb.Append("112");
            for (int index = 0; index < messageLength; index++)
            {
                value = (short)(barcodeData[index] - '0');
                parity = parityTable[index];

                if (parity == '0')
                {
                    sb.Append(eanupcLHE[value]);
                }
                else
                {
                    sb.Append(eanupcRHLHO[value]);
                }
                if (index < messageLength - 1)
                    sb.Append("11");
            }

            // addOnText holds the digits as given, with no check character added.
            addOnText = new string(barcodeData);
        }

        private void encodePlus5()
        {
            #region Validation
            int messageLength = barcodeData.Length;

            for (int index = 0; index < messageLength; index++)
            {
                if (barcodeData[index] < '0' || barcodeData[index] > '9')
                {
                    throw new InvalidDataException();
                }
            }

            if (messageLength != 5)
            {
                throw new InvalidDataLengthException("Invalid number of characters in the add-on message." +
                    Environment.NewLine + "A plus 5 Add-On requires five (5) valid characters.");
            }
            #endregion

            sb = new StringBuilder();

            int loop;
            short weightedSum;
            short weight = 3;
            weightedSum = 0;

            // Weights alternate between 3 and 9, starting from the rightmost digit. For "12345":
            // 5·3 + 4·9 + 3·3 + 2·9 + 1·3 = 81, so parity row 1, "01011". The largest possible sum
            // is 243, which fits easily in a short.
            for (loop = messageLength - 1; loop >= 0; loop--)
            {
                weightedSum = (short)(weightedSum + ((barcodeData[loop] - '0') * weight));
                weight = weight == 3 ? (short)9 : (short)3;
            }

            short parityRow = (short)(weightedSum % 10);
            string parityTable;
            short value;
            char parity;

            parityTable = plus5Parity[parityRow];

            // Same guard and separator layout as encodePlus2, here giving 31 runs and 47 modules.
            sb.Append("112");
            for (loop = 0; loop < messageLength; loop++)
            {
                value = (short)(barcodeData[loop] - '0');
                parity = parityTable[loop];

                if (parity == '0')
                {
                    sb.Append(eanupcLHE[value]);
                }
                else
                {
                    sb.Append(eanupcRHLHO[value]);
                }
                if (loop < messageLength - 1)
                    sb.Append("11");
            }

            addOnText = new string(barcodeData);
        }

        protected virtual void Dispose(bool dispose)
        {
            if (dispose)
                internalDispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
