/*
 * Encodes an EAN-8 symbol. EncodeData accepts digits only, then verifies an eighth check digit or
 * appends one to seven digits. It writes every digit from eanRHLHOTable between start, middle and
 * end guards and passes the pattern to appendRowData. The finished digits are split four and four
 * into leftHandText and rightHandText.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using ArrayHelper;

namespace BarCodes
{
    /// <summary>
    /// EAN8 Encoder
    /// </summary>
    public class EAN8Encoder : DataEncoder, IDisposable
    {
        /// <summary>
        /// Four run widths per digit, indexed by digit value. This one table encodes all eight
        /// digits.
        /// </summary>
        private static string[] eanRHLHOTable = { "3211", "2221", "2122", "1411", "1132",
                                                    "1231", "1114", "1312", "1213", "3112" };

        public EAN8Encoder(string message)
        {
            this.message = message.Trim(' ');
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

            char checkdigit;

            // An 8-digit message must already carry the correct check digit. A 7-digit one has the
            // check digit computed from all seven and appended, so messageLength is 8 from here
            // on.
            if (messageLength == 8)
            {
                char msg_checkdigit = barcodeData[messageLength - 1];
                checkdigit = mod10CheckDigit(barcodeData, messageLength - 1);

                if (checkdigit != msg_checkdigit)
                {
                    throw new InvalidDataException("Invalid check digit [" + msg_checkdigit + "].");
                }
            }
            else if (messageLength == 7)
            {
                checkdigit = mod10CheckDigit(barcodeData, messageLength);
                barcodeData = ArrayEx.Insert(barcodeData, messageLength, checkdigit);
                messageLength++;
            }
            else
            {
                throw new InvalidDataLengthException("Invalid number of characters in the barcode message.");
            }

            StringBuilder pattern = new StringBuilder();
            short encodeValue;
            pattern.Append("t111s"); //add the start

            for (int index = 0; index < messageLength; index++)
            {
                encodeValue = (short)(barcodeData[index] - '0');
                pattern.Append(eanRHLHOTable[encodeValue]);
                // Index 3 is the fourth digit, so the middle guard leaves four digits in each
                // half.
                if (index == 3)
                    pattern.Append("t11111s"); //add the middle
            }

            pattern.Append("t111"); //add the end

            // barcodeText includes the check digit, whether it was supplied or appended.
            barcodeText = new string(barcodeData);
            leftHandText = barcodeText.Substring(0, 4);
            rightHandText = barcodeText.Substring(4, 4);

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
