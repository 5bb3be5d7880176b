/*
 * Encodes an EAN-13 symbol, or an ISBN turned into one, as a width pattern for appendRowData.
 * EncodeData validates the digits. For ISBN it checks and strips an ISBN-10 check character and
 * prepends "978". It then verifies a supplied 13th check digit or appends one to 12 digits. The
 * first digit is never drawn itself; through eanParityTable it selects which of the two digit
 * tables encodes each of the next six digits, while the last six always use eanRHLHOTable. The
 * final digits are split into leftHandChar, leftHandText and rightHandText.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using ArrayHelper;

namespace BarCodes
{
    /// <summary>
    /// EAN13 Encoder
    /// </summary>
    public class EAN13Encoder : DataEncoder, IDisposable
    {
        /// <summary>
        /// Each table holds ten four-width digit patterns, indexed by digit value.
        /// </summary>
        private static string[] eanRHLHOTable = { "3211", "2221", "2122", "1411", "1132", "1231", "1114", "1312", "1213", "3112" };
        private static string[] eanLHETable = { "1123", "1222", "2212", "1141", "2311", "1321", "4111", "2131", "3121", "2113" };
        /// <summary>
        /// Indexed by the first digit. Character i gives the table for digit i+1: '0' means
        /// eanLHETable and '1' means eanRHLHOTable.
        /// </summary>
        private static string[] eanParityTable = { "111111", "110100", "110010", "110001", "101100", "100110", "100011", "101010", "101001", "100101" };
        private static string ISBNprefix = "978";

        public EAN13Encoder(Symbology symbology, string message)
        {
            // Upper-casing lets a lower-case 'x' ISBN check character pass validation.
            this.message = message.Trim(' ').ToUpper();
            this.symbology = symbology;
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
                // For ISBN input 'X' passes validation only as the ISBN-10 check character.
                if (symbology == Symbology.ISBN && barcodeData[index] == 'X' && messageLength == 10 && index == messageLength - 1)
                    continue;

                if (barcodeData[index] < '0' || barcodeData[index] > '9')
                {
                    throw new InvalidDataException();
                }
            }
            #endregion

            #region ISBN verify
            if (symbology == Symbology.ISBN)
            {
                //if there are 10 numbers, we need to verify the checkdigit is valid.
                if (messageLength == 10)
                {
                    // The ISBN-10 check uses weights 1 to 9 on the first nine digits, then sum mod
                    // 11, with 10 written as 'X'. Example "0306406152": 0+6+0+24+20+0+42+8+45 =
                    // 145, and 145 % 11 = 2, which matches the last character.
                    short tempValue;
                    short weightedSum = 0;
                    short weight = 1;
                    char checkDigit;
                    char isbn_checkdigit = barcodeData[messageLength - 1];

                    //remove the isbn check-digit from the message to be encoded.
                    messageLength--;
                    Array.Resize(ref barcodeData, messageLength);

                    for (int index = 0; index < messageLength; index++)
                    {
                        tempValue = Convert.ToInt16(barcodeData[index] - '0');
                        weightedSum = (short)(weightedSum + (tempValue * weight));
                        weight++;
                    }

                    tempValue = (short)(weightedSum % 11);

                    if (tempValue == 10)
                        checkDigit = 'X';
                    else
                        checkDigit = Convert.ToChar(tempValue + '0');

                    if (checkDigit != isbn_checkdigit)
                    {
                        throw new InvalidDataException("Invalid ISBN-10 check digit [" + isbn_checkdigit + "].");
                    }
                }

                // Only ISBN input of 9 or 10 characters reaches 12 digits here. Any other length
                // is rejected by the length check below.
                barcodeData = ArrayEx.Insert(barcodeData, 0, ISBNprefix);
                messageLength += ISBNprefix.Length;
            }
            #endregion

            char ean_checkdigit;
            // With 13 digits, the last must equal the computed check digit. With 12 digits, the
            // check digit is computed and appended. Either way, messageLength is 13 afterwards.
            if (messageLength == 13)
            {
                ean_checkdigit = barcodeData[messageLength - 1];
                char calc_checkdigit = mod10CheckDigit(barcodeData, messageLength - 1);
                if (calc_checkdigit != ean_checkdigit)
                {
                    throw new InvalidDataException("Invalid EAN-13 check digit [" + ean_checkdigit + "].");
                }
            }
            else if (messageLength == 12)
            {
                char calc_checkdigit = mod10CheckDigit(barcodeData, messageLength);
                barcodeData = ArrayEx.Insert(barcodeData, messageLength, calc_checkdigit);
                messageLength++;
            }
            else
            {
                throw new InvalidDataLengthException("Invalid number of characters in the barcode message.");
            }

            StringBuilder pattern = new StringBuilder();
            short encodeValue;
            pattern.Append("t111s"); //add the start

            // Set when index is 0 and read for indexes 1 to 6.
            string parity = default(string);

            for (int index = 0; index < messageLength; index++)
            {
                // Example: a first digit of 9 selects "100101", so digits 1 to 6 use RHLHO, LHE,
                // LHE, RHLHO, LHE and RHLHO in turn.
                encodeValue = (short)(barcodeData[index] - '0');

                //append left-hand parity encodings
                if (index == 0)
                {
                    parity = eanParityTable[encodeValue];
                }
                else if (index < 7)
                {
                    if (parity[index - 1] == '0')
                    {
                        pattern.Append(eanLHETable[encodeValue]);
                    }
                    else
                    {
                        pattern.Append(eanRHLHOTable[encodeValue]);
                    }
                }

                // The middle guard goes in just before digit 7, after the six left-hand digits.
                if (index == 7)
                    pattern.Append("t11111s"); //add the middle

                //append right-hand parity encodings
                if (index > 6)
                {
                    pattern.Append(eanRHLHOTable[encodeValue]);
                }
            }

            pattern.Append("t111"); //add the end

            // Digit 0 goes alone to leftHandChar. Digits 1 to 6 fill leftHandText and digits 7 to
            // 12 fill rightHandText.
            barcodeText = new string(barcodeData);
            leftHandChar = barcodeText.Substring(0, 1);
            leftHandText = barcodeText.Substring(1, 6);
            rightHandText = barcodeText.Substring(7, 6);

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
