/*
 * Encodes a UPC-A symbol, computing the check digit from 11 digits or verifying it when 12 are
 * given. Every digit uses upcRHLHOTable, with guard and marker segments inserted after the first,
 * sixth and eleventh digit. The resulting pattern goes to appendRowData. The digits are then split
 * into a lone first character, two five-digit halves and a lone last character.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using ArrayHelper;

namespace BarCodes
{
    /// <summary>
    /// UPCA Encoder
    /// </summary>
    public class UPCAEncoder : DataEncoder, IDisposable
    {
        private static string[] upcRHLHOTable = { "3211", "2221", "2122", "1411", "1132",
                                                    "1231", "1114", "1312", "1213", "3112" };

        public UPCAEncoder(string message)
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

            char upc_checkdigit;

            // After this branch messageLength is 12 and the last digit is the check digit.
            if (messageLength == 12)
            {
                char msg_checkdigit = barcodeData[messageLength - 1];
                upc_checkdigit = mod10CheckDigit(barcodeData, messageLength - 1);
                if (upc_checkdigit != msg_checkdigit)
                {
                    throw new InvalidDataException("Invalid check digit [" + msg_checkdigit + "].");
                }
            }
            else if (messageLength == 11)
            {
                upc_checkdigit = mod10CheckDigit(barcodeData, messageLength);
                barcodeData = ArrayEx.Insert(barcodeData, messageLength, upc_checkdigit);
                messageLength++;
            }
            else
            {
                throw new InvalidDataLengthException("Invalid number of characters in the barcode message.");
            }

            StringBuilder pattern = new StringBuilder();
            short encodeValue;
            // Pattern order: "t111", digit 0, "s", digits 1 to 5, "t11111s", digits 6 to 10, "t",
            // digit 11, "111". The first and last digits sit outside the markers that enclose the
            // inner ten.
            pattern.Append("t111"); //add the start

            for (int index = 0; index < messageLength; index++)
            {
                encodeValue = (short)(barcodeData[index] - '0');

                //append right-hand parity encodings
                pattern.Append(upcRHLHOTable[encodeValue]);

                if (index == 0) //add the start
                    pattern.Append("s");

                if (index == 5) //add the middle
                    pattern.Append("t11111s");

                if (index == 10) //add the start
                    pattern.Append("t");
            }

            pattern.Append("111"); //add the end

            barcodeText = new string(barcodeData);

            // The split follows the pattern: digit 0 alone, digits 1 to 5, digits 6 to 10, and
            // check digit 11 alone.
            leftHandChar = barcodeText.Substring(0, 1);
            leftHandText = barcodeText.Substring(1, 5);
            rightHandText = barcodeText.Substring(6, 5);
            rightHandChar = barcodeText.Substring(11, 1);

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
