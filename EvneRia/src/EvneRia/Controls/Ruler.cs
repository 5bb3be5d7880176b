/*
 * Draws a ruler strip along the axis chosen by Direction, with a major tick every unit.Scale ×
 * ZoomFactor × DPI pixels. OnPaintBackground first lays down the white measuring band and the gray
 * margin blocks. OnPaint then calls PaintH or PaintV for ticks and labels, and overlays a red
 * marker bar at the offset last passed to SetHMarker or SetVMarker, counted from RulerMargin. The
 * Direction, ZoomFactor, RulerMargin and marker setters trigger a repaint; Unit, MaxLength and
 * ExtraLeftMargin take effect only at the next repaint.
 */
namespace EvneRia.Controls
{
    using EvneRia.Core;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [DesignTimeVisible(false), ComVisible(true)]
    public class Ruler : UserControl
    {
        /// <summary>
        /// Pixels per inch for tick spacing; both axes take MeasureUnit.SystemDPI.
        /// </summary>
        private double dpiX;
        
        private double dpiY;
        /// <summary>
        /// Marker offsets in pixels from RulerMargin; a value of 0 means no marker is drawn.
        /// </summary>
        private int _markerHX;
        private int _markerVY;
        /// <summary>
        /// Left edge of the left gray block in the horizontal background; that block spans from
        /// here to RulerMargin.
        /// </summary>
        private int _ExtraLeftMargin = 20;
        private MeasureUnit _unit = MeasureUnit.cm;
        private double _ZoomFactor = 1.0;
        private RulerDirection _Direction;
        /// <summary>
        /// Pixel offset of tick zero from the left edge, or from the top edge when vertical.
        /// </summary>
        private int _RulerMargin = 20;
        /// <summary>
        /// Number of major ticks attempted; painting can stop earlier at the end of the band.
        /// </summary>
        private int _MaxLength = 30;
        private IContainer components = null;
        #region Ruler

        public Ruler()
        {
            this.InitializeComponent();
            Graphics graphics = base.CreateGraphics();
            this.dpiX = MeasureUnit.SystemDPI;
            this.dpiY =MeasureUnit.SystemDPI;
            graphics.Dispose();
            base.DoubleBuffered = true;
        }

        #endregion
        public int ExtraLeftMargin
        {
            get
            {
                return this._ExtraLeftMargin;
            }
            set
            {
                this._ExtraLeftMargin = value;
            }
        }

        public int RulerMargin
        {
            get
            {
                return this._RulerMargin;
            }
            set
            {
                this._RulerMargin = value;
                this.Invalidate();
                this.Refresh();
            }
        }

        public RulerDirection Direction
        {
            get 
            {
                return this._Direction;
            }
            set
            {
                this._Direction = value;
                this.Invalidate();
            }
        }

        public double ZoomFactor
        {
            get
            {
                // A zero zoom is turned into 1.0 when read, so a zero zoom cannot collapse every
                // tick onto RulerMargin.
                if (this._ZoomFactor == 0.0)
                {
                    this._ZoomFactor = 1.0;
                }
                return this._ZoomFactor;
            }
            set
            {
                this._ZoomFactor = value;
                this.Invalidate();
            }
        }

        public MeasureUnit Unit
        {
            get
            {
                return this._unit;
            }
            set
            {
                this._unit = value;
            }
        }

        public int MaxLength
        {
            get
            {
                return this._MaxLength;
            }
            set
            {
                this._MaxLength = value;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            e.Graphics.FillRectangle(Brushes.AliceBlue, 0, 0, base.Width, base.Height);
            
            
            // With the designer height of 26, Height/4 is 6 and Height/2 is 13 by integer
            // division, so the band runs from y=6 to y=19. The white band ends at
            // Width-RulerMargin+19, which is the edge where PaintH stops, and the right gray block
            // starts there. The last rectangle is a gray square in the left corner.
            if (this.Direction == RulerDirection.Horizontal)
            {
                e.Graphics.FillRectangle(Brushes.White,this.RulerMargin, this.Height /4, this.Width - (this.RulerMargin * 2)+19, this.Height /2);
                e.Graphics.FillRectangle(Brushes.LightGray, this.ExtraLeftMargin, this.Height / 4, this.RulerMargin-this.ExtraLeftMargin, this.Height / 2);
                e.Graphics.FillRectangle(Brushes.LightGray, this.Width -this.RulerMargin+19, this.Height / 4, this.RulerMargin, this.Height / 2);
                e.Graphics.FillRectangle(Brushes.LightGray, this.Height / 4, this.Height / 4, this.Height / 2, this.Height / 2);//left corner square
                
            }
            else
            {
                // The vertical band covers the middle half of the width, between gray blocks
                // RulerMargin tall at the top and bottom.
                e.Graphics.FillRectangle(Brushes.White, this.Width /4, this.RulerMargin, this.Width/2, this.Height -(this.RulerMargin*2));
                e.Graphics.FillRectangle(Brushes.LightGray,this.Width /4, 0, this.Width/2, this.RulerMargin);
                e.Graphics.FillRectangle(Brushes.LightGray, this.Width / 4, this.Height - this.RulerMargin, this.Width /2, this.RulerMargin);
            }
        }

        public void SetHMarker(int markerHX)
        {
            this._markerHX = markerHX;
            this.Invalidate();
        }

        public void SetVMarker(int markerVY)
        {
            this._markerVY = markerVY;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.Direction == RulerDirection.Horizontal)
            {
                this.PaintH(e);
                // An offset of 0 counts as no marker, so a marker exactly on tick zero is not
                // shown. The bar is 2 pixels wide and as tall as the band.
                if (this._markerHX != 0)
                {
                    e.Graphics.FillRectangle(Brushes.Red, this.RulerMargin + this._markerHX, this.Height / 4, 2, this.Height / 2);
                }
            }
            else
            {
                this.PaintV(e);
                if (this._markerVY != 0)
                {
                    e.Graphics.FillRectangle(Brushes.Red, this.Width / 4, this.RulerMargin + this._markerVY, this.Width / 2, 2);
                }
            }
        }

        private void PaintH(PaintEventArgs e)
        {
            // step is the rounded pixel length of one division and is used only for minor ticks.
            // Example: if Scale×Zoom×dpi is 37.8, step is 38. With RulerMargin 20, the major tick
            // for i=3 sits at round(113.4)+20=133, but its quarter tick is at 3.25×38+20=143.5, so
            // minor ticks drift from the major ones.
            int step = Convert.ToInt32((this._unit.Scale * this.ZoomFactor) * this.dpiX);
            for (int i = 0; i < this._MaxLength; i++)
            {
                // The major tick position is computed from i directly rather than from step*i, so
                // it does not accumulate the rounding error of step.
                int position = Convert.ToInt32(((i * this._unit.Scale) * this.ZoomFactor) * this.dpiX) + this.RulerMargin;
                // Stops at the right end of the white band drawn in OnPaintBackground, so no ticks
                // land in the right gray block.
                if (position >= (this.Width - this.RulerMargin+19))
                {
                    return;
                }
                // The last index gets no minor ticks, since they would fall past the final
                // labelled tick.
                if (i != this._MaxLength - 1)
                {
                    float quarter = ((i + 0.25f) * step) + this.RulerMargin;
                    float half = ((i + 0.5f) * step) + this.RulerMargin;
                    float threeQuarters = ((i + 0.75f) * step) + this.RulerMargin;
                    // Quarter ticks reach 1 pixel each side of the centre line, and the half tick
                    // reaches 2.
                    e.Graphics.DrawLine(Pens.Black, quarter, (this.Height / 2) - 1f, quarter, (this.Height / 2) + 1f);
                    e.Graphics.DrawLine(Pens.Black, half, (this.Height / 2) - 2f, half, (this.Height / 2) + 2f);
                    e.Graphics.DrawLine(Pens.Black, threeQuarters, (this.Height / 2) - 1f, threeQuarters, (this.Height / 2) + 1f);
                }
                // Tick zero gets no label. Tick i is labelled 10×i, so labels read 10, 20, 30
                // whatever Unit is.
                if (i != 0)
                {
                    // A new Font is created for every label on every paint, and released after it.
                    Font font = new Font("Arial", 7f);
                    // The label is centred on its tick using the size of the drawn text, 10*i.
                    SizeF size = e.Graphics.MeasureString((10 * i).ToString(), font);
                    // ToSize truncates the measured size to whole pixels, and the halving is
                    // integer division.
                    float x = position - (size.ToSize().Width / 2);
                    float y = (this.Height / 2) - (size.ToSize().Height / 2);
                    e.Graphics.DrawString((10 * i).ToString(), font, Brushes.Black, x, y);
                    font.Dispose();
                }
            }
        }

        private void PaintV(PaintEventArgs e)
        {
            int step = Convert.ToInt32((this._unit.Scale * this.ZoomFactor) * this.dpiY);
            for (int i = 0; i < this._MaxLength; i++)
            {
                int position = Convert.ToInt32(((i * this._unit.Scale) * this.ZoomFactor) * this.dpiY) + this.RulerMargin;
                // Unlike PaintH, this loop stops a whole step before the bottom margin, so a
                // division whose minor ticks would reach the lower gray block is not drawn.
                if (position > (this.Height - (this.RulerMargin + step)))
                {
                    return;
                }
                if (i != (this._MaxLength - 1))
                {
                    float quarter = ((i + 0.25f) * step) + this.RulerMargin;
                    float half = ((i + 0.5f) * step) + this.RulerMargin;
                    float threeQuarters = ((i + 0.75f) * step) + this.RulerMargin;
                    e.Graphics.DrawLine(Pens.Black, (this.Width / 2) - 1f, quarter, (this.Width / 2) + 1f, quarter);
                    e.Graphics.DrawLine(Pens.Black, (this.Width / 2) - 2f, half, (this.Width / 2) + 2f, half);
                    e.Graphics.DrawLine(Pens.Black, (this.Width / 2) - 1f, threeQuarters, (this.Width / 2) + 1f, threeQuarters);
                }
                if (i != 0)
                {
                    Font font = new Font("Arial", 7f);
                    SizeF size = e.Graphics.MeasureString((10 * i).ToString(), font);
                    // The label is centred vertically on its tick and horizontally in the strip.
                    float y = position - (size.ToSize().Height / 2);
                    float x = (this.Width / 2) - (size.ToSize().Width / 2);
                    e.Graphics.DrawString((10 * i).ToString(), font, Brushes.Black, x, y);
                    font.Dispose();
                }
            }
        }

        /// <summary>
        /// Ruler's InitializeComponent never assigns components, so here only the base dispose
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a designer size of 198×26; VRuler's constructor replaces the width afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;

            base.Name = "Ruler";
            base.Size = new Size(198, 26);
            base.ResumeLayout(false);
            
        }
 

        /// <summary>
        /// Selects the axis Ruler paints along; VRuler sets Vertical.
        /// </summary>
        public enum RulerDirection
        {
            Horizontal,
            Vertical
        }
    }
}
