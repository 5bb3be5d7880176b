/*
 * Shows one page of a print layout at a time as a scaled sketch, and toggles a cell's selection on
 * a left click. pCells_Paint works out the zoom, cell sizes and separator sizes and keeps them in
 * fields. RectFromCell and the click hit test reuse those fields, so they match the last paint.
 * currentPage moves with the arrow buttons and goes back to the first page when the engine reports
 * new parameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvneRia.Printing
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class CellsSelector : UserControl
    {
        private DocumentPrintEngine _printEngine;
        /// <summary>
        /// Set by pCells_Paint. Until the first paint these are 0, so every cell rectangle is empty
        /// and clicks find no cell.
        /// </summary>
        private int cellHeight;
        private int cellWidth;
        private int rowsSep;
        private int colsSep;
        private double zoomFactorX = 1;
        private double zoomFactorY = 1;
        private int currentPage = 0;

        public CellsSelector()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                               ControlStyles.DoubleBuffer, true);
            pCells.Paint += new PaintEventHandler(pCells_Paint);
            pCells.MouseClick += new MouseEventHandler(pCells_MouseClick);
        }

        void pCells_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            Cell cell = GetCellFromPoint(e.X, e.Y);
            if (cell == null) return;
            cell.Selected = !cell.Selected;
            Redraw();
        }

        private Cell GetCellFromPoint(int x, int y)
        {
            if (PrintEngine == null || PrintEngine.Count == 0) return null;
            // Scans only the current page's slice of Cells. With 6 documents per page, page 1
            // covers indices 6 to 11, and the scan stops early at Count.
            for (int i = currentPage * PrintEngine.DocumentsPerPage; i < (currentPage + 1) * PrintEngine.DocumentsPerPage; i++)
            {
                if (i >= PrintEngine.Count) return null;
                Cell cell = PrintEngine.Cells[i];
                if (RectFromCell(cell).Contains(new Point(x, y)))
                    return cell;
            }
            return null;
        }

        void pCells_Paint(object sender, PaintEventArgs e)
        {
            if (PrintEngine == null || (PrintEngine.Format == null && PrintEngine.Columns == 0) || PrintEngine.Rows == 0) return;
            // PrintableArea and the separators are scaled as millimetres, while paper size and
            // margins are scaled as hundredths of an inch.
            double mm2px = Core.MeasureUnit.SystemDPI / 25.4;
            double hundredths2px = Core.MeasureUnit.SystemDPI / 100;
            double panelWidth = pCells.Width;
            double paperWidth = Core.MeasureUnit.SystemDPI * PrintEngine.Format.PageSettings.PaperSize.Width / 100.0;
            // Horizontal and vertical zoom are separate, so the paper fills the panel and its
            // proportions may stretch. With a SystemDPI of 96, a paper width of 850 is 816 px, and
            // a 238 px panel gives a zoom of about 0.29.
            zoomFactorX = panelWidth / paperWidth;
            double panelHeight = pCells.Height;
            double paperHeight = Core.MeasureUnit.SystemDPI * PrintEngine.Format.PageSettings.PaperSize.Height / 100.0;
            zoomFactorY = panelHeight / paperHeight;
            // The area inside the margins is split evenly among the rows, and below among the
            // columns. RectFromCell adds the separators on top of these sizes.
            cellHeight = Convert.ToInt32((PrintEngine.Format.PageSettings.PaperSize.Height - PrintEngine.Format.PageSettings.Margins.Top - PrintEngine.Format.PageSettings.Margins.Bottom) * zoomFactorY * hundredths2px / PrintEngine.Rows);
            cellWidth = Convert.ToInt32((PrintEngine.Format.PageSettings.PaperSize.Width - PrintEngine.Format.PageSettings.Margins.Left - PrintEngine.Format.PageSettings.Margins.Right) * zoomFactorX * hundredths2px / PrintEngine.Columns);
            rowsSep = Convert.ToInt32(PrintEngine.Format.RowsSepHeight * zoomFactorY * mm2px);
            colsSep = Convert.ToInt32(PrintEngine.Format.ColumnsSepWidth * zoomFactorX * mm2px);

            Rectangle rec = PrintEngine.Format.PrintableArea;
            rec.X = Convert.ToInt32(rec.X * mm2px * zoomFactorX);
            rec.Y = Convert.ToInt32(rec.Y * zoomFactorY * mm2px);            
            rec.Height = cellHeight * PrintEngine.Rows;
            rec.Width = cellWidth * PrintEngine.Columns;
            e.Graphics.DrawRectangle(Pens.Gray, rec);

            if (PrintEngine.Count == 0) return;
            for (int i = currentPage * PrintEngine.DocumentsPerPage; i < (currentPage + 1) * PrintEngine.DocumentsPerPage; i++)
            {
                if (i >= PrintEngine.Count) return;
                DrawCell(e, PrintEngine.Cells[i]);
            }
        }

        internal void Redraw()
        {
            // Painting first through a temporary Graphics refreshes the stored layout fields.
            // Refresh then repaints the panel through its Paint event.
            using (Graphics g = pCells.CreateGraphics())
                pCells_Paint(pCells, new PaintEventArgs(g, pCells.ClientRectangle));
            pCells.Refresh();
        }

        private void DrawCell(PaintEventArgs e, Cell cell)
        {
            Rectangle rect = RectFromCell(cell);      
            e.Graphics.DrawRectangle(Pens.Gray, rect);
            if (cell.Selected)
            {
                // Inset by one pixel so the gray outline stays visible on the top and left edges.
                e.Graphics.FillRectangle(Brushes.Blue, new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 1, rect.Height - 1));
            }
        }

        private Rectangle RectFromCell(Cell cell)
        {
            // Column 2 with cellWidth 90 and colsSep 5 starts 190 px right of the scaled
            // printable-area offset.
            return new Rectangle()
                {
                    X = cell.Column * (cellWidth + colsSep) + Convert.ToInt32(PrintEngine.Format.PrintableArea.X * Core.MeasureUnit.SystemDPI / 25.4 * zoomFactorX),
                    Y = cell.Row * (cellHeight + rowsSep) + Convert.ToInt32(PrintEngine.Format.PrintableArea.Y * Core.MeasureUnit.SystemDPI / 25.4 * zoomFactorY),
                    Width = cellWidth, 
                    Height = cellHeight
                };
        }

        public DocumentPrintEngine PrintEngine
        {
            get { return _printEngine; }
            set
            {
                if (_printEngine != value)
                {
                    // The engine given up no longer drives this control.
                    if (_printEngine != null)
                        _printEngine.ParametersChanged -= new EventHandler(_printEngine_ParametersChanged);
                    _printEngine = value;
                    if (_printEngine != null)
                        _printEngine.ParametersChanged += new EventHandler(_printEngine_ParametersChanged);
                }
            }
        }

        void _printEngine_ParametersChanged(object sender, EventArgs e)
        {
            // Back to the first page, since the old page number may not exist under the new
            // parameters.
            currentPage = 0;
            SetPagesStatus();
            Redraw();
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            currentPage++;
            SetPagesStatus();
        }

        private void SetPagesStatus()
        {
            // One-based for display, or 0 when there are no pages. With 3 pages and currentPage 2
            // the label reads "Page 3/3" and Next is disabled, which keeps the buttons from
            // leaving the range. PrintEngine must be set.
            int pg = currentPage + 1;
            if (PrintEngine.PagesCount == 0) pg = 0;
            lCurrentPage.Text = string.Format("Page {0}/{1}  ", pg.ToString(), PrintEngine.PagesCount.ToString());
            if (pg >= PrintEngine.PagesCount) btNext.Enabled = false;
            else btNext.Enabled = true;
            if (currentPage > 0) btPrevious.Enabled = true;
            else btPrevious.Enabled = false;
            Redraw();
        }

        private void btPrevious_Click(object sender, EventArgs e)
        {
            currentPage--;
            SetPagesStatus();
        }
    }
}
