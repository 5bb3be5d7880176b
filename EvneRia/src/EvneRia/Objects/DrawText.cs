using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using EvneRia.Objects.Editors;

namespace EvneRia.Objects
{
    /// <summary>
    /// A line of text at Location in Font and Color. Its box is the measured text; pulling a
    /// handle scales the font with the box height.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public class DrawText : DrawObject
    {
        private string text;
        private Font font;
        private PointF location;
        [OptionalField]
        private string dataField;

        public DrawText()
            : this(0, 0, "Text")
        {
        }

        public DrawText(float x, float y, string text)
        {
            this.text = text;
            font = new Font("Arial", 12);
            location = new PointF(x, y);
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// The field of the document's data source whose value is printed instead of Text;
        /// empty or null when the text is not bound. Files saved before it load without it.
        /// </summary>
        public string DataField
        {
            get { return dataField; }
            set { dataField = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public PointF Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// The text's box: Location and the measured size, rounded up to whole pixels.
        /// </summary>
        public Rectangle Rectangle
        {
            get
            {
                using (Bitmap bitmap = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    Size size = Size.Ceiling(g.MeasureString(text, font));
                    return new Rectangle(Point.Truncate(location), size);
                }
            }
        }

        public override IDrawObjectEditor GetEditor()
        {
            return new FrmTextEditor();
        }

        public override Rectangle GetBounds()
        {
            return Rectangle;
        }

        /// <summary>
        /// Puts the text at the box's corner and sizes the font by the ratio of the heights.
        /// </summary>
        protected override void SetBounds(Rectangle r)
        {
            Rectangle old = Rectangle;
            r = DrawRectangle.GetNormalizedRectangle(r);
            if (r.Height > 0 && old.Height > 0)
                font = new Font(font.FontFamily, Math.Max(1f, font.Size * r.Height / old.Height), font.Style);
            location = r.Location;
        }

        public override void Move(int dx, int dy)
        {
            location = new PointF(location.X + dx, location.Y + dy);
        }

        public override void Draw(Graphics g)
        {
            GraphicsState state = g.Save();
            g.MultiplyTransform(GetRotation());
            using (Brush brush = new SolidBrush(Color))
                g.DrawString(text, font, brush, location);
            g.Restore(state);
        }
    }
}
