using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using EvneRia.Objects.Editors;

namespace EvneRia.Objects
{
    /// <summary>
    /// Free drawing: the line through the points the mouse passed. Its box handles scale the
    /// points into the new box.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public class DrawPolygon : DrawObject
    {
        private const int HitTolerance = 3;

        private List<Point> points = new List<Point>();

        public DrawPolygon()
        {
        }

        public DrawPolygon(int x, int y)
        {
            points.Add(new Point(x, y));
        }

        public List<Point> Points
        {
            get { return points; }
        }

        public void AddPoint(Point point)
        {
            points.Add(point);
        }

        /// <summary>
        /// The line editor, with the end points turned off: a free drawing has many points.
        /// </summary>
        public override IDrawObjectEditor GetEditor()
        {
            FrmLineEditor editor = new FrmLineEditor();
            editor.grpPoints.Enabled = false;
            editor.Text = "Free drawing";
            return editor;
        }

        public override Rectangle GetBounds()
        {
            if (points.Count == 0)
                return Rectangle.Empty;
            int left = points[0].X, top = points[0].Y, right = left, bottom = top;
            foreach (Point p in points)
            {
                left = Math.Min(left, p.X);
                top = Math.Min(top, p.Y);
                right = Math.Max(right, p.X);
                bottom = Math.Max(bottom, p.Y);
            }
            return Rectangle.FromLTRB(left, top, right, bottom);
        }

        /// <summary>
        /// Maps every point from the old box to the new one. A handle pulled past the opposite
        /// side is refused, so the drawing is never mirrored.
        /// </summary>
        protected override void SetBounds(Rectangle r)
        {
            Rectangle old = GetBounds();
            if (r.Width < 0 || r.Height < 0)
                return;
            for (int i = 0; i < points.Count; i++)
            {
                int x = old.Width == 0 ? r.X : r.X + (points[i].X - old.X) * r.Width / old.Width;
                int y = old.Height == 0 ? r.Y : r.Y + (points[i].Y - old.Y) * r.Height / old.Height;
                points[i] = new Point(x, y);
            }
        }

        public override void Move(int dx, int dy)
        {
            for (int i = 0; i < points.Count; i++)
                points[i] = new Point(points[i].X + dx, points[i].Y + dy);
        }

        protected override bool PointInObject(Point point)
        {
            if (points.Count < 2)
                return false;
            using (GraphicsPath path = new GraphicsPath())
            using (Pen pen = new Pen(Color.Black, PenWidth + 2 * HitTolerance))
            {
                path.AddLines(points.ToArray());
                return path.IsOutlineVisible(point, pen);
            }
        }

        public override void Draw(Graphics g)
        {
            if (points.Count < 2)
                return;
            GraphicsState state = g.Save();
            g.MultiplyTransform(GetRotation());
            using (Pen pen = new Pen(Color, PenWidth))
                g.DrawLines(pen, points.ToArray());
            g.Restore(state);
        }
    }
}
