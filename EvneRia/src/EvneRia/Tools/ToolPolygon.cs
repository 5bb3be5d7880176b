using System;
using System.Drawing;
using System.Windows.Forms;
using EvneRia.Attributes;
using EvneRia.Controls;
using EvneRia.Objects;

namespace EvneRia.Tools
{
    /// <summary>
    /// Free drawing: the shape gets a point wherever the dragged mouse has gone a few pixels.
    /// </summary>
    [ToolAtribute("Free drawing", 3)]
    public class ToolPolygon : ToolObject
    {
        /// <summary>
        /// Least distance, in label pixels, between two points of the drawing.
        /// </summary>
        private const int MinDistance = 3;

        private DrawPolygon polygon;

        protected override DrawObject CreateObject(Point point)
        {
            polygon = new DrawPolygon(point.X, point.Y);
            return polygon;
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            if (polygon == null || e.Button != MouseButtons.Left)
                return;
            Point point = ToDocument(drawArea, e.Location);
            Point last = polygon.Points[polygon.Points.Count - 1];
            if (Math.Abs(point.X - last.X) + Math.Abs(point.Y - last.Y) < MinDistance)
                return;
            polygon.AddPoint(point);
            drawArea.Invalidate();
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            polygon = null;
            base.OnMouseUp(drawArea, e);
        }
    }
}
