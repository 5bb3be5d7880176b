using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EvneRia.Core;
using EvneRia.Data;
using EvneRia.Objects;
using EvneRia.Objects.Editors;
using EvneRia.Tools;
using UndoRedoSimpleCalcs;

namespace EvneRia.Controls
{
    /// <summary>
    /// The label itself: a white area of the document's Width x Height millimetres at
    /// MeasureUnit.SystemDPI times Zoom, showing the document's shapes. Mouse events go to the
    /// owner's active tool and move the rulers' markers; the arrow keys move the selection.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class DrawArea : UserControl
    {
        private DocumentArea owner;
        private Document document;
        private float zoom = 1;
        private Rectangle selectionRectangle = Rectangle.Empty;
        private ToolStripMenuItem cmsSmoothRender;

        /// <summary>
        /// Copies of the shapes as the last recorded change (or undo, or redo) left them: the old
        /// state of the next change.
        /// </summary>
        private ArrayList lastState;

        /// <summary>
        /// Shows the document's margins on the label.
        /// </summary>
        public ToolStripMenuItem cmsShowPageMargin;

        public DrawArea(DocumentArea owner)
        {
            this.owner = owner;
            BackColor = Color.White;
            DoubleBuffered = true;
            SetStyle(ControlStyles.Selectable, true);

            cmsSmoothRender = new ToolStripMenuItem("Smooth rendering");
            cmsSmoothRender.Name = "cmsSmoothRender";
            cmsSmoothRender.CheckOnClick = true;
            cmsSmoothRender.Checked = true;
            cmsSmoothRender.CheckedChanged += new EventHandler(cms_CheckedChanged);
            cmsShowPageMargin = new ToolStripMenuItem("Show page margin");
            cmsShowPageMargin.Name = "cmsShowPageMargin";
            cmsShowPageMargin.CheckOnClick = true;
            cmsShowPageMargin.CheckedChanged += new EventHandler(cms_CheckedChanged);
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.AddRange(new ToolStripItem[] { cmsSmoothRender, cmsShowPageMargin });

            Helper.mainDrawArea = this;
            UserControl form = this;
            UndoRedoManager.GetInstance().SetForm(ref form);
        }

        #region Properties
        public Document Document
        {
            get { return document; }
            set
            {
                document = value;
                DataBaseHelper.Document = value;
                lastState = CopyItems(value.Items);
                Invalidate();
            }
        }

        /// <summary>
        /// 1 draws the label at 100 %.
        /// </summary>
        public float Zoom
        {
            get { return zoom; }
            set { zoom = value; Invalidate(); }
        }

        /// <summary>
        /// The rubber band of the Pointer tool, in label pixels; empty when none is shown.
        /// </summary>
        public Rectangle SelectionRectangle
        {
            get { return selectionRectangle; }
            set { selectionRectangle = value; }
        }
        #endregion

        /// <summary>
        /// Called after each finished change of the label: marks the document changed and puts
        /// the change, as copies of the shapes before and after it, on the undo stack.
        /// </summary>
        public void RecordChange()
        {
            document.SetDirtyFlag(true);
            DocumentStateCommand command = new DocumentStateCommand();
            command.m_oOldObjectState.items = lastState;
            lastState = CopyItems(document.Items);
            command.m_oNewObjectState.items = lastState;
            UndoRedoManager.GetInstance().AddCommandToUndoRedoStack(command);
            UpdateUndoRedo();
            // Mono's Refresh of an ancestor does not repaint this area, so the commands'
            // Refresh alone would leave the change unseen.
            Invalidate();
        }

        #region Undo / Redo
        public void UndoState()
        {
            UndoRedoManager.GetInstance().ExecuteUndo();
            UpdateUndoRedo();
        }

        public void RedoState()
        {
            UndoRedoManager.GetInstance().ExecuteRedo();
            UpdateUndoRedo();
        }

        /// <summary>
        /// Puts copies of the recorded shapes on the label, none of them selected.
        /// </summary>
        internal void SetRedoUndoDocument(ArrayList items)
        {
            // Unselecting first tells the DocumentSpace that nothing is selected any more.
            document.Items.UnselectAll();
            document.Items.Clear();
            foreach (DrawObject o in CopyItems(items))
            {
                o.SetSelectedState(false);
                document.Items.Insert(document.Items.Count, o);
            }
            document.Items.LastSelection = null;
            lastState = items;
            document.SetDirtyFlag(true);
            Invalidate();
        }

        /// <summary>
        /// Copies of the shapes, in their order.
        /// </summary>
        private static ArrayList CopyItems(IEnumerable items)
        {
            ArrayList copy = new ArrayList();
            foreach (DrawObject o in items)
                copy.Add(o.Clone());
            return copy;
        }

        /// <summary>
        /// Enables Undo and Redo of the DocumentSpace that holds this area as the undo stack
        /// allows.
        /// </summary>
        private void UpdateUndoRedo()
        {
            Control parent = owner;
            while (parent != null && !(parent is DocumentSpace))
                parent = parent.Parent;
            DocumentSpace space = parent as DocumentSpace;
            if (space == null)
                return;
            bool undo = UndoRedoManager.GetInstance().GetStackState(true);
            bool redo = UndoRedoManager.GetInstance().GetStackState(false);
            space.mUndo.Enabled = space.tUndo.Enabled = undo;
            space.mRedo.Enabled = space.tRedo.Enabled = redo;
        }
        #endregion

        #region Painting
        void cms_CheckedChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (document == null)
                return;
            Graphics g = e.Graphics;
            // Mono's GDI+ cuts rotated shapes short when a clip set before a rotation is in
            // force, so the whole area is painted unclipped.
            g.ResetClip();
            g.ScaleTransform(zoom, zoom);
            if (cmsSmoothRender.Checked)
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            }
            if (cmsShowPageMargin.Checked)
                DrawMargins(g);
            document.Items.Draw(g);
            if (!selectionRectangle.IsEmpty)
            {
                using (Pen pen = new Pen(Color.Gray))
                {
                    pen.DashStyle = DashStyle.Dash;
                    g.DrawRectangle(pen, selectionRectangle);
                }
            }
        }

        /// <summary>
        /// A dashed frame MarginLeft in from the left and right sides and MarginTop in from the
        /// top and bottom.
        /// </summary>
        private void DrawMargins(Graphics g)
        {
            int left = MeasureUnit.MillimetersToPixels(document.MarginLeft);
            int top = MeasureUnit.MillimetersToPixels(document.MarginTop);
            int width = MeasureUnit.MillimetersToPixels(document.Width) - 2 * left;
            int height = MeasureUnit.MillimetersToPixels(document.Height) - 2 * top;
            using (Pen pen = new Pen(Color.Blue))
            {
                pen.DashStyle = DashStyle.Dash;
                g.DrawRectangle(pen, left, top, width, height);
            }
        }
        #endregion

        #region Mouse and keyboard
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (owner.ActiveTool != null)
                owner.ActiveTool.OnMouseDown(this, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Helper.mainHRuler != null)
                Helper.mainHRuler.SetHMarker(e.X);
            if (Helper.mainVRuler != null)
                Helper.mainVRuler.SetVMarker(e.Y);
            if (owner.ActiveTool != null)
                owner.ActiveTool.OnMouseMove(this, e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (owner.ActiveTool != null)
                owner.ActiveTool.OnMouseUp(this, e);
        }

        /// <summary>
        /// With the Pointer, a double-click on a shape opens the shape's editor; after OK the
        /// change is recorded and the label redrawn.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (document == null || !(owner.ActiveTool is ToolPointer))
                return;
            Point point = new Point((int)(e.X / zoom), (int)(e.Y / zoom));
            foreach (DrawObject o in document.Items)
            {
                if (o.HitTest(point) < 0)
                    continue;
                IDrawObjectEditor editor = o.GetEditor();
                if (editor == null)
                    return;
                using (editor as IDisposable)
                {
                    editor.SetObject(o);
                    if (editor.ShowDialog() == DialogResult.OK)
                    {
                        RecordChange();
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Off the label the rulers show no marker.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (Helper.mainHRuler != null)
                Helper.mainHRuler.SetHMarker(0);
            if (Helper.mainVRuler != null)
                Helper.mainVRuler.SetVMarker(0);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Each arrow key moves the selected shapes one pixel.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (document == null || document.Items.SelectionCount == 0)
                return;
            switch (e.KeyCode)
            {
                case Keys.Up: document.Items.MoveUp(); break;
                case Keys.Down: document.Items.MoveDown(); break;
                case Keys.Left: document.Items.MoveLeft(); break;
                case Keys.Right: document.Items.MoveRight(); break;
                default: return;
            }
            RecordChange();
        }
        #endregion
    }
}
