using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using EvneRia.Core;
using EvneRia.Objects.Editors;

namespace EvneRia.Objects
{
    /// <summary>
    /// Base of every shape on a label. Coordinates are pixels at MeasureUnit.SystemDPI and zoom
    /// 1. Handles are numbered from 1; the last one (HandleCount) turns the shape, the others
    /// resize it. A shape rotates by Angle degrees (clockwise) about the centre of its
    /// normalized bounds, and handles and hit tests work in its unrotated space.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public abstract class DrawObject
    {
        #region Fields
        /// <summary>
        /// Side of a handle square, in pixels.
        /// </summary>
        protected const int HandleSize = 7;

        /// <summary>
        /// How far the rotation handle sits below the shape.
        /// </summary>
        protected const int RotationHandleDistance = 20;

        [NonSerialized]
        private bool selected;
        [NonSerialized]
        private bool cut;
        [NonSerialized]
        private bool goupSellection;
        [NonSerialized]
        private GraphicsList parent;

        private Color color = Color.Black;
        private int penWidth = 1;
        private float angle;
        private bool locked;
        #endregion

        [field: NonSerialized]
        public event EventHandler SelectChanged;

        #region Properties
        public bool Selected
        {
            get { return selected; }
        }

        public bool Cut
        {
            get { return cut; }
        }

        /// <summary>
        /// Set when the shape was selected together with others.
        /// </summary>
        public bool GoupSellection
        {
            get { return goupSellection; }
            set { goupSellection = value; }
        }

        /// <summary>
        /// The list that holds the shape; not saved, GraphicsList sets it again.
        /// </summary>
        public GraphicsList Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Pen colour (the text colour of a text).
        /// </summary>
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public int PenWidth
        {
            get { return penWidth; }
            set { penWidth = value; }
        }

        /// <summary>
        /// Rotation in degrees, clockwise on screen, in [0, 360).
        /// </summary>
        public float Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>
        /// A locked shape can be selected but not moved, resized or turned with the mouse.
        /// </summary>
        public bool Locked
        {
            get { return locked; }
            set { locked = value; }
        }

        /// <summary>
        /// Resize handles plus the rotation handle, which is the last.
        /// </summary>
        public virtual int HandleCount
        {
            get { return 9; }
        }
        #endregion

        #region Abstract and virtual members
        public abstract void Draw(Graphics g);

        /// <summary>
        /// Unrotated bounds. For shapes kept as a rectangle this is the rectangle as dragged, so
        /// width or height may be negative until Normalize runs.
        /// </summary>
        public abstract Rectangle GetBounds();

        public abstract void Move(int dx, int dy);

        /// <summary>
        /// Gives the shape new bounds; the box handles of MoveHandleTo end here.
        /// </summary>
        protected virtual void SetBounds(Rectangle rectangle)
        {
        }

        /// <summary>
        /// Makes width and height positive after a resize.
        /// </summary>
        public virtual void Normalize()
        {
        }

        /// <summary>
        /// The form that edits this shape's properties, or null when it has none.
        /// </summary>
        public virtual IDrawObjectEditor GetEditor()
        {
            return null;
        }

        /// <summary>
        /// True when the point (in the shape's unrotated space) is on the shape.
        /// </summary>
        protected virtual bool PointInObject(Point point)
        {
            return DrawRectangle.GetNormalizedRectangle(GetBounds()).Contains(point);
        }

        /// <summary>
        /// Handle positions: 1 top left, then clockwise round the box to 8 left middle, and the
        /// rotation handle below the bottom middle.
        /// </summary>
        public virtual Point GetHandle(int handleNumber)
        {
            Rectangle r = GetBounds();
            int xCenter = r.X + r.Width / 2;
            int yCenter = r.Y + r.Height / 2;
            switch (handleNumber)
            {
                case 1: return new Point(r.Left, r.Top);
                case 2: return new Point(xCenter, r.Top);
                case 3: return new Point(r.Right, r.Top);
                case 4: return new Point(r.Right, yCenter);
                case 5: return new Point(r.Right, r.Bottom);
                case 6: return new Point(xCenter, r.Bottom);
                case 7: return new Point(r.Left, r.Bottom);
                case 8: return new Point(r.Left, yCenter);
                default: return new Point(xCenter, DrawRectangle.GetNormalizedRectangle(r).Bottom + RotationHandleDistance);
            }
        }

        /// <summary>
        /// Moves a box handle to the point, or turns the shape when it is the rotation handle so
        /// that the handle points at the point.
        /// </summary>
        public virtual void MoveHandleTo(Point point, int handleNumber)
        {
            if (handleNumber == HandleCount)
            {
                Rotate(point);
                return;
            }
            point = ToObjectSpace(point);
            Rectangle r = GetBounds();
            int left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            switch (handleNumber)
            {
                case 1: left = point.X; top = point.Y; break;
                case 2: top = point.Y; break;
                case 3: right = point.X; top = point.Y; break;
                case 4: right = point.X; break;
                case 5: right = point.X; bottom = point.Y; break;
                case 6: bottom = point.Y; break;
                case 7: left = point.X; bottom = point.Y; break;
                case 8: left = point.X; break;
            }
            SetBounds(new Rectangle(left, top, right - left, bottom - top));
        }

        public virtual Cursor GetHandleCursor(int handleNumber)
        {
            switch (handleNumber)
            {
                case 1: case 5: return Cursors.SizeNWSE;
                case 2: case 6: return Cursors.SizeNS;
                case 3: case 7: return Cursors.SizeNESW;
                case 4: case 8: return Cursors.SizeWE;
                default: return Cursors.Hand;
            }
        }
        #endregion

        #region Selection, hit test and rotation
        public void SetSelectedState(bool value)
        {
            if (selected == value)
                return;
            selected = value;
            if (SelectChanged != null)
                SelectChanged(this, EventArgs.Empty);
        }

        public void SetCutState(bool value)
        {
            cut = value;
        }

        /// <summary>
        /// -1 when the point misses the shape, 0 on its body, or the number of the handle under
        /// it; handles count only while the shape is selected.
        /// </summary>
        public int HitTest(Point point)
        {
            if (selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(ToObjectSpace(point)))
                        return i;
                }
            }
            return PointInObject(ToObjectSpace(point)) ? 0 : -1;
        }

        /// <summary>
        /// Tests the box around the rotated shape.
        /// </summary>
        public bool IntersectsWith(Rectangle rectangle)
        {
            return GetRotatedBounds().IntersectsWith(rectangle);
        }

        public Rectangle GetHandleRectangle(int handleNumber)
        {
            Point p = GetHandle(handleNumber);
            return new Rectangle(p.X - HandleSize / 2, p.Y - HandleSize / 2, HandleSize, HandleSize);
        }

        /// <summary>
        /// The rotation about the centre of the normalized bounds (integer centre, as
        /// Helper.GetAngleDegree takes it).
        /// </summary>
        protected Matrix GetRotation()
        {
            Matrix matrix = new Matrix();
            if (angle != 0)
            {
                Rectangle r = DrawRectangle.GetNormalizedRectangle(GetBounds());
                matrix.RotateAt(angle, new PointF(r.X + r.Width / 2, r.Y + r.Height / 2));
            }
            return matrix;
        }

        /// <summary>
        /// Takes a label point into the shape's unrotated space.
        /// </summary>
        protected Point ToObjectSpace(Point point)
        {
            if (angle == 0)
                return point;
            Matrix matrix = GetRotation();
            matrix.Invert();
            Point[] points = { point };
            matrix.TransformPoints(points);
            return points[0];
        }

        /// <summary>
        /// The axis-aligned box around the rotated bounds.
        /// </summary>
        public Rectangle GetRotatedBounds()
        {
            Rectangle r = DrawRectangle.GetNormalizedRectangle(GetBounds());
            if (angle == 0)
                return r;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddRectangle(r);
                path.Transform(GetRotation());
                return Rectangle.Round(path.GetBounds());
            }
        }

        /// <summary>
        /// Turns the shape so that the rotation handle, which hangs below it at angle 0, points
        /// at the point. Helper.GetAngleDegree counts counter-clockwise from straight down, and
        /// a Graphics rotation turns clockwise, hence 360 minus it.
        /// </summary>
        private void Rotate(Point point)
        {
            Rectangle r = DrawRectangle.GetNormalizedRectangle(GetBounds());
            angle = (float)((360 - Helper.GetAngleDegree(r, point)) % 360);
        }

        /// <summary>
        /// Small squares on the resize handles and a round rotation handle, turned with the shape.
        /// </summary>
        public void DrawTracker(Graphics g)
        {
            GraphicsState state = g.Save();
            g.MultiplyTransform(GetRotation());
            Point bottom = GetHandle(HandleCount);
            Rectangle r = DrawRectangle.GetNormalizedRectangle(GetBounds());
            using (Pen pen = new Pen(Color.Gray))
            {
                pen.DashStyle = DashStyle.Dot;
                g.DrawLine(pen, bottom.X, r.Bottom, bottom.X, bottom.Y);
            }
            for (int i = 1; i < HandleCount; i++)
                g.FillRectangle(Brushes.Black, GetHandleRectangle(i));
            g.FillEllipse(Brushes.Green, GetHandleRectangle(HandleCount));
            g.Restore(state);
        }
        #endregion

        /// <summary>
        /// A deep copy made by serializing the shape. The copy keeps the selected state, but
        /// not the cut state, list or event handlers.
        /// </summary>
        public DrawObject Clone()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, this);
                stream.Position = 0;
                DrawObject copy = (DrawObject)formatter.Deserialize(stream);
                copy.selected = selected;
                return copy;
            }
        }
    }
}
