/*
 * Passes caller-supplied text through unchanged as a QR barcode value. Init copies Text into the
 * inherited Raw_Data, and Encoded_Value and GetText both read Raw_Data back, so Init must run
 * after Text is set for either of them to see it.
 */
using System;
using System.Runtime.InteropServices;

namespace BarcodeLib
{
    [ComVisible(true), Serializable()]
    internal class QR : BarcodeCommon, IBarCode
    {
        private string _text;

        public string Text { get { return _text; } set { _text = value; } }

        #region Constructor (s)

        public QR()
        {
        }

        public void Init()
        {
            Raw_Data = Text; 
        }

        #endregion Constructors

        #region Methods

        private string Encode_QR()
        {
            // Only an empty string reaches Error here; a null Raw_Data skips this check.
            if (Raw_Data == "") Error("QR: character required)");
            return Raw_Data;
        }

        #endregion Methods

        #region IBarCode Members

        public string Encoded_Value
        {
            get { return Encode_QR(); }
        }

        public string FontName
        {
            get { return "QR"; }
        }

        public string DisplayName
        {
            get { return "QR"; }
        }

        public BarcodeLib.TYPE BarcodeType
        {
            get { return TYPE.QR; }
        }

        /// <summary>
        /// Check is string have perform symbology
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsValidCode(String value)
        {
            // A null value is not equal to "", so it counts as valid.
            if (value == "") return false;
            return true;
        }

        public string GetText(string value)
        {
            // The argument is ignored; the result is whatever Init last copied into Raw_Data.
            return Raw_Data;
        }

        #endregion Constructor
    }
}
