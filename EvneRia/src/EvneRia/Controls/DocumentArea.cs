using System;
using System.Drawing;
using System.Windows.Forms;
using EvneRia.Core;
using EvneRia.Tools;

namespace EvneRia.Controls
{
    /// <summary>
    /// The editor of one document: a horizontal and a vertical ruler round a scrolling panel
    /// whose only control is the DrawArea, kept centred while it fits. The rulers' origin
    /// follows the label's corner, and their scale the zoom.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class DocumentArea : UserControl
    {
        /// <summary>
        /// Space kept round the label when it does not fit the panel.
        /// </summary>
        private const int Border = 10;

        private Ruler hRuler;
        private VRuler vRuler;
        private Panel panel;
        private DrawArea drawArea;
        private Document document;
        private Tool activeTool;

        public DocumentArea()
        {
            panel = new Panel();
            panel.Dock = DockStyle.Fill;
            panel.AutoScroll = true;
            panel.BackColor = SystemColors.ControlDark;
            drawArea = new DrawArea(this);
            panel.Controls.Add(drawArea);
            panel.Resize += new EventHandler(panel_Changed);
            panel.Scroll += new ScrollEventHandler(panel_Scroll);

            vRuler = new VRuler();
            hRuler = new Ruler();
            hRuler.Dock = DockStyle.Top;
            // The panel is added first: docking fills it last, with the room the rulers leave.
            Controls.Add(panel);
            Controls.Add(vRuler);
            Controls.Add(hRuler);

            Helper.mainHRuler = hRuler;
            Helper.mainVRuler = vRuler;
        }

        #region Properties
        public Document Document
        {
            get { return document; }
            set
            {
                document = value;
                drawArea.Document = value;
                CenterDrawingArea();
            }
        }

        /// <summary>
        /// The tool the drawing area hands its mouse events to.
        /// </summary>
        public Tool ActiveTool
        {
            get { return activeTool; }
            set
            {
                activeTool = value;
                drawArea.Cursor = value != null ? value.Cursor : Cursors.Default;
            }
        }

        /// <summary>
        /// 1 = 100 %; the drawing area and the rulers follow.
        /// </summary>
        public float Zoom
        {
            get { return drawArea.Zoom; }
            set
            {
                drawArea.Zoom = value;
                hRuler.ZoomFactor = value;
                vRuler.ZoomFactor = value;
                CenterDrawingArea();
            }
        }
        #endregion

        /// <summary>
        /// Sizes the drawing area to the document at the zoom, centres it in the panel (or puts
        /// it Border pixels from the corner, scrolled, when it does not fit) and moves the
        /// rulers' origin to its corner.
        /// </summary>
        public void CenterDrawingArea()
        {
            if (document == null)
                return;
            Size size = new Size(
                (int)(MeasureUnit.MillimetersToPixels(document.Width) * Zoom),
                (int)(MeasureUnit.MillimetersToPixels(document.Height) * Zoom));
            panel.AutoScrollMinSize = new Size(size.Width + 2 * Border, size.Height + 2 * Border);
            Point scroll = panel.AutoScrollPosition;
            drawArea.Bounds = new Rectangle(
                Math.Max(Border, (panel.ClientSize.Width - size.Width) / 2) + scroll.X,
                Math.Max(Border, (panel.ClientSize.Height - size.Height) / 2) + scroll.Y,
                size.Width, size.Height);
            UpdateRulers();
        }

        private void UpdateRulers()
        {
            hRuler.RulerMargin = vRuler.Width + drawArea.Left;
            vRuler.RulerMargin = drawArea.Top;
        }

        void panel_Changed(object sender, EventArgs e)
        {
            CenterDrawingArea();
        }

        void panel_Scroll(object sender, ScrollEventArgs e)
        {
            UpdateRulers();
        }
    }
}
