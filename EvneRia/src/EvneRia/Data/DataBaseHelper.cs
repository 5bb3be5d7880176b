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

        /// <summary>
        /// Lists the names a shape can be bound to: an empty one (not bound), then, when Document
        /// is data-bound, the fields of its data source. A data source that cannot be read adds no
        /// field, and its error is shown.
        /// </summary>
        public static void FillFields(ComboBox list)
        {
            list.Items.Add(string.Empty);
            if (_document == null || !_document.IsDataBound()) return;
            try
            {
                foreach (Column column in _document.DataSource.GetFields())
                    list.Items.Add(column);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Data source", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
