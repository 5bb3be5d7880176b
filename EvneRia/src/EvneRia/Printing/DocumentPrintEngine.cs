using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using EvneRia.Core;
using EvneRia.Data;
using EvneRia.Objects;

namespace EvneRia.Printing
{
    /// <summary>
    /// The print dialog of a document: the label cells of a sheet of the chosen printer, shown
    /// page by page in a CellsSelector, where a click leaves a cell empty. Print prints the label
    /// in every selected cell; a data-bound document's labels take its records in turn.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class DocumentPrintEngine : Form
    {
        private Document document;
        private PageSettings pageSettings;
        private PrintFormat format;
        private List<Cell> cells = new List<Cell>();
        private int rows;
        private int columns;

        /// <summary>
        /// The index of the next cell to print.
        /// </summary>
        private int nextCell;

        public DocumentPrintEngine()
        {
            InitializeComponent();
            foreach (string printer in PrinterSettings.InstalledPrinters)
                cmbPrinter.Items.Add(printer);
            cellsSelector.PrintEngine = this;
        }

        #region Properties
        /// <summary>
        /// The document to print. Setting it takes its printer page and lays the labels out
        /// anew.
        /// </summary>
        public Document Document
        {
            get { return document; }
            set
            {
                document = value;
                pageSettings = document.DocPageSetting;
                if (pageSettings != null)
                    cmbPrinter.SelectedItem = pageSettings.PrinterSettings.PrinterName;
                CalculateLayout();
            }
        }

        /// <summary>
        /// The sheet; null when there is no printer page.
        /// </summary>
        public PrintFormat Format
        {
            get { return format; }
        }

        /// <summary>
        /// One cell per label, page after page, in rows from the top left.
        /// </summary>
        public List<Cell> Cells
        {
            get { return cells; }
        }

        /// <summary>
        /// The number of labels.
        /// </summary>
        public int Count
        {
            get { return cells.Count; }
        }

        /// <summary>
        /// Label rows on a sheet.
        /// </summary>
        public int Rows
        {
            get { return rows; }
        }

        /// <summary>
        /// Label columns on a sheet: the document's PrintColumns, or as many as fit when it is 0.
        /// </summary>
        public int Columns
        {
            get { return columns; }
        }

        public int DocumentsPerPage
        {
            get { return Rows * Columns; }
        }

        /// <summary>
        /// The sheets the labels take.
        /// </summary>
        public int PagesCount
        {
            get { return DocumentsPerPage == 0 ? 0 : (Count + DocumentsPerPage - 1) / DocumentsPerPage; }
        }
        #endregion

        /// <summary>
        /// Raised when the layout has been worked out again.
        /// </summary>
        public event EventHandler ParametersChanged;

        protected void OnParametersChanged()
        {
            if (ParametersChanged != null)
                ParametersChanged(this, EventArgs.Empty);
        }

        #region Layout
        /// <summary>
        /// Lays the labels out on the printer page: as many columns (unless PrintColumns is
        /// set) and rows as fit after the left and top margins with the gaps between labels, and
        /// one selected cell for each of the PrintCopies labels, or for a data-bound document for
        /// each record. Counting the records reads them, for printing, until the dialog closes.
        /// </summary>
        private void CalculateLayout()
        {
            cells.Clear();
            format = null;
            rows = 0;
            columns = 0;
            if (pageSettings != null)
            {
                // PaperSize is in hundredths of an inch, the document in millimetres.
                double paperWidth = pageSettings.PaperSize.Width * 0.254;
                double paperHeight = pageSettings.PaperSize.Height * 0.254;
                columns = document.PrintColumns > 0 ? document.PrintColumns : Fit(paperWidth - document.MarginLeft, document.Width, document.ColSpace);
                rows = Fit(paperHeight - document.MarginTop, document.Height, document.RowSpace);

                // CellsSelector shares the room inside the page's margins among the cells, so
                // the margins frame the cells alone.
                format = new PrintFormat();
                format.PageSettings = (PageSettings)pageSettings.Clone();
                int left = Hundredths(document.MarginLeft);
                int top = Hundredths(document.MarginTop);
                format.PageSettings.Margins = new Margins(left, Math.Max(0, pageSettings.PaperSize.Width - left - Hundredths(columns * document.Width)),
                    top, Math.Max(0, pageSettings.PaperSize.Height - top - Hundredths(rows * document.Height)));
                format.RowsSepHeight = document.RowSpace;
                format.ColumnsSepWidth = document.ColSpace;
                format.PrintableArea = new Rectangle(Convert.ToInt32(document.MarginLeft), Convert.ToInt32(document.MarginTop),
                    Convert.ToInt32(columns * document.Width + (columns - 1) * document.ColSpace), Convert.ToInt32(rows * document.Height + (rows - 1) * document.RowSpace));

                int labels = document.IsDataBound() ? document.DataSource.RowsCount : document.PrintCopies;
                for (int i = 0; i < labels; i++)
                    cells.Add(new Cell() { Row = i % DocumentsPerPage / columns, Column = i % columns, Selected = true });
            }
            btnPrint.Enabled = Count > 0;
            OnParametersChanged();
        }

        /// <summary>
        /// How many labels of the size, with the space between two, fit in the room; at least
        /// one. PaperSize rounds to a hundredth of an inch, so the room may read up to 0.127 mm
        /// short.
        /// </summary>
        private static int Fit(double room, double size, double space)
        {
            return Math.Max(1, (int)Math.Floor((room + 0.127 + space) / (size + space)));
        }

        private static int Hundredths(double millimeters)
        {
            return Convert.ToInt32(millimeters / 0.254);
        }

        private void cmbPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            string printer = (string)cmbPrinter.SelectedItem;
            if (pageSettings == null || pageSettings.PrinterSettings.PrinterName != printer)
            {
                pageSettings = Helper.GetPrinterPageInfo(printer);
                CalculateLayout();
            }
        }
        #endregion

        #region Printing
        /// <summary>
        /// Prints the labels on the chosen printer and closes the dialog.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            using (PrintDocument printDocument = new PrintDocument())
            {
                printDocument.DocumentName = document.Name;
                printDocument.PrinterSettings = format.PageSettings.PrinterSettings;
                printDocument.DefaultPageSettings = format.PageSettings;
                printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
                nextCell = 0;
                printDocument.Print();
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Prints one sheet: the label in each selected cell of the page; the others stay empty.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // Mono places printed text in points whatever the page unit, so the page is drawn in
            // points, from the sheet's corner rather than the printer's hard margin. Mono's GDI+
            // also cuts rotated shapes short under a clip.
            g.PageUnit = GraphicsUnit.Point;
            g.PageScale = 1;
            g.ResetTransform();
            g.TranslateTransform(-e.PageSettings.HardMarginX * 0.72f, -e.PageSettings.HardMarginY * 0.72f);
            g.ResetClip();
            int end = Math.Min(Count, nextCell + DocumentsPerPage);
            for (; nextCell < end; nextCell++)
            {
                if (cells[nextCell].Selected)
                    PrintLabel(g, cells[nextCell]);
            }
            e.HasMorePages = nextCell < Count;
        }

        /// <summary>
        /// Draws the document's label in the cell: its shapes, in pixels at SystemDPI, scaled to
        /// the page's points and moved to the cell, whole labels and gaps past the margins. A
        /// data-bound label shows the current record, and the next label the next one.
        /// </summary>
        private void PrintLabel(Graphics g, Cell cell)
        {
            GraphicsState state = g.Save();
            float x = document.MarginLeft + cell.Column * (document.Width + document.ColSpace);
            float y = document.MarginTop + cell.Row * (document.Height + document.RowSpace);
            g.TranslateTransform(x * 72 / 25.4f, y * 72 / 25.4f);
            float scale = (float)(72 / MeasureUnit.SystemDPI);
            g.ScaleTransform(scale, scale);
            if (document.IsDataBound())
            {
                DrawRecord(g);
                document.DataSource.MoveNext();
            }
            else
                document.Items.Draw(g);
            g.Restore(state);
        }

        /// <summary>
        /// Draws the shapes, each text and bar code bound to a field showing the current record's
        /// value, then gives them their own text or data back.
        /// </summary>
        private void DrawRecord(Graphics g)
        {
            DataSource source = document.DataSource;
            List<Action> restore = new List<Action>();
            foreach (DrawObject o in document.Items)
            {
                DrawText text = o as DrawText;
                DrawBarCode barCode = o as DrawBarCode;
                if (text != null && !string.IsNullOrEmpty(text.DataField))
                {
                    string own = text.Text;
                    text.Text = source.GetValue(text.DataField);
                    restore.Add(() => text.Text = own);
                }
                else if (barCode != null && !string.IsNullOrEmpty(barCode.DataField))
                {
                    string own = barCode.Data;
                    Rectangle rectangle = barCode.Rectangle;
                    Size size = barCode.GetBarCode().Size;
                    barCode.Data = source.GetValue(barCode.DataField);
                    // New data sizes the shape to its symbol; the record's symbol is scaled as
                    // the shape scales its own.
                    barCode.Rectangle = new Rectangle(rectangle.Location, new Size(barCode.Rectangle.Width * rectangle.Width / size.Width,
                        barCode.Rectangle.Height * rectangle.Height / size.Height));
                    restore.Add(() => { barCode.Data = own; barCode.Rectangle = rectangle; });
                }
            }
            document.Items.Draw(g);
            foreach (Action action in restore)
                action();
        }

        /// <summary>
        /// Lets go of the records that the layout, when it made the sheet, read for a data-bound
        /// document.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (format != null && document.IsDataBound())
                document.DataSource.EndInitialize();
        }
        #endregion
    }
}
