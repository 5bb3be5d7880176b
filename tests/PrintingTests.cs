using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvneRia.Controls;
using EvneRia.Core;
using EvneRia.Objects;
using EvneRia.Printing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The print dialog: how the labels are laid out on the printer's sheets, and a print to the
    /// stand-in PDF printer.
    /// </summary>
    public class PrintingTests
    {
        /// <summary>
        /// Sheet sizes are in hundredths of an inch (A4 reads 827 x 1169, 0.07 mm short of
        /// 297 mm), the rest in millimetres.
        /// </summary>
        [Theory]
        [InlineData(827, 1169, 70, 37, 0, 0, 0, 0, 0, 24, 8, 3, 1, 7, 2)]
        [InlineData(827, 1169, 70, 37, 0, 0, 0, 0, 0, 25, 8, 3, 2, 0, 0)]
        [InlineData(827, 1169, 70, 37, 5, 10, 3, 2, 0, 16, 7, 2, 2, 0, 1)]
        [InlineData(827, 1169, 70, 37, 0, 0, 0, 0, 1, 10, 8, 1, 2, 1, 0)]
        [InlineData(827, 1169, 70, 99, 0, 0, 0, 0, 0, 9, 3, 3, 1, 2, 2)]
        [InlineData(827, 1169, 300, 400, 0, 0, 0, 0, 0, 3, 1, 1, 3, 0, 0)]
        [InlineData(827, 1169, 70, 37, 0, 0, 0, 0, 0, 0, 8, 3, 0, -1, -1)]
        public void Layout_FollowsSheetMarginsSpacingAndLabelSize(int paperWidth, int paperHeight, int width, int height,
            float marginLeft, float marginTop, float colSpace, float rowSpace, int printColumns, int copies,
            int rows, int columns, int pages, int lastRow, int lastColumn)
        {
            Document document = new Document("sheet") { Width = width, Height = height, MarginLeft = marginLeft, MarginTop = marginTop, ColSpace = colSpace, RowSpace = rowSpace, PrintColumns = printColumns, PrintCopies = copies };
            document.DocPageSetting = new PageSettings() { PaperSize = new PaperSize("Sheet", paperWidth, paperHeight) };
            using (DocumentPrintEngine engine = new DocumentPrintEngine())
            {
                engine.Document = document;

                Assert.Equal(new[] { rows, columns, copies, pages }, new[] { engine.Rows, engine.Columns, engine.Count, engine.PagesCount });
                Assert.All(engine.Cells, cell => Assert.True(cell.Selected));
                if (copies > 0)
                    Assert.Equal(new[] { lastRow, lastColumn }, new[] { engine.Cells[copies - 1].Row, engine.Cells[copies - 1].Column });
            }
        }

        [Fact]
        public void CellsSelector_ClickBeforeItHasAnEngine_SelectsNothing()
        {
            using (CellsSelector selector = new CellsSelector())
            {
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Dialogs.Field<Panel>(selector, "pCells"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            }
        }

        [Fact]
        public void Print_LabelsFillTheSelectedCells_OnThePdfPrinter()
        {
            DesignerTests designer = new DesignerTests();
            try
            {
                DocumentSpace space = designer.Start();
                Document document = DesignerTests.CurrentDocument(space);
                document.Width = 70;
                document.Height = 37;
                document.MarginLeft = 5;
                document.MarginTop = 10;
                document.ColSpace = 3;
                document.RowSpace = 2;
                document.PrintCopies = 16;
                document.Items.Add(new DrawRectangle(2, 2, 260, 136));
                document.Items.Add(new DrawText(10, 10, "Label"));
                document.Items.Add(new DrawBarCode(120, 40));
                string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
                string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
                DocumentPrintEngine engine = null;

                var texts = Dialogs.Run(() => DesignerTests.Click(space, "mPrint"), form =>
                {
                    engine = (DocumentPrintEngine)form;
                    // A click on the first cell of the sheet's last row (7 x 2 cells) clears it.
                    Panel cells = Dialogs.Field<Panel>(Dialogs.Field<CellsSelector>(form, "cellsSelector"), "pCells");
                    int x = (int)(cells.Width * 40 / (827 * 0.254));
                    int y = (int)(cells.Height * (10 + 6 * 39 + 18) / (1169 * 0.254));
                    typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cells, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                    Dialogs.Field<Button>(form, "btnPrint").PerformClick();
                });

                Assert.Equal(new[] { "Print" }, texts);
                Assert.Equal(new[] { 7, 2, 2 }, new[] { engine.Rows, engine.Columns, engine.PagesCount });
                Assert.False(engine.Cells[12].Selected);
                string pdf = WaitForNewFile(folder, before);
                // Each row of labels is a line of the page's text: 7 rows of 2, less the cleared
                // cell, then one row of 2 on the second sheet.
                Assert.Equal(new[] { 2, 2, 2, 2, 2, 2, 1 }, LabelsPerLine(pdf, 1));
                Assert.Equal(new[] { 2 }, LabelsPerLine(pdf, 2));
                Assert.Empty(LabelsPerLine(pdf, 3));
                // The labels' frames (0.75 pt lines) stand 5 mm + 1.5 pt (15.7 pt) in from the
                // sheet's edge; in the cleared cell's row the second column's does, 78 mm + 1.5 pt.
                Assert.Equal(new[] { 15, 15, 15, 15, 15, 15, 222 }, FirstInkPerRow(pdf, 7));
            }
            finally
            {
                designer.Dispose();
            }
        }

        internal static string WaitForNewFile(string folder, string[] before)
        {
            for (int i = 0; i < 300; i++)
            {
                string file = Directory.Exists(folder) ? Directory.GetFiles(folder).Except(before).FirstOrDefault() : null;
                if (file != null)
                {
                    // cups-pdf is done once the file stops growing.
                    long length;
                    do
                    {
                        length = new FileInfo(file).Length;
                        Thread.Sleep(500);
                    } while (length == 0 || length != new FileInfo(file).Length);
                    return file;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("no PDF in " + folder);
        }

        /// <summary>
        /// On the first page drawn at 72 dpi, the point where the ink starts on the line through
        /// the middle of each row of labels.
        /// </summary>
        private static int[] FirstInkPerRow(string pdf, int rows)
        {
            string png = Path.Combine(Path.GetTempPath(), "printing-page.png");
            Process.Start("gs", string.Format("-q -dNOPAUSE -dBATCH -dFirstPage=1 -dLastPage=1 -r72 -sDEVICE=pnggray -sOutputFile=\"{0}\" \"{1}\"", png, pdf)).WaitForExit();
            using (Bitmap page = new Bitmap(png))
            {
                return Enumerable.Range(0, rows).Select(row =>
                {
                    int y = (int)((10 + row * 39 + 18.5) * 72 / 25.4);
                    int x = 0;
                    while (x < page.Width - 1 && page.GetPixel(x, y).R > 160)
                        x++;
                    return x;
                }).ToArray();
            }
        }

        /// <summary>
        /// How many times "Label" stands on each line of the page's text (Ghostscript's text
        /// output), for the lines that hold it.
        /// </summary>
        private static int[] LabelsPerLine(string pdf, int page)
        {
            ProcessStartInfo start = new ProcessStartInfo("gs", string.Format("-q -dNOPAUSE -dBATCH -dFirstPage={0} -dLastPage={0} -sDEVICE=txtwrite -sOutputFile=- \"{1}\"", page, pdf));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process gs = Process.Start(start))
            {
                string text = gs.StandardOutput.ReadToEnd();
                gs.WaitForExit();
                return text.Split('\n').Select(line => (line.Length - line.Replace("Label", "").Length) / 5).Where(n => n > 0).ToArray();
            }
        }
    }
}
