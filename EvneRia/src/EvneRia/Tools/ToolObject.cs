using System.Drawing;
using System.Windows.Forms;
using EvneRia.Controls;
using EvneRia.Objects;

namespace EvneRia.Tools
{
    /// <summary>
    /// Base of the tools that draw a shape by dragging: the press adds a new shape, selected
    /// alone, and dragging pulls its Handle; the release normalizes it and records the change.
    /// </summary>
    public abstract class ToolObject : Tool
    {
        private DrawObject newObject;

        /// <summary>
        /// The handle that follows the mouse while the shape is drawn; 0 for shapes that are
        /// only placed.
        /// </summary>
        protected virtual int Handle
        {
            get { return 5; }
        }

        protected abstract DrawObject CreateObject(Point point);

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            newObject = CreateObject(ToDocument(drawArea, e.Location));
            AddObject(drawArea, newObject);
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            if (newObject == null || Handle == 0 || e.Button != MouseButtons.Left)
                return;
            newObject.MoveHandleTo(ToDocument(drawArea, e.Location), Handle);
            drawArea.Invalidate();
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (newObject == null)
                return;
            newObject.Normalize();
            newObject = null;
            drawArea.RecordChange();
        }

        /// <summary>
        /// Puts the shape on top of the label as the only selection.
        /// </summary>
        internal static void AddObject(DrawArea drawArea, DrawObject drawObject)
        {
            GraphicsList items = drawArea.Document.Items;
            items.UnselectAll();
            items.Add(drawObject);
            drawObject.SetSelectedState(true);
            items.LastSelection = drawObject;
            drawArea.Invalidate();
        }
    }
}
