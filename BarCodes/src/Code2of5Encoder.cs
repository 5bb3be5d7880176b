using System;
using System.Collections.ObjectModel;
using System.Text;
using ArrayHelper;

namespace BarCodes
{
    /// <summary>
    /// Code 2 of 5, Interleaved 2 of 5 and ITF-14 Encoder.
    /// </summary>
    public class Code2of5Encoder : DataEncoder, IDisposable
    {
        /// <summary>
        /// The five elements of each digit, narrow = 1 and wide = 2: bars in Code 2 of 5; in
        /// Interleaved 2 of 5 the bars of one digit and the spaces of the next.
        /// </summary>
        private static string[] code2of5Table = { "11221", "21112", "12112", "22111", "11212", "21211", "12211", "11122", "21121", "12121" };
        private bool optCheckDigit;
        private I2of5OptCheckDigit checkDigitType;

        /// <summary>
        /// Code 2 of 5 Encoding procedures
        /// </summary>
        /// <param name="symbology">Code2of5, CodeI2of5 or ITF14.</param>
        /// <param name="message">Digits to be encoded</param>
        /// <param name="optCheckDigit">false = no check-digit, true = include check-digit (ITF-14 always has one)</param>
        /// <param name="checkDigitType">rule of the Interleaved 2 of 5 check digit: USS or OPCC</param>
        public Code2of5Encoder(Symbology symbology, string message, bool optCheckDigit, I2of5OptCheckDigit checkDigitType)
        {
            this.symbology = symbology;
            this.message = message.Trim(' ');
            this.optCheckDigit = optCheckDigit;
            this.checkDigitType = checkDigitType;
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

            #region Validation
            for (int index = 0; index < messageLength; index++)
            {
                if (barcodeData[index] < '0' || barcodeData[index] > '9')
                {
                    throw new InvalidDataException();
                }
            }
            #endregion

            #region Check digit
            if (symbology == Symbology.ITF14)
            {
                // 14 digits: the last is verified against the first 13; 13 digits: the check digit
                // is appended; any other length is rejected.
                if (messageLength == 14)
                {
                    char msg_checkdigit = barcodeData[13];
                    if (mod10CheckDigit(barcodeData, 13) != msg_checkdigit)
                    {
                        throw new InvalidDataException("Invalid ITF-14 check digit [" + msg_checkdigit + "].");
                    }
                    messageLength--;
                    Array.Resize(ref barcodeData, messageLength);
                }
                else if (messageLength != 13)
                {
                    throw new InvalidDataLengthException("Invalid number of characters in the barcode message.");
                }
                checkDigitText = mod10CheckDigit(barcodeData, messageLength).ToString();
            }
            else if (optCheckDigit)
            {
                // Code 2 of 5 always takes the USS rule.
                if (symbology == Symbology.CodeI2of5 && checkDigitType == I2of5OptCheckDigit.OPCC)
                    checkDigitText = opccCheckDigit().ToString();
                else
                    checkDigitText = mod10CheckDigit(barcodeData, messageLength).ToString();
            }

            // Interleaved digits go in pairs: an odd count with its check digit gets a leading 0,
            // which changes neither check digit.
            if (symbology != Symbology.Code2of5 && (messageLength + checkDigitText.Length) % 2 != 0)
            {
                barcodeData = ArrayEx.Insert(barcodeData, 0, '0');
                messageLength++;
            }
            #endregion

            // Taken before the check digit is appended, so barcodeText holds the digits alone; the
            // check digit is kept apart in checkDigitText.
            barcodeText = new string(barcodeData);
            barcodeData = ArrayEx.Insert(barcodeData, messageLength, checkDigitText);

            StringBuilder pattern = new StringBuilder();

            if (symbology == Symbology.Code2of5)
            {
                // The bars carry the digits, every space is narrow.
                pattern.Append("212111"); //start
                for (int index = 0; index < barcodeData.Length; index++)
                {
                    foreach (char bar in code2of5Table[barcodeData[index] - '0'])
                    {
                        pattern.Append(bar);
                        pattern.Append('1');
                    }
                }
                pattern.Append("21112"); //stop
            }
            else
            {
                // Each pair: the first digit in the bars, the second in the spaces between them.
                pattern.Append("1111"); //start
                for (int index = 0; index < barcodeData.Length; index += 2)
                {
                    string bars = code2of5Table[barcodeData[index] - '0'];
                    string spaces = code2of5Table[barcodeData[index + 1] - '0'];
                    for (int element = 0; element < 5; element++)
                    {
                        pattern.Append(bars[element]);
                        pattern.Append(spaces[element]);
                    }
                }
                pattern.Append("211"); //stop
            }

            appendRowData(pattern.ToString());

            return encodedData;
        }

        /// <summary>
        /// OPCC check digit (the Luhn rule): from the rightmost digit, weights 2 and 1 in turn,
        /// the digits of each product added up; the check digit brings the sum to a multiple of
        /// 10. For example "1234567": 14 gives 1+4, then 6, 1+0, 4, 6, 2, 2: 26, so 4.
        /// </summary>
        private char opccCheckDigit()
        {
            int sum = 0;
            int weight = 2;
            for (int index = barcodeData.Length - 1; index >= 0; index--)
            {
                int product = (barcodeData[index] - '0') * weight;
                sum += product / 10 + product % 10;
                weight = 3 - weight;
            }
            return (char)('0' + (10 - sum % 10) % 10);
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
