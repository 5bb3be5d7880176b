/*
 * Encodes a string of digits and '-' as a Code 11 pattern, optionally appending one or two check
 * characters computed from the data. EncodeData first validates every character against
 * characterSet and records barcodeText before any check characters are added. It then computes the
 * C and optional K characters. Finally it joins the table patterns between two start/stop patterns
 * and hands the string to appendRowData.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using ArrayHelper;

namespace BarCodes
{
    /// <summary>
    /// Code 11 Encoder.
    /// </summary>
    public class Code11Encoder : DataEncoder, IDisposable
    {
        /// <summary>
        /// A character's position in characterSet is its value. That value is multiplied by the
        /// check-digit weights and also indexes code11Table; value 10 is '-'.
        /// </summary>
        private static string characterSet = "0123456789-";
        /// <summary>
        /// Entries 0 to 10 encode characterSet in order. Entry 11 is used only as the start/stop
        /// pattern.
        /// </summary>
        private static string[] code11Table = { "111131", "311131", "131131", "331111", "113131", "313111", "133111", "111331", "311311", "311111", "113111", "113311" };
        /// <summary>
        /// Only the value 2 adds the second (K) check character. Any other value, with
        /// optCheckDigit set, gives just the C character.
        /// </summary>
        private int checkDigits;
        private bool optCheckDigit;

        /// <summary>
        /// Code11 Encoding procedures
        /// </summary>
        /// <param name="message">Message to be encoded</param>
        /// <param name="optCheckDigit">false = no check-digit, true = include check-digit</param>
        /// <param name="checkDigits">number of check-digits to include in the barcode (1 or 2 are valid)</param>
        public Code11Encoder(string message, bool optCheckDigit, int checkDigits)
        {
            this.message = message.Trim(' ');
            this.optCheckDigit = optCheckDigit;
            this.checkDigits = checkDigits;
            checkDigitText = string.Empty;
            encodedData = new Collection<SymbolData>();
        }

        private void internalDispose()
        {
        }

        internal override Collection<SymbolData> EncodeData()
        {
            barcodeData = messageParser();
            int messageLength = barcodeData.Length;

            for (int index = 0; index < barcodeData.Length; index++)
            {
                if (characterSet.IndexOf(barcodeData[index]) == -1)
                {
                    throw new InvalidDataException();
                }
            }

            // barcodeText is taken before the check characters are appended, so it shows only the
            // data. checkDigitText holds the check characters separately.
            barcodeText = new string(barcodeData);

            #region Generate check-digits
            if (optCheckDigit)
            {
                short cWeight = 1;
                short kWeight = 2;
                short csum = 0;
                short ksum = 0;
                short dataIndex;
                short cdigit;
                short kdigit;

                // Both sums run from the rightmost data character. C weights cycle 1 to 10; K
                // weights run 2 to 9, then 1 to 9. Example "123": csum = 3·1 + 2·2 + 1·3 = 10, so
                // C = '-'; ksum = 3·2 + 2·3 + 1·4 = 16.
                for (int index = messageLength - 1; index >= 0; index--)
                {
                    dataIndex = (short)characterSet.IndexOf(barcodeData[index]);
                    csum += (short)(dataIndex * cWeight);
                    cWeight++;
                    if (cWeight == 11)
                        cWeight = 1;

                    ksum += (short)(dataIndex * kWeight);
                    kWeight++;
                    if (kWeight == 10)
                        kWeight = 1;
                }

                cdigit = (short)(csum % 11);
                // The C value joins the K sum with weight 1, as though it sat to the right of the
                // data. Continuing "123": 16 + 10 = 26, and 26 % 11 = 4, so K = '4'.
                ksum += cdigit;
                kdigit = (short)(ksum % 11);

                // A result of 10 maps to '-' because characterSet[10] is '-'.
                barcodeData = ArrayEx.Insert(barcodeData, messageLength, characterSet[cdigit]);
                messageLength++;

                checkDigitText = characterSet.Substring(cdigit, 1);

                if (checkDigits == 2)
                {
                    barcodeData = ArrayEx.Insert(barcodeData, messageLength, characterSet[kdigit]);
                    messageLength++;

                    checkDigitText += characterSet.Substring(kdigit, 1);
                }
            }
            #endregion

            StringBuilder pattern = new StringBuilder();
            short value;

            // The start/stop pattern goes on both ends, and each character's pattern is appended
            // unchanged between them.
            pattern.Append(code11Table[11]); //start/stop

            for (int index = 0; index < barcodeData.Length; index++)
            {
                value = (short)characterSet.IndexOf(barcodeData[index]);
                pattern.Append(code11Table[value]);
            }

            pattern.Append(code11Table[11]); //start/stop

            appendRowData(pattern.ToString());

            return encodedData;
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
