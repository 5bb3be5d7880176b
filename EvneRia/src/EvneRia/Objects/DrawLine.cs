using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvneRia.Objects.Editors;

namespace EvneRia.Objects
{
    /// <summary>
    /// Straight line from StartPoint to EndPoint; handle 1 is the start, 2 the end.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public class DrawLine : DrawObject
    {
        /// <summary>
        /// Extra pixels on each side of the pen in which a click still hits the line.
        /// </summary>
        private const int HitTolerance = 3;

        private Point startPoint;
        private Point endPoint;

        /// <summary>
        /// The default line is one pixel long, so it is never a single point.
        /// </summary>
        public DrawLine()
            : this(0, 0, 1, 0)
        {
        }

        public DrawLine(int x1, int y1, int x2, int y2)
        {
            startPoint = new Point(x1, y1);
            endPoint = new Point(x2, y2);
        }

        public Point StartPoint
        {
            get { return startPoint; }
            set { startPoint = value; }
        }

        public Point EndPoint
        {
            get { return endPoint; }
            set { endPoint = value; }
        }

        public override int HandleCount
        {
            // Two end handles plus the rotation handle as 3; handle 3 falls through to the base,
            // which puts it below the bounds.
            get { return 3; }
        }

        public override IDrawObjectEditor GetEditor()
        {
            return new FrmLineEditor();
        }

        public override Rectangle GetBounds()
        {
            // Built from min and max, so these bounds never have a negative size; a horizontal
            // line has height 0.
            return Rectangle.FromLTRB(Math.Min(startPoint.X, endPoint.X), Math.Min(startPoint.Y, endPoint.Y),
                Math.Max(startPoint.X, endPoint.X), Math.Max(startPoint.Y, endPoint.Y));
        }

        public override Point GetHandle(int handleNumber)
        {
            if (handleNumber == 1)
                return startPoint;
            if (handleNumber == 2)
                return endPoint;
            return base.GetHandle(handleNumber);
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            // End points are kept in unrotated space, so the handle of a turned line lands under
            // the mouse.
            if (handleNumber == 1)
                startPoint = ToObjectSpace(point);
            else if (handleNumber == 2)
                endPoint = ToObjectSpace(point);
            else
                base.MoveHandleTo(point, handleNumber);
        }

        public override Cursor GetHandleCursor(int handleNumber)
        {
            // Only the rotation handle shows the hand cursor.
            return handleNumber == HandleCount ? Cursors.Hand : Cursors.SizeAll;
        }

        public override void Move(int dx, int dy)
        {
            startPoint.Offset(dx, dy);
            endPoint.Offset(dx, dy);
        }

        protected override bool PointInObject(Point point)
        {
            using (GraphicsPath path = new GraphicsPath())
            using (Pen pen = new Pen(Color.Black, PenWidth + 2 * HitTolerance))
            {
                path.AddLine(startPoint, endPoint);
                return path.IsOutlineVisible(point, pen);
            }
        }

        public override void Draw(Graphics g)
        {
            GraphicsState state = g.Save();
            // The line turns about the centre of its bounds, as the handles do.
            g.MultiplyTransform(GetRotation());
            using (Pen pen = new Pen(Color, PenWidth))
                g.DrawLine(pen, startPoint, endPoint);
            g.Restore(state);
        }
    }
}
