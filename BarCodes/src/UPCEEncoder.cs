/*
 * Encodes a six-digit UPC-E symbol, treating a seventh digit as a check digit to verify.
 * expandToUPCA rebuilds the 11-digit UPC-A number with number system 0 from barcodeData and
 * returns its check digit. EncodeData never draws that check digit as a digit. Instead it uses the
 * check digit to choose, through upcParityTable, which of two tables encodes each of the six
 * digits. barcodeData must be cut to six digits before expandToUPCA reads it.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using ArrayHelper;

namespace BarCodes
{
    /// <summary>
    /// UPCE Encoder
    /// </summary>
    public class UPCEEncoder : DataEncoder, IDisposable
    {
        /// <summary>
        /// Both tables hold four run widths per digit, indexed by digit value.
        /// </summary>
        private static string[] upcRHLHOTable = { "3211", "2221", "2122", "1411", "1132",
                                                    "1231", "1114", "1312", "1213", "3112" };
        private static string[] upcLHETable = { "1123", "1222", "2212", "1141", "2311",
                                                    "1321", "4111", "2131", "3121", "2113" };
        /// <summary>
        /// Indexed by the check digit. Character i picks the table for digit i: '0' selects
        /// upcLHETable and '1' selects upcRHLHOTable.
        /// </summary>
        private static string[] upcParityTable = { "000111", "001011", "001101", "001110", "010011",
                                                     "011001", "011100", "010101", "010110", "011010" };

        /// <summary>
        /// encode UPC-E using the 7-digit encodation method.
        /// </summary>
        public UPCEEncoder(string message)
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

            // Holds the UPC-A check digit from expandToUPCA for both accepted lengths, and later
            // indexes upcParityTable.
            char upc_checkdigit = default(char);

            if (messageLength == 7)
            {
                char msg_checkdigit = barcodeData[messageLength - 1];

                // The supplied check digit is dropped first, so expandToUPCA sees only the six
                // data digits.
                Array.Resize(ref barcodeData, 6);
                messageLength--;

                upc_checkdigit = expandToUPCA(messageLength);
                if (upc_checkdigit != msg_checkdigit)
                {
                    throw new InvalidDataException("Invalid check digit [" + msg_checkdigit + "].");
                }
            }
            else if (messageLength == 6)
            {
                upc_checkdigit = expandToUPCA(messageLength);
            }
            else
            {
                throw new InvalidDataLengthException("Invalid number of characters in the barcode message.");
            }

            StringBuilder pattern = new StringBuilder();
            short encodeValue;
            pattern.Append("t111s"); //add the start

            // Example: check digit 5 gives "011001", so digits 0, 3 and 4 use upcLHETable and
            // digits 1, 2 and 5 use upcRHLHOTable.
            string parityTable = upcParityTable[upc_checkdigit - '0'];
            char parity;

            for (int index = 0; index < messageLength; index++)
            {
                encodeValue = (short)(barcodeData[index] - '0');
                parity = parityTable[index];

                //append left-hand parity encodings
                if (parity == '0')
                {
                    pattern.Append(upcLHETable[encodeValue]);
                }
                else
                {
                    pattern.Append(upcRHLHOTable[encodeValue]);
                }
            }

            // No middle guard is added. The end segment is longer than the start guard.
            pattern.Append("t111111"); //add the end

            barcodeText = new string(barcodeData);

            // leftHandChar is fixed at "0", the number system that expandToUPCA assumes. The check
            // digit appears only as text in rightHandChar.
            leftHandChar = "0";
            leftHandText = barcodeText;
            rightHandText = string.Empty;
            rightHandChar = upc_checkdigit.ToString();

            appendRowData(pattern.ToString());

            return encodedData;
        }

        /* This function takes the upce number and expands it to UPCA, returning the UPC-A check digit.
         * A UPC-E number is typically created by looking at a 12 digit UPC-A number and squishing the
         * symbol number so it can fit into a smaller area. The last UPC-E digit selects where the
         * zeros are put back in, assuming number system "0".
         */
        private char expandToUPCA(int len)
        {
            StringBuilder upcA = new StringBuilder();
            // Copies the first len characters, so the insertion below leaves barcodeData
            // unchanged.
            char[] upcE = new char[len];

            Array.Copy(barcodeData, upcE, len);
            // Inserting '0' first gives seven characters with the number system in front, so
            // upcE[6] is the last UPC-E digit.
            upcE = ArrayEx.Insert(upcE, 0, '0');

            // Results for data "12345d": d = 0 gives 01200000345; d = 1 or 2 gives 012d0000345; d
            // = 3 gives 01230000045; d = 4 gives 01234000005; d = 5 to 9 gives 0123450000d. Each
            // result has 11 digits.
            int lastValue = upcE[6] - '0';
            switch (lastValue)
            {
                case 0:
                    {
                        upcA.Append(upcE, 0, 3);
                        upcA.Append("00000");
                        upcA.Append(upcE, 3, 3);
                        break;
                    }
                case 1:
                case 2:
                    {
                        upcA.Append(upcE, 0, 3);
                        upcA.Append(upcE, 6, 1);
                        upcA.Append("0000");
                        upcA.Append(upcE, 3, 3);
                        break;
                    }
                case 3:
                    {
                        upcA.Append(upcE, 0, 4);
                        upcA.Append("00000");
                        upcA.Append(upcE, 4, 2);
                        break;
                    }
                case 4:
                    {
                        upcA.Append(upcE, 0, 5);
                        upcA.Append("00000");
                        upcA.Append(upcE, 5, 1);
                        break;
                    }
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    {
                        upcA.Append(upcE, 0, 6);
                        upcA.Append("0000");
                        upcA.Append(upcE, 6, 1);
                        break;
                    }
            }

            // The check digit is computed over all 11 expanded digits and returned as a character.
            return mod10CheckDigit(upcA.ToString().ToCharArray(), upcA.Length);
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
