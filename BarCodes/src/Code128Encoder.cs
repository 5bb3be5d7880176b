using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using ArrayHelper;

namespace BarCodes
{
    /// <summary>
    /// Code 128 (code sets A, B, C and Auto), GS1-128 and HIBC 128 Encoder.
    /// </summary>
    public class Code128Encoder : DataEncoder, IDisposable
    {
        #region Code Tables
        /// <summary>
        /// Entries 0-105 are the symbol values: 0-102 data and function characters, 103-105 the
        /// starts of code sets A, B and C. Entry 106 is the stop with its termination bar.
        /// </summary>
        private static string[] code128Table = {
                                                   "212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213",
                                                   "221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132",
                                                   "221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211",
                                                   "212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313",
                                                   "231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331",
                                                   "231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111",
                                                   "314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214",
                                                   "112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111",
                                                   "111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141",
                                                   "214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141",
                                                   "114131", "311141", "411131", "211412", "211214", "211232", "2331112"
                                               };
        /// <summary>
        /// GS1 application identifiers of predefined length, by their first two digits, and the
        /// length of such a field with its identifier. Any other field is ended by FNC1 when
        /// another follows.
        /// </summary>
        private static string[] gs1FixedAI = { "00", "01", "02", "03", "04", "11", "12", "13", "14", "15", "16",
                                               "17", "18", "19", "20", "31", "32", "33", "34", "35", "36", "41" };
        private static int[] gs1FixedLength = { 20, 16, 16, 16, 18, 8, 8, 8, 8, 8, 8,
                                                8, 8, 8, 4, 10, 10, 10, 10, 10, 10, 16 };
        /// <summary>
        /// The HIBC check character is the sum of the characters' positions here, modulo 43.
        /// </summary>
        private static string hibcCharacterSet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
        #endregion

        /// <summary>
        /// Code sets; a set's start symbol is 103 plus its value.
        /// </summary>
        private const int setA = 0, setB = 1, setC = 2;
        private const int shift = 98, codeC = 99, codeB = 100, codeA = 101, fnc1 = 102, stop = 106;
        /// <summary>
        /// Stands for FNC1 among the characters to encode; it is outside the 0-127 that the data
        /// may hold.
        /// </summary>
        private const char FNC1 = '\u00F1';
        /// <summary>
        /// More symbols than any message can need: marks a character that a code set cannot take.
        /// </summary>
        private const int unreachable = int.MaxValue / 2;

        private List<int> symbols;
        private int[,] cost;

        /// <summary>
        /// Code 128 Encoding procedures
        /// </summary>
        /// <param name="symbology">Code128Auto, Code128A, Code128B, Code128C, GS1128 or HIBC128.</param>
        /// <param name="message">Message to be encoded; GS1-128 data gives each application identifier in parentheses.</param>
        public Code128Encoder(Symbology symbology, string message)
        {
            this.symbology = symbology;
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

            #region Validation
            // Code 128 holds ASCII 0-127 only; FNC4 for the upper half is not used.
            for (int index = 0; index < barcodeData.Length; index++)
            {
                if (barcodeData[index] > 127)
                {
                    throw new InvalidDataException();
                }
            }
            #endregion

            symbols = new List<int>();

            switch (symbology)
            {
                case Symbology.Code128A:
                    encodeSet(setA);
                    barcodeText = filterMessage();
                    break;

                case Symbology.Code128B:
                    encodeSet(setB);
                    barcodeText = filterMessage();
                    break;

                case Symbology.Code128C:
                    encodeSet(setC);
                    barcodeText = filterMessage();
                    break;

                case Symbology.GS1128:
                    // The text keeps the parentheses; the symbol holds FNC1 and the fields.
                    barcodeText = new string(barcodeData);
                    barcodeData = gs1Fields();
                    encodeAuto();
                    break;

                case Symbology.HIBC128:
                    hibcCheckCharacter();
                    barcodeText = "*" + message + checkDigitText + "*";
                    encodeAuto();
                    break;

                default:
                    encodeAuto();
                    barcodeText = filterMessage();
                    break;
            }

            // Modulo 103 check symbol: the start symbol plus each symbol times its position. For
            // example "PJJ123C" in set B: 104 + 48*1 + 42*2 + 42*3 + 17*4 + 18*5 + 19*6 + 35*7 =
            // 879, and 879 % 103 = 55.
            int sum = symbols[0];
            for (int index = 1; index < symbols.Count; index++)
                sum += symbols[index] * index;
            symbols.Add(sum % 103);
            symbols.Add(stop);

            StringBuilder pattern = new StringBuilder();
            foreach (int symbol in symbols)
                pattern.Append(code128Table[symbol]);

            appendRowData(pattern.ToString());

            return encodedData;
        }

        #region Code sets
        private static bool inSetA(char chr)
        {
            return chr < 0x60 || chr == FNC1;
        }

        private static bool inSetB(char chr)
        {
            return (chr >= 0x20 && chr < 0x80) || chr == FNC1;
        }

        private bool isDigit(int index)
        {
            return index < barcodeData.Length && barcodeData[index] >= '0' && barcodeData[index] <= '9';
        }

        /// <summary>
        /// Symbol value of a character in code set A (control characters follow the 64 others) or B.
        /// </summary>
        private static int value(char chr, int set)
        {
            if (chr == FNC1)
                return fnc1;
            if (set == setA && chr < 0x20)
                return chr + 64;
            return chr - 32;
        }

        /// <summary>
        /// Symbols that the character at index takes in the given set without a change of set,
        /// a shift counted, with those needed for the rest.
        /// </summary>
        private int directCost(int index, int set)
        {
            char chr = barcodeData[index];

            if (set == setC)
            {
                if (chr == FNC1)
                    return 1 + cost[index + 1, setC];
                if (isDigit(index) && isDigit(index + 1))
                    return 1 + cost[index + 2, setC];
                return unreachable;
            }

            bool inSet = set == setA ? inSetA(chr) : inSetB(chr);
            bool inOther = set == setA ? inSetB(chr) : inSetA(chr);
            if (inSet)
                return 1 + cost[index + 1, set];
            if (inOther)
                return 2 + cost[index + 1, set];
            return unreachable;
        }

        /// <summary>
        /// Appends the character at index (the two digits in set C) in the given set, after a
        /// shift when the set does not hold it, and moves index past it.
        /// </summary>
        private void appendDirect(ref int index, int set)
        {
            char chr = barcodeData[index];

            if (set == setC && chr != FNC1)
            {
                symbols.Add((barcodeData[index] - '0') * 10 + barcodeData[index + 1] - '0');
                index += 2;
                return;
            }

            if (set == setA && !inSetA(chr))
            {
                symbols.Add(shift);
                symbols.Add(value(chr, setB));
            }
            else if (set == setB && !inSetB(chr))
            {
                symbols.Add(shift);
                symbols.Add(value(chr, setA));
            }
            else
                symbols.Add(value(chr, set));
            index++;
        }

        /// <summary>
        /// Encodes the data in the one code set, which must hold every character.
        /// </summary>
        private void encodeSet(int set)
        {
            for (int index = 0; index < barcodeData.Length; index++)
            {
                bool valid = set == setA ? inSetA(barcodeData[index]) : set == setB ? inSetB(barcodeData[index]) : isDigit(index);
                if (!valid)
                {
                    throw new InvalidDataException();
                }
            }

            // Code set C takes digit pairs only.
            if (set == setC && barcodeData.Length % 2 != 0)
            {
                throw new InvalidDataLengthException("Code 128 C needs an even number of digits.");
            }

            symbols.Add(103 + set);
            for (int index = 0; index < barcodeData.Length; )
                appendDirect(ref index, set);
        }

        /// <summary>
        /// Encodes the data in the fewest symbols, mixing code sets with changes and shifts:
        /// cost[i, set] is the least number of symbols for the characters from i on with set in
        /// force, found from the end of the data backwards.
        /// </summary>
        private void encodeAuto()
        {
            int length = barcodeData.Length;
            cost = new int[length + 2, 3];

            for (int index = length - 1; index >= 0; index--)
            {
                for (int set = setA; set <= setC; set++)
                {
                    int best = directCost(index, set);
                    for (int other = setA; other <= setC; other++)
                    {
                        if (other != set)
                            best = Math.Min(best, 1 + directCost(index, other));
                    }
                    cost[index, set] = best;
                }
            }

            // On a tie set B is taken first, then C, then A.
            int[] preferred = { setB, setC, setA };
            int current = setB;
            if (length > 0)
            {
                foreach (int set in preferred)
                {
                    if (directCost(0, set) < directCost(0, current))
                        current = set;
                }
            }
            symbols.Add(103 + current);

            for (int index = 0; index < length; )
            {
                if (directCost(index, current) != cost[index, current])
                {
                    // A change of set pays off here: take the set that reaches the least.
                    int next = current;
                    foreach (int set in preferred)
                    {
                        if (set != current && 1 + directCost(index, set) == cost[index, current])
                        {
                            next = set;
                            break;
                        }
                    }
                    symbols.Add(next == setA ? codeA : next == setB ? codeB : codeC);
                    current = next;
                }
                appendDirect(ref index, current);
            }
        }
        #endregion

        #region GS1 and HIBC
        /// <summary>
        /// Turns "(AI)data(AI)data..." into FNC1 and the fields, each identifier followed by its
        /// data, with FNC1 after a field of no predefined length when another field follows.
        /// </summary>
        private char[] gs1Fields()
        {
            StringBuilder fields = new StringBuilder();
            fields.Append(FNC1);
            bool separate = false;
            int index = 0;

            while (index < barcodeData.Length)
            {
                // An identifier of 2 to 4 digits in parentheses must start each field.
                int close = barcodeData[index] == '(' ? Array.IndexOf(barcodeData, ')', index) : -1;
                if (close < index + 3 || close > index + 5)
                {
                    throw new InvalidDataFormatException("GS1-128 data needs each application identifier in parentheses, e.g. (01).");
                }
                for (int digit = index + 1; digit < close; digit++)
                {
                    if (!isDigit(digit))
                    {
                        throw new InvalidDataFormatException("GS1-128 application identifiers are digits.");
                    }
                }

                int next = Array.IndexOf(barcodeData, '(', close);
                if (next == -1)
                    next = barcodeData.Length;
                if (next == close + 1)
                {
                    throw new InvalidDataFormatException("GS1-128 application identifier without data.");
                }

                string field = new string(barcodeData, index + 1, close - index - 1) + new string(barcodeData, close + 1, next - close - 1);
                int fixedIndex = Array.IndexOf(gs1FixedAI, field.Substring(0, 2));
                if (fixedIndex != -1 && field.Length != gs1FixedLength[fixedIndex])
                {
                    throw new InvalidDataLengthException("Invalid data length for GS1 application identifier (" + field.Substring(0, close - index - 1) + ").");
                }

                if (separate)
                    fields.Append(FNC1);
                fields.Append(field);
                separate = fixedIndex == -1;
                index = next;
            }

            return fields.ToString().ToCharArray();
        }

        /// <summary>
        /// Checks HIBC data ('+' first, Code 39 characters) and appends its modulo 43 check
        /// character, which it keeps in checkDigitText.
        /// </summary>
        private void hibcCheckCharacter()
        {
            if (barcodeData.Length < 2 || barcodeData[0] != '+')
            {
                throw new InvalidDataException("HIBC 128 code must start with '+' identifier.");
            }

            int sum = 0;
            for (int index = 0; index < barcodeData.Length; index++)
            {
                int position = hibcCharacterSet.IndexOf(barcodeData[index]);
                if (position == -1)
                {
                    throw new InvalidDataException();
                }
                sum += position;
            }

            checkDigitText = hibcCharacterSet.Substring(sum % 43, 1);
            barcodeData = ArrayEx.Insert(barcodeData, barcodeData.Length, checkDigitText);
        }
        #endregion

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
