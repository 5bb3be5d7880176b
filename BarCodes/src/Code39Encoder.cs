/*
 * Turns a message into a Code 39, HIBC Code 39 or extended Code 39 bar pattern. EncodeData parses
 * the message and picks the routine for the symbology. That routine writes one table pattern per
 * character into a shared StringBuilder, between a start and a stop pattern, and fills the
 * human-readable text. The whole pattern string is then handed on as a single row. EncodeData must
 * run before the text fields are read, since only the encoding routines set them.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;

#region BarcodeEncoder

namespace BarCodes
{
	/// <summary>
	/// Implementation of Code 39 / HIBC Code 39 standards.
	/// </summary>
	public class Code39Encoder : DataEncoder, IDisposable
	{
		#region Fields

		/// <summary>
		/// Asks for a modulo-43 check character; EncodeData forces it off for HIBC, which adds its
		/// check character anyway.
		/// </summary>
		private bool optCheckDigit;

		/// <summary>
		/// Collects the patterns for one EncodeData call; each call replaces it.
		/// </summary>
		StringBuilder sb;

		/// <summary>
		/// The 43 directly encodable characters; a character's position here is both its index into
		/// code39Table and its weight in the check sum.
		/// </summary>
		private static string characterSet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

		/// <summary>
		/// Index i holds the pattern for characterSet[i]; index 43, one past the character set, is
		/// written at both ends as the delimiter.
		/// </summary>
		private static string[] code39Table = new string[] {
															"1112212111",
															"2112111121",
															"1122111121",
															"2122111111",
															"1112211121",
															"2112211111",
															"1122211111",
															"1112112121",
															"2112112111",
															"1122112111",
															"2111121121",
															"1121121121",
															"2121121111",
															"1111221121",
															"2111221111",
															"1121221111",
															"1111122121",
															"2111122111",
															"1121122111",
															"1111222111",
															"2111111221",
															"1121111221",
															"2121111211",
															"1111211221",
															"2111211211",
															"1121211211",
															"1111112221",
															"2111112211",
															"1121112211",
															"1111212211",
															"2211111121",
															"1221111121",
															"2221111111",
															"1211211121",
															"2211211111",
															"1221211111",
															"1211112121",
															"2211112111",
															"1221112111",
															"1212121111",
															"1212111211",
															"1211121211",
															"1112121211",
															"1211212111"
														};

		#endregion

		public Code39Encoder(Symbology symbology, string message, bool optCheckDigit)
		{
			this.symbology = symbology;

			// Leading and trailing spaces and asterisks are removed, so a message that already
			// carries the delimiter characters is not encoded twice.
			this.message = message.Trim(new char[] { ' ', '*' });
			this.optCheckDigit = optCheckDigit;
			this.checkDigitText = String.Empty;
			this.encodedData = new Collection<SymbolData>();
		}

		#region Methods

		internal override Collection<SymbolData> EncodeData()
		{
			barcodeData = messageParser();
			sb = new StringBuilder();

			// Any other symbology leaves the builder empty, so an empty row is appended.
			switch (symbology)
			{
				case Symbology.Code39 :
					code39();
					break;

				case Symbology.HIBC39 :
					optCheckDigit = false;
					code39();
					break;

				case Symbology.Code39Extd :
					code39Extd();
					break;
			}

			appendRowData(sb.ToString());

			return encodedData;
		}

		/// <summary>
		/// Rejects input outside the 43-character set, then appends the delimiter, each character's
		/// pattern, the optional check pattern and the delimiter again.
		/// </summary>
		private void code39()
		{
			short sum;
			int n, length;
			short i;
			string identifier;

			length = barcodeData.Length;

			// validate if the message begins with "+/" for HIBC-39 code
			if (symbology == Symbology.HIBC39)
			{
				// A message shorter than two characters yields an empty identifier and so fails
				// the check.
				identifier = length >= 2 ? new String(barcodeData, 0, 2) : String.Empty;
				if (identifier != "+/")
					throw new InvalidDataException("HIBC-39 code must start with '+/' identifier.");
			}

			for (n = 0; n < length; n++)
				if (characterSet.IndexOf(barcodeData[n]) == -1)
					throw new InvalidDataException();

			sum = 0;
			sb.Append(code39Table[43]);

			// encode the data
			for (n = 0; n < length; n++)
			{
				i = (short)characterSet.IndexOf(barcodeData[n]);
				sb.Append(code39Table[i]);
				sum += i;
			}

			// option => check digit
			if (optCheckDigit || symbology == Symbology.HIBC39)
			{
				// The check character is the sum of the indexes mod 43; for "AB" the sum is 10 +
				// 11 = 21, giving 'L'.
				sum %= 43;
				sb.Append(code39Table[sum]);
				checkDigitText = characterSet.Substring(sum, 1);
			}

			sb.Append(code39Table[43]);

			barcodeText = new String(barcodeData);
			// Only HIBC text is wrapped in asterisks with the check character; plain Code 39 text
			// is left as parsed.
			if (symbology == Symbology.HIBC39)
				barcodeText = "*" + barcodeText + checkDigitText + "*";
		}

		/// <summary>
		/// Rejects codes above 127. Each remaining character becomes either one base character or a
		/// shift character ('$', '/', '+' or '%') followed by a base character, and both count
		/// toward the check sum.
		/// </summary>
		private void code39Extd()
		{
			char shift = (char)0,
				chr;

			short sum, i;
			int n, length;

			length = barcodeData.Length;
			for (n = 0; n < length; n++)
				if (barcodeData[n] > 127)
					throw new InvalidDataException();

			sum = 0;
			sb.Append(code39Table[43]);

			// encode the data
			for (n = 0; n < length; n++)
			{
				chr = barcodeData[n];

				// code39 non extended symbols:
				// 0-9, A-Z, -, spaces and .
				if ((chr >= '0' && chr <= '9') || (chr >= 'A' && chr <= 'Z') || chr == '-' || chr == '.' || chr == ' ')
				{
					// Resetting here matters because shift persists from the previous character.
					shift = (char)0; // no shift code
				}
				// 0x01 to 0x1A => $A to $Z (shift $)
				else if (chr >= (char)0x01 && chr <= (char)0x1A)
				{
					shift = '$';
					// Control code 0x01 plus 64 gives 'A', so it is sent as "$A".
					chr = (char)(chr + 64);
				}
				// symbols (shift /)
				else if ((chr >= '!' && chr <= ',') || chr == '/' || chr == ':')
				{
					shift = '/';
					// '!' plus 32 gives 'A', so it becomes "/A"; '$', '+', '%' and '/' themselves
					// fall in this branch.
					chr = (char)(chr + 32);
				}
				// lower case letters (shift +)
				else if (chr >= 'a' && chr <= 'z')
				{
					shift = '+';
					chr = (char)(chr - 32);
				}
				// symbols (shift %)
				else if (chr == (char)0x00)
				{
					shift = '%';
					chr = (char)(chr + 85);
				}
				else if (chr >= (char)0x1B && chr <= (char)0x1F)
				{
					shift = '%';
					chr = (char)(chr + 38);
				}
				else if (chr >= ';' && chr <= '?')
				{
					shift = '%';
					chr = (char)(chr + 11);
				}
				else if (chr == '@')
				{
					shift = '%';
					chr = (char)(chr + 22);
				}
				else if (chr >= '[' && chr <= '_')
				{
					shift = '%';
					chr = (char)(chr - 16);
				}
				else if (chr == '`')
				{
					shift = '%';
					chr = (char)(chr - 9);
				}
				else if (chr >= '{' && chr <= (char)0x7F)
				{
					shift = '%';
					chr = (char)(chr - 43);
				}

				// encoding the shift code
				if (shift != (char)0)
				{
					i = (short)characterSet.IndexOf(shift); // get index values from the character set
					sum += i;
					sb.Append(code39Table[i]);
				}

				i = (short)characterSet.IndexOf(chr);
				sum += i;
				sb.Append(code39Table[i]);
			}

			// option => check digit
			if (optCheckDigit)
			{
				sum %= 43;
				sb.Append(code39Table[sum]);
				checkDigitText = characterSet.Substring(sum, 1);
			}

			sb.Append(code39Table[43]);

			// Unlike code39, the readable text comes from filterMessage rather than the raw
			// characters.
			barcodeText = filterMessage();
		}

		#region IDisposable Members

		private void internalDispose()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				internalDispose();
			}
		}

		public void Dispose()
		{
			// Nothing is held that needs releasing, since internalDispose is empty.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#endregion
	}
}

#endregion
