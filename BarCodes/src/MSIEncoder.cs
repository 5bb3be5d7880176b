using System;
using System.Collections.ObjectModel;
using System.Text;
using ArrayHelper;

namespace BarCodes
{
    /// <summary>
    /// MSI (Modified Plessey) Encoder.
    /// </summary>
    public class MSIEncoder : DataEncoder, IDisposable
    {
        /// <summary>
        /// Each digit is its four bits, most significant first: a 0 bit is a narrow bar and a
        /// wide space, a 1 bit a wide bar and a narrow space.
        /// </summary>
        private static string[] msiTable = { "12121212", "12121221", "12122112", "12122121", "12211212",
                                             "12211221", "12212112", "12212121", "21121212", "21121221" };
        private bool optCheckDigit;
        private MSIOptCheckDigit checkDigitType;

        /// <summary>
        /// MSI Encoding procedures
        /// </summary>
        /// <param name="message">Digits to be encoded</param>
        /// <param name="optCheckDigit">false = no check-digit, true = include check-digit</param>
        /// <param name="checkDigitType">Mod10 or Mod11 check digit</param>
        public MSIEncoder(string message, bool optCheckDigit, MSIOptCheckDigit checkDigitType)
        {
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

            for (int index = 0; index < messageLength; index++)
            {
                if (barcodeData[index] < '0' || barcodeData[index] > '9')
                {
                    throw new InvalidDataException();
                }
            }

            barcodeText = new string(barcodeData);

            #region Generate check-digit
            if (optCheckDigit)
            {
                int sum = 0;
                int weight = 2;

                for (int index = messageLength - 1; index >= 0; index--)
                {
                    int digit = barcodeData[index] - '0';
                    if (checkDigitType == MSIOptCheckDigit.Mod11)
                    {
                        // Weights 2 to 7 from the rightmost digit. For example "1234567": 7*2 +
                        // 6*3 + 5*4 + 4*5 + 3*6 + 2*7 + 1*2 = 106, 106 % 11 = 7, so 11 - 7 = 4.
                        sum += digit * weight;
                        weight = weight == 7 ? 2 : weight + 1;
                    }
                    else
                    {
                        // Weights 2 and 1 from the rightmost digit, the digits of each product
                        // added up. For example "1234567": 5+6+1+4+6+2+2 = 26, so 4.
                        int product = digit * weight;
                        sum += product / 10 + product % 10;
                        weight = 3 - weight;
                    }
                }

                int check = checkDigitType == MSIOptCheckDigit.Mod11 ? (11 - sum % 11) % 11 : (10 - sum % 10) % 10;

                // A modulo 11 check value of 10 is written as the two digits "10".
                checkDigitText = check.ToString();
                barcodeData = ArrayEx.Insert(barcodeData, messageLength, checkDigitText);
            }
            #endregion

            StringBuilder pattern = new StringBuilder();
            pattern.Append("21"); //start

            for (int index = 0; index < barcodeData.Length; index++)
                pattern.Append(msiTable[barcodeData[index] - '0']);

            pattern.Append("121"); //stop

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
