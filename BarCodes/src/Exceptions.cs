/*
 * Three serializable exception types report a bad barcode message. InvalidDataException and
 * InvalidDataFormatException put a fixed base text, then a newline, before any message given;
 * InvalidDataLengthException keeps the message as passed.
 */
using System;
using System.Runtime.Serialization;

#region Exceptions

namespace BarCodes
{
	/// <summary>
	/// It is thrown, when "data errors" are found.
	/// </summary>
	[Serializable]
	public class InvalidDataException : Exception
	{
		#region Fields

		/// <summary>
		/// Shared by every instance; each public constructor starts Message with it.
		/// </summary>
		static string baseMessage = "Invalid data found in the barcode message.";

		#endregion

		#region Constructors

		/// <summary>
		/// Deserialization restores the stored Message, so the base text is not added a second
		/// time.
		/// </summary>
		protected InvalidDataException(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		/// For example "x" gives a Message of the base text, a newline, then "x".
		/// </summary>
		public InvalidDataException(string message, Exception innerException) : 
			base(baseMessage + System.Environment.NewLine + message, innerException) {}

		public InvalidDataException(string message) : 
			base(baseMessage + System.Environment.NewLine + message) {}

		/// <summary>
		/// The encoders throw this form when a character is outside the allowed range, such as a
		/// non-digit in Code 2 of 5 or MSI.
		/// </summary>
		public InvalidDataException() : base(baseMessage) {}

		#endregion
	}

	/// <summary>
	/// It is thrown, when the data length is invalid.
	/// </summary>
	[Serializable]
	public class InvalidDataLengthException : Exception
	{
		protected InvalidDataLengthException(SerializationInfo info, StreamingContext context) : base(info, context) {}

		public InvalidDataLengthException(string message, Exception innerException) : base(message, innerException) {}

		/// <summary>
		/// The ITF-14 length check uses this form, so its text is the whole Message.
		/// </summary>
		public InvalidDataLengthException(string message) : base(message) {}

		/// <summary>
		/// The runtime's default message applies.
		/// </summary>
		public InvalidDataLengthException() : base() {}
	}


	/// <summary>
	/// It is thrown, when data format error found in the barcode message.
	/// </summary>
	[Serializable]
	public class InvalidDataFormatException : Exception
	{
		#region Fields

		static string baseMessage = "Data format error in the barcode message.";

		#endregion

		#region Constructors

		protected InvalidDataFormatException(SerializationInfo info, StreamingContext context) : base(info, context) {}

		public InvalidDataFormatException(string message, Exception innerException) :
			base (baseMessage + System.Environment.NewLine + message, innerException) {}

		public InvalidDataFormatException(string message) : base(baseMessage + System.Environment.NewLine + message) {}

		public InvalidDataFormatException() : base(baseMessage) {}

		#endregion
	}
}

#endregion
