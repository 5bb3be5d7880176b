using System;

namespace BarcodeLib
{
    /// <summary>
    /// A symbology encoder: the text to encode, its encoded value and its names.
    /// </summary>
    internal interface IBarCode
    {
        string Text { get; set; }

        /// <summary>
        /// Takes Text as the data to encode; call it again after every change to Text.
        /// </summary>
        void Init();

        string Encoded_Value { get; }

        string FontName { get; }

        string DisplayName { get; }

        TYPE BarcodeType { get; }

        bool IsValidCode(string value);

        string GetText(string value);
    }
}
