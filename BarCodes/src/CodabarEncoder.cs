using System;
using System.Collections.ObjectModel;
using System.Text;

namespace BarCodes
{
    /// <summary>
    /// Codabar Encoder.
    /// </summary>
    public class CodabarEncoder : DataEncoder, IDisposable
    {
        /// <summary>
        /// The position of a character in this string selects its pattern. 'A' to 'D' are only
        /// the start and stop characters, which the data may not hold.
        /// </summary>
        private static string characterSet = "0123456789-$:/.+ABCD";
        /// <summary>
        /// Entries follow characterSet order: 4 bars and 3 spaces, narrow = 1 and wide = 2.
        /// </summary>
        private static string[] codabarTable = {
                                                   "1111122", "1111221", "1112112", "2211111", "1121121", "2111121", "1211112", "1211211", "1221111", "2112111",
                                                   "1112211", "1122111", "2111212", "2121112", "2121211", "1121212", "1122121", "1212112", "1112122", "1112221"
                                               };
        private CodabarStartStop startStop;

        /// <summary>
        /// Codabar Encoding procedures
        /// </summary>
        /// <param name="message">Message to be encoded: digits and -$:/.+</param>
        /// <param name="startStop">AB = start A and stop B, CD = start C and stop D</param>
        public CodabarEncoder(string message, CodabarStartStop startStop)
        {
            this.message = message.Trim(' ');
            this.startStop = startStop;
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
                int position = characterSet.IndexOf(barcodeData[index]);
                if (position == -1 || position > 15)
                {
                    throw new InvalidDataException();
                }
            }

            char start = startStop == CodabarStartStop.CD ? 'C' : 'A';
            char stop = startStop == CodabarStartStop.CD ? 'D' : 'B';

            StringBuilder pattern = new StringBuilder();
            pattern.Append(codabarTable[characterSet.IndexOf(start)]);

            // A narrow space separates the characters.
            foreach (char chr in barcodeData)
            {
                pattern.Append('1');
                pattern.Append(codabarTable[characterSet.IndexOf(chr)]);
            }

            pattern.Append('1');
            pattern.Append(codabarTable[characterSet.IndexOf(stop)]);

            barcodeText = new string(barcodeData);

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
