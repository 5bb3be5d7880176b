using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using BarCodes;
using EvneRia.Core;
using EvneRia.Objects.Editors;

namespace EvneRia.Objects
{
    /// <summary>
    /// A 1D bar code. It keeps its settings and draws through a BarCodes1D control made from
    /// them, which is not saved and is made again when needed. The symbol is stretched to fill
    /// Rectangle; a change of setting gives the rectangle the symbol's own size again.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public class DrawBarCode : DrawObject
    {
        private Rectangle rectangle;
        private Symbology symbology = Symbology.Code39;
        private string data = TestData.GetTestData((int)Symbology.Code39);
        private bool textVisible = true;
        private float barcodeHeight = 20.0f;
        [OptionalField]
        private string dataField;

        [NonSerialized]
        private BarCodes1D barcode;

        public DrawBarCode()
            : this(0, 0)
        {
        }

        /// <summary>
        /// A Code 39 symbol of the test data with its top left corner at the point.
        /// </summary>
        public DrawBarCode(int x, int y)
        {
            rectangle = new Rectangle(new Point(x, y), GetBarCode().Size);
        }

        #region Properties
        public Rectangle Rectangle
        {
            get { return rectangle; }
            set { rectangle = value; }
        }

        public Symbology Symbology
        {
            get { return symbology; }
            set { symbology = value; Reset(); }
        }

        public string Data
        {
            get { return data; }
            set { data = value; Reset(); }
        }

        /// <summary>
        /// The field of the document's data source whose value is printed instead of Data;
        /// empty or null when the bar code is not bound. Files saved before it load without it.
        /// </summary>
        public string DataField
        {
            get { return dataField; }
            set { dataField = value; }
        }

        public bool TextVisible
        {
            get { return textVisible; }
            set { textVisible = value; Reset(); }
        }

        /// <summary>
        /// Height of the bars in millimetres.
        /// </summary>
        public float BarcodeHeight
        {
            get { return barcodeHeight; }
            set { barcodeHeight = value; Reset(); }
        }
        #endregion

        /// <summary>
        /// The control that encodes and draws the symbol, made from the settings on first use.
        /// </summary>
        public BarCodes1D GetBarCode()
        {
            if (barcode == null)
            {
                barcode = new BarCodes1D();
                barcode.UseTestData = false;
                barcode.Symbology = symbology;
                barcode.BarcodeData = data;
                barcode.TextVisible = textVisible;
                barcode.BarcodeHeight = barcodeHeight;
            }
            return barcode;
        }

        /// <summary>
        /// Drops the control, so the next use encodes the new settings, and takes the symbol's
        /// size.
        /// </summary>
        private void Reset()
        {
            barcode = null;
            rectangle.Size = GetBarCode().Size;
        }

        public override IDrawObjectEditor GetEditor()
        {
            return new FrmBarCodeEditor();
        }

        public override Rectangle GetBounds()
        {
            return rectangle;
        }

        protected override void SetBounds(Rectangle r)
        {
            rectangle = r;
        }

        public override void Normalize()
        {
            rectangle = DrawRectangle.GetNormalizedRectangle(rectangle);
        }

        public override void Move(int dx, int dy)
        {
            rectangle.Offset(dx, dy);
        }

        /// <summary>
        /// BarCodes1D.Print draws in millimetres, switching the page unit to them. The world
        /// transform is therefore set so that a millimetre of the symbol lands where the
        /// stretched symbol's pixels would, whatever the zoom, rotation and page unit in force.
        /// </summary>
        public override void Draw(Graphics g)
        {
            BarCodes1D bc = GetBarCode();
            if (!bc.IsValidBarcode())
                return;
            bc.BarcodeColor = Color;
            bc.BarcodeTextColor = Color;
            Rectangle r = DrawRectangle.GetNormalizedRectangle(rectangle);
            GraphicsState state = g.Save();
            g.MultiplyTransform(GetRotation());
            float pageToDevice = PageUnitToDevice(g);
            Matrix matrix = g.Transform;
            matrix.Translate(r.X, r.Y);
            float millimeter = (float)(MeasureUnit.SystemDPI / 25.4);
            matrix.Scale(millimeter * r.Width / bc.Width, millimeter * r.Height / bc.Height);
            g.PageUnit = GraphicsUnit.Millimeter;
            g.PageScale = 1;
            float factor = pageToDevice / PageUnitToDevice(g);
            matrix.Scale(factor, factor, MatrixOrder.Append);
            g.Transform = matrix;
            bc.Print(g, GetSymbolOffset(bc));
            g.Restore(state);
        }

        /// <summary>
        /// Device pixels per page unit. Display counts as a device pixel, as on a screen, so a
        /// printer's Graphics should be given another unit before shapes are drawn on it.
        /// </summary>
        private static float PageUnitToDevice(Graphics g)
        {
            float unitsPerInch;
            switch (g.PageUnit)
            {
                case GraphicsUnit.Point: unitsPerInch = 72; break;
                case GraphicsUnit.Inch: unitsPerInch = 1; break;
                case GraphicsUnit.Document: unitsPerInch = 300; break;
                case GraphicsUnit.Millimeter: unitsPerInch = 25.4f; break;
                default: return g.PageScale;
            }
            return g.DpiX / unitsPerInch * g.PageScale;
        }

        /// <summary>
        /// Where the control itself starts the symbol, in millimetres: after the quiet zone
        /// (ten modules, at least 2.54 mm), the top margin, and for ITF-14 its bearer bar.
        /// </summary>
        private static PointF GetSymbolOffset(BarCodes1D bc)
        {
            float x = Math.Max(bc.ElementXDimension * bc.Multiplier * 10, 2.54f);
            if (bc.Symbology == Symbology.ITF14 && bc.BearerBars)
                x += bc.TopBottomMargin + bc.ElementXDimension * bc.Multiplier * 4.7f;
            return new PointF(x, bc.TopBottomMargin);
        }
    }
}
