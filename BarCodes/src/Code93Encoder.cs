using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace BarCodes
{
    /// <summary>
    /// Code 93 Encoder (full ASCII).
    /// </summary>
    public class Code93Encoder : DataEncoder, IDisposable
    {
        #region Code Tables
        /// <summary>
        /// The position of a character in this string is its value, used both for the check sums
        /// and for the table lookup. Values 43-46 are the shift characters ($), (%), (/) and (+),
        /// which have no character of their own.
        /// </summary>
        private static string characterSet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
        /// <summary>
        /// Entries 0-46 follow the values; entry 47 is the start/stop pattern '*'.
        /// </summary>
        private static string[] code93Table = {
                                                  "131112", "111213", "111312", "111411", "121113", "121212", "121311", "111114", "131211", "141111",
                                                  "211113", "211212", "211311", "221112", "221211", "231111", "112113", "112212", "112311", "122112",
                                                  "132111", "111123", "111222", "111321", "121122", "131121", "212112", "212211", "211122", "211221",
                                                  "221121", "222111", "112122", "112221", "122121", "123111", "121131", "311112", "311211", "321111",
                                                  "112131", "113121", "211131", "121221", "312111", "311121", "122211", "111141"
                                              };
        /// <summary>
        /// Full ASCII: the shift value and the character that follow it for each of 0-127; a
        /// space in the shift column means the character is encoded as itself. For example 'a'
        /// is (+)A and NUL is (%)U.
        /// </summary>
        private static string asciiShift = "%$$$$$$$$$$$$$$$$$$$$$$$$$$%%%%% ///  ///// /             /%%%%%%                          %%%%%%++++++++++++++++++++++++++%%%%%";
        private static string asciiCharacter = "UABCDEFGHIJKLMNOPQRSTUVWXYZABCDE ABC$%FGHIJ+L-./0123456789ZFGHIJVABCDEFGHIJKLMNOPQRSTUVWXYZKLMNOWABCDEFGHIJKLMNOPQRSTUVWXYZPQRST";
        private static string shiftCharacters = "$%/+";
        #endregion

        private List<int> values;

        /// <summary>
        /// Code 93 Encoding procedures
        /// </summary>
        /// <param name="message">Message to be encoded, ASCII 0-127.</param>
        public Code93Encoder(string message)
        {
            this.message = message.Trim(' ');
            checkDigitText = string.Empty;
            encodedData = new Collection<SymbolData>();
        }

        private void internalDispose()
        {
        }

        internal override Collection<SymbolData> EncodeData()
        {
            barcodeData = messageParser();

            for (int index = 0; index < barcodeData.Length; index++)
            {
                if (barcodeData[index] > 127)
                {
                    throw new InvalidDataException();
                }
            }

            // A character outside the 43 of the basic set becomes a shift character (43-46)
            // and a basic character.
            values = new List<int>();
            foreach (char chr in barcodeData)
            {
                if (asciiShift[chr] != ' ')
                    values.Add(43 + shiftCharacters.IndexOf(asciiShift[chr]));
                values.Add(characterSet.IndexOf(asciiCharacter[chr]));
            }

            // Check characters C (weights 1 to 20 from the right) and K (weights 1 to 15, over
            // the data and C), each modulo 47. For example "TEST93": C = 41 '+', K = 6 '6'.
            values.Add(checkValue(20));
            values.Add(checkValue(15));

            StringBuilder pattern = new StringBuilder();
            pattern.Append(code93Table[47]); //start

            foreach (int value in values)
                pattern.Append(code93Table[value]);

            pattern.Append(code93Table[47]); //stop
            pattern.Append("1"); //termination bar

            barcodeText = filterMessage();

            appendRowData(pattern.ToString());

            return encodedData;
        }

        /// <summary>
        /// Sum of the values, weighted 1, 2, ... from the right and back to 1 after maxWeight,
        /// modulo 47.
        /// </summary>
        private int checkValue(int maxWeight)
        {
            int sum = 0;
            int weight = 1;
            for (int index = values.Count - 1; index >= 0; index--)
            {
                sum += values[index] * weight;
                weight = weight == maxWeight ? 1 : weight + 1;
            }
            return sum % 47;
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
