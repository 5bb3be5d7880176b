/*
 * Draws a rectangle-based shape as an ellipse on a GDI+ surface, optionally rotated about its
 * centre, and takes part in binary serialization through its base class. Draw picks quality
 * settings from a context-menu toggle and saves the graphics state. It then applies the rotation,
 * fills and outlines the ellipse, restores the state and records the rotated bounding box in
 * RectBond. Both deserialization constructors end in the base constructor, so the ellipse stores
 * and restores only what its base does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using EvneRia.Core;
using EvneRia.Objects.Editors;

namespace EvneRia.Objects
{
    [Serializable]
    [ComVisible(true)]
    public class DrawEllipse : DrawRectangle, System.Runtime.Serialization.ISerializable
    {
        public DrawEllipse()
        {
            // Gives the shape a 1×1 box at the origin before Initialize runs.
            SetRectangle(0, 0, 1, 1);
            Initialize();
        } //New

        public override IDrawObjectEditor GetEditor()
        {
            FrmRectangleEditor editor = new FrmRectangleEditor();
            // Reuses the rectangle editor with roundRad turned off, since Draw below uses no
            // corner radius, and titles the window for the ellipse.
            editor.roundRad.Enabled = false;
            editor.Text = "Ellipse";
            return editor;
        } //GetEditor

        public DrawEllipse(int x, int y, int width, int height)
        {
            Rectangle = new System.Drawing.Rectangle(x, y, width, height);
            Initialize();
        } //New

        public override void Draw(Graphics g)
        {
            // Quality follows the checked state of the cmsSmoothRender item in the main draw
            // area's context menu; the cast expects that item to be a ToolStripMenuItem.
            if (((ToolStripMenuItem)Helper.mainDrawArea.ContextMenuStrip.Items["cmsSmoothRender"]).Checked)
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
            }
            else
            {
                g.InterpolationMode = InterpolationMode.Default;
                g.PixelOffsetMode = PixelOffsetMode.Default;
                g.SmoothingMode = SmoothingMode.Default;
            }
            GraphicsState gState = null;
            // Saved after the quality modes are set but before any rotation, so Restore below
            // brings back the transform g had here.
            gState = g.Save();
            System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath();
            System.Single centerX = DrawRectangle.GetNormalizedRectangle(Rectangle).X
                + DrawRectangle.GetNormalizedRectangle(Rectangle).Width / 2;
            System.Single centerY = DrawRectangle.GetNormalizedRectangle(Rectangle).Y
                + DrawRectangle.GetNormalizedRectangle(Rectangle).Height / 2;
            System.Drawing.Rectangle cRect = new System.Drawing.Rectangle(Rectangle.X, Rectangle.Y,
                Rectangle.Width, Rectangle.Height);
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            // Only a positive Angle rotates: the matrix turns about the box centre and is
            // prepended so it acts in the shape's own coordinates before g's existing transform,
            // and the same matrix turns a copy of the box kept in gPath for the bounds.
            if (this.Angle > 0)
            {
                // The centre is cast to int, so a centre of 20.5 turns about 20.
                matrix.RotateAt(this.Angle, new System.Drawing.Point((int)centerX,
                    (int)centerY), MatrixOrder.Prepend);
                g.MultiplyTransform(matrix, System.Drawing.Drawing2D.MatrixOrder.Prepend);
                gPath.AddRectangle(DrawRectangle.GetNormalizedRectangle(cRect));
                gPath.Transform(matrix);
            }
            Brush brush, penBrush;
            // At 255 both colours keep their own alpha; any other value replaces the alpha of fill
            // and outline alike, e.g. 128 draws FillColor1 about half transparent.
            if (this.Transparency == 255)
            {
                brush = new SolidBrush(this.FillColor1);
                penBrush = new SolidBrush(this.Color);
            }
            else
            {
                brush = new SolidBrush(Color.FromArgb(this.Transparency, FillColor1.R,
                    FillColor1.G, FillColor1.B));
                penBrush = new SolidBrush(Color.FromArgb(this.Transparency, this.Color.R,
                    this.Color.G, this.Color.B));
            }
            Pen penshape = new Pen(penBrush, this.PenWidth);
            // Only the fill style "Solid" fills the ellipse; the outline is drawn for every style,
            // over the fill.
            if (this.FillStyle == "Solid")
            {
                g.FillEllipse(brush, DrawRectangle.GetNormalizedRectangle(cRect));
            }
            g.DrawEllipse(penshape, DrawRectangle.GetNormalizedRectangle(this.Rectangle));
            // Brushes and pen are made anew on each Draw call and freed here.
            brush.Dispose();
            penBrush.Dispose();
            penshape.Dispose();
            g.ResetTransform();
            g.Restore(gState);
            // RectBond gets the axis-aligned bounds of the rotated box, truncated to ints: a
            // 100×50 box turned 90° about its centre gives a 50×100 bound with the same centre.
            if (this.Angle > 0)
            {
                RectangleF rectBound = gPath.GetBounds();
                RectBond = new System.Drawing.Rectangle((int)(rectBound.X), (int)(rectBound.Y),
                    (int)(rectBound.Width), (int)(rectBound.Height));
                gPath.Dispose();
            }
            gPath.Dispose();
        } //Draw

        /// <summary>
        /// Entry point for the runtime's deserialization; wraps info in SerializationInfoExtended
        /// and hands off to the public constructor.
        /// </summary>
        private DrawEllipse(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : this(new SerializationInfoExtended(info), context)
        {
        } //New

        #region ISerializable

        /// <summary>
        /// Explicit ISerializable entry that forwards to the GetObjectData this class inherits, so
        /// no ellipse-only values are written.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData(info, context);
        } //GetObjectData


        /// <summary>
        /// Restores the shape wholly through the base constructor.
        /// </summary>
        public DrawEllipse(SerializationInfoExtended info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        } //New


        #endregion
    } //DrawEllipse
}
