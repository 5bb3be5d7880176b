using System;
using System.Collections.ObjectModel;
using System.Text;

namespace BarCodes
{
    /// <summary>
    /// Base of the symbology encoders: holds the message and what an encoder makes of it, and
    /// turns run-width patterns into the rows of modules that BarCodes1D draws.
    /// </summary>
    public abstract class DataEncoder
    {
        #region Fields

        /// <summary>
        /// Module values of a row: a space, a normal bar, a tall (guard) bar and an add-on bar.
        /// </summary>
        internal const byte Space = 0, Bar = 1, GuardBar = 2, AddOnBar = 3;

        internal Symbology symbology;
        internal string message;
        internal char[] barcodeData;
        internal Collection<SymbolData> encodedData;
        internal string barcodeText = string.Empty;
        internal string checkDigitText = string.Empty;
        internal string leftHandChar = string.Empty;
        internal string leftHandText = string.Empty;
        internal string rightHandText = string.Empty;
        internal string rightHandChar = string.Empty;
        internal string addOnText = string.Empty;
        internal int addOnElements;

        #endregion

        #region Properties

        /// <summary>
        /// The human-readable text of the symbol.
        /// </summary>
        public string BarcodeText
        {
            get { return barcodeText; }
        }

        /// <summary>
        /// The check digits that the encoder added, as text.
        /// </summary>
        public string CheckDigitText
        {
            get { return checkDigitText; }
        }

        /// <summary>
        /// The EAN/UPC character printed left of the bars.
        /// </summary>
        public string LeftHandCharacter
        {
            get { return leftHandChar; }
        }

        /// <summary>
        /// The EAN/UPC characters printed under the left half.
        /// </summary>
        public string LeftHandText
        {
            get { return leftHandText; }
        }

        /// <summary>
        /// The EAN/UPC characters printed under the right half.
        /// </summary>
        public string RightHandText
        {
            get { return rightHandText; }
        }

        /// <summary>
        /// The UPC character printed right of the bars.
        /// </summary>
        public string RightHandCharacter
        {
            get { return rightHandChar; }
        }

        /// <summary>
        /// The add-on's human-readable text.
        /// </summary>
        public string AddOnText
        {
            get { return addOnText; }
        }

        /// <summary>
        /// The add-on's width in modules.
        /// </summary>
        public int AddOnElements
        {
            get { return addOnElements; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Encodes the message into rows of modules; an invalid message throws.
        /// </summary>
        internal abstract Collection<SymbolData> EncodeData();

        /// <summary>
        /// Gets the characters of the message.
        /// </summary>
        internal char[] messageParser()
        {
            return message.ToCharArray();
        }

        /// <summary>
        /// Gets the printable part of the message: control characters are left out.
        /// </summary>
        internal string filterMessage()
        {
            StringBuilder text = new StringBuilder();
            foreach (char chr in barcodeData)
            {
                if (!Char.IsControl(chr))
                    text.Append(chr);
            }
            return text.ToString();
        }

        /// <summary>
        /// Expands a pattern of run widths into a row of modules and adds it to encodedData. Runs
        /// alternate bar and space, starting with a bar; 't' starts tall (guard) bars and 's' goes
        /// back to normal bars, neither taking a module.
        /// </summary>
        /// <param name="pattern">Run widths, '1' to '9', with the 't' and 's' markers.</param>
        internal void appendRowData(string pattern)
        {
            byte[] row = new byte[pattern.Length * 9];
            int length = 0;
            bool isBar = true;
            bool tall = false;

            foreach (char run in pattern)
            {
                if (run == 't')
                    tall = true;
                else if (run == 's')
                    tall = false;
                else
                {
                    byte module = isBar ? (tall ? GuardBar : Bar) : Space;
                    for (int count = 0; count < run - '0'; count++)
                        row[length++] = module;
                    isBar = !isBar;
                }
            }

            Array.Resize(ref row, length);
            encodedData.Add(new SymbolData(row));
        }

        /// <summary>
        /// GS1 modulo 10 check digit of the first digits of data: weight 3 on the rightmost digit,
        /// then 1 and 3 in turn.
        /// </summary>
        /// <param name="data">The digits.</param>
        /// <param name="length">How many digits, from the first, are counted.</param>
        internal char mod10CheckDigit(char[] data, int length)
        {
            int sum = 0;
            int weight = 3;
            for (int index = length - 1; index >= 0; index--)
            {
                sum += (data[index] - '0') * weight;
                weight = 4 - weight;
            }
            return (char)('0' + (10 - sum % 10) % 10);
        }

        #endregion
    }
}
