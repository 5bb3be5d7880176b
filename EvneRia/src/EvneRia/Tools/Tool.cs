using System.Drawing;
using System.Windows.Forms;
using EvneRia.Controls;

namespace EvneRia.Tools
{
    /// <summary>
    /// What the mouse does on the drawing area. DrawArea hands its mouse events to the active
    /// tool; points arrive in the area's pixels, which ToDocument turns into label pixels.
    /// </summary>
    public abstract class Tool
    {
        public virtual Cursor Cursor
        {
            get { return Cursors.Cross; }
        }

        public virtual void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
        }

        public virtual void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
        }

        public virtual void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The label point under the mouse: the area's point divided by the zoom.
        /// </summary>
        protected static Point ToDocument(DrawArea drawArea, Point point)
        {
            return new Point((int)(point.X / drawArea.Zoom), (int)(point.Y / drawArea.Zoom));
        }
    }
}
