using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvneRia.Core;

namespace EvneRia.Printing
{
    /// <summary>
    /// The print dialog of a document: label cells on the sheet, pages, printing. Placeholder
    /// until the printing issue: it holds the values CellsSelector reads and shows nothing.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class DocumentPrintEngine
    {
        private List<Cell> cells = new List<Cell>();

        public Document Document { get; set; }

        /// <summary>
        /// Sheet layout taken from the document; null until one is set.
        /// </summary>
        public PrintFormat Format { get; set; }

        public List<Cell> Cells
        {
            get { return cells; }
        }

        public int Count
        {
            get { return cells.Count; }
        }

        public int Rows { get; set; }

        public int Columns { get; set; }

        public int DocumentsPerPage
        {
            get { return Rows * Columns; }
        }

        public int PagesCount { get; set; }

        public event EventHandler ParametersChanged;

        protected void OnParametersChanged()
        {
            if (ParametersChanged != null)
                ParametersChanged(this, EventArgs.Empty);
        }

        public DialogResult ShowDialog()
        {
            return DialogResult.Cancel;
        }
    }
}
