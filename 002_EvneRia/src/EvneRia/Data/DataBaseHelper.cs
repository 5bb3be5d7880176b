using System.Windows.Forms;
using EvneRia.Core;
using System.Xml.XPath;





namespace EvneRia.Data
{
    public static class DataBaseHelper
    {
        /// <summary>
        /// Held apart from Helper.Document; setting one does not update the other.
        /// </summary>
        private static Document _document;

        public static Document Document
        {
            get { return _document; }
            set { _document = value; }
        }
    }
}
