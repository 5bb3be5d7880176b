using System.Drawing;
using System.Drawing.Printing;

namespace EvneRia.Printing
{
    /// <summary>
    /// How labels sit on a sheet: the printer page, whose margins frame the labels, the gaps
    /// between rows and columns (mm) and the printable area, whose X and Y are the left and top
    /// margins and whose size is the labels' with their gaps (mm).
    /// </summary>
    public class PrintFormat
    {
        public PageSettings PageSettings { get; set; }

        public float RowsSepHeight { get; set; }

        public float ColumnsSepWidth { get; set; }

        public Rectangle PrintableArea { get; set; }
    }
}
