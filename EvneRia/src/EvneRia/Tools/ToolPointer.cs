/*
 * Runs one drag as a small state machine across the three mouse events. The press picks the mode:
 * Size on a handle of a selected shape, Move on a shape body, or Net (a rubber band) on empty
 * label. Each move then acts on that mode, and the release finishes it. The fields carry the
 * drag's state from the press to the release, so moves and the release act only after a left press
 * has set them. A change is recorded only when a shape actually moved or was resized.
 */
using System.Drawing;
using System.Windows.Forms;
using EvneRia.Attributes;
using EvneRia.Controls;
using EvneRia.Objects;

namespace EvneRia.Tools
{
    /// <summary>
    /// Selection: a click selects the shape under it (Shift or Control adds it to the
    /// selection), dragging moves the selection, a handle of a selected shape resizes or turns
    /// it, and dragging on empty label selects the shapes the rubber band touches.
    /// </summary>
    [ToolAtribute("Pointer", 0)]
    public class ToolPointer : Tool
    {
        /// <summary>
        /// None also covers a press on a handle of a locked shape, so dragging that handle does
        /// nothing.
        /// </summary>
        private enum SelectionMode
        {
            None,
            Move,
            Size,
            Net
        }

        private SelectionMode selectMode = SelectionMode.None;
        /// <summary>
        /// The shape and handle number used by a Size drag; both are set together on the press, so
        /// resizedObject is not null while the mode is Size.
        /// </summary>
        private DrawObject resizedObject;
        private int resizedObjectHandle;
        /// <summary>
        /// Fixed corner of the rubber band.
        /// </summary>
        private Point startPoint;
        /// <summary>
        /// Point of the previous event; each move shifts shapes by the step from it, so the steps
        /// add up to the whole drag.
        /// </summary>
        private Point lastPoint;
        /// <summary>
        /// Set only when a shape moved or resized, so a plain click or a rubber band selection
        /// records no change.
        /// </summary>
        private bool changed;

        public override Cursor Cursor
        {
            get { return Cursors.Default; }
        }

        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            GraphicsList items = drawArea.Document.Items;
            Point point = ToDocument(drawArea, e.Location);
            startPoint = lastPoint = point;
            changed = false;
            selectMode = SelectionMode.None;

            // Handles come first: a positive HitTest number on a selected shape starts a resize
            // even when another shape's body lies over that point.
            foreach (DrawObject o in items)
            {
                int handle = o.HitTest(point);
                if (o.Selected && handle > 0)
                {
                    // A locked shape still becomes the last selection, but with mode None moves
                    // leave it alone.
                    selectMode = o.Locked ? SelectionMode.None : SelectionMode.Size;
                    resizedObject = o;
                    resizedObjectHandle = handle;
                    items.LastSelection = o;
                    return;
                }
            }

            DrawObject hit = null;
            // The first shape in list order whose HitTest returns 0 for the point is taken as the
            // one pressed.
            foreach (DrawObject o in items)
            {
                if (o.HitTest(point) == 0)
                {
                    hit = o;
                    break;
                }
            }
            if (hit != null)
            {
                // An already selected shape keeps the whole selection, so dragging it moves every
                // selected shape; an unselected one replaces the selection unless Shift or Control
                // is held, in which case it is added.
                if (!hit.Selected)
                {
                    if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) == 0)
                        items.UnselectAll();
                    hit.SetSelectedState(true);
                }
                items.LastSelection = hit;
                selectMode = SelectionMode.Move;
            }
            else
            {
                // A press on empty label clears the selection before the band starts.
                items.UnselectAll();
                selectMode = SelectionMode.Net;
            }
            drawArea.Invalidate();
        }

        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            Point point = ToDocument(drawArea, e.Location);
            // With no button held, only the cursor changes, to show what a press there would do.
            if (e.Button == MouseButtons.None)
            {
                drawArea.Cursor = GetCursor(drawArea.Document.Items, point);
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;
            switch (selectMode)
            {
                case SelectionMode.Move:
                    foreach (DrawObject o in drawArea.Document.Items)
                    {
                        if (o.Selected && !o.Locked)
                        {
                            // Example: last point (10,10) and now (13,8) move each unlocked
                            // selected shape by (3,-2); locked shapes stay even while selected.
                            o.Move(point.X - lastPoint.X, point.Y - lastPoint.Y);
                            changed = true;
                        }
                    }
                    break;
                case SelectionMode.Size:
                    resizedObject.MoveHandleTo(point, resizedObjectHandle);
                    changed = true;
                    break;
                case SelectionMode.Net:
                    // The band runs from the press point to the mouse; a drag up or left gives a
                    // negative width or height, so it goes through GetNormalizedRectangle first.
                    drawArea.SelectionRectangle = DrawRectangle.GetNormalizedRectangle(
                        new Rectangle(startPoint.X, startPoint.Y, point.X - startPoint.X, point.Y - startPoint.Y));
                    break;
            }
            // Updated in every mode so the next Move step uses only the new offset.
            lastPoint = point;
            drawArea.Invalidate();
        }

        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            GraphicsList items = drawArea.Document.Items;
            if (selectMode == SelectionMode.Net)
            {
                items.SelectInRectangle(drawArea.SelectionRectangle);
                drawArea.SelectionRectangle = Rectangle.Empty;
                // The selected object at index 0 becomes the last selection after the band.
                items.LastSelection = items.GetSelectedObject(0);
            }
            else if (selectMode == SelectionMode.Size)
            {
                // Normalize runs once, at the end of the resize, not on each move.
                resizedObject.Normalize();
            }
            selectMode = SelectionMode.None;
            resizedObject = null;
            if (changed)
                drawArea.RecordChange();
            changed = false;
            drawArea.Invalidate();
        }

        /// <summary>
        /// The handle's cursor over a handle of a selected shape, the move cursor over a shape.
        /// </summary>
        private static Cursor GetCursor(GraphicsList items, Point point)
        {
            // Any shape with a positive handle number at the point gives that handle's cursor;
            // only when none does are the bodies checked.
            foreach (DrawObject o in items)
            {
                int handle = o.HitTest(point);
                if (handle > 0)
                    return o.GetHandleCursor(handle);
            }
            foreach (DrawObject o in items)
            {
                if (o.HitTest(point) == 0)
                    return Cursors.SizeAll;
            }
            return Cursors.Default;
        }
    }
}
