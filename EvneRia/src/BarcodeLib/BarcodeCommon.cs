using System;

namespace BarcodeLib
{
    /// <summary>
    /// Base of the symbology encoders: holds the data to encode and reports encoding errors.
    /// </summary>
    [Serializable()]
    internal abstract class BarcodeCommon
    {
        /// <summary>
        /// The data to encode, set by the encoder's Init.
        /// </summary>
        protected string Raw_Data = "";

        /// <summary>
        /// Stops the encoding: the data cannot be encoded, for the reason given.
        /// </summary>
        protected void Error(string ErrorMessage)
        {
            throw new Exception(ErrorMessage);
        }
    }
}
