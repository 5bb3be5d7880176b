/*
 * Draws a picture inside a rectangle-based shape, on top of whatever the base rectangle draws,
 * with an optional rotation about the box centre. The picture is held as an Image and can be
 * assigned directly or loaded by assigning a file path. Serialization writes the base fields, then
 * the picture and its path. The extended-info constructor reads them back and then sets several
 * base properties again from the same data. During Draw, the rotated box is kept so RectBond can
 * hold its bounds afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using EvneRia.Objects.Editors;
using EvneRia.Core;

namespace EvneRia.Objects
{
    [Serializable]
    [ComVisible(true)]
    public class DrawImage : DrawRectangle, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Stays null until a picture is assigned, and Draw then skips the image and draws only the
        /// base.
        /// </summary>
        private Image picture = null;
        private string picturePath;

        public string PicturePath
        {
            get
            {
                return picturePath;
            } //get_PicturePath
            set
            {
                picturePath = value;
                Image previous = picture;
                // new Bitmap throws if the file can't be loaded; because the path is stored first,
                // it then already holds the new value while the old picture stays in place.
                Picture = new Bitmap(value);
                // The picture it replaces lets go of its file.
                if (previous != null)
                    previous.Dispose();
            } //set_PicturePath
        }

        public Image Picture
        {
            get
            {
                return picture;
            } //get_Picture
            set
            {
                // Assigning here does not dispose the previous image and leaves picturePath
                // unchanged.
                picture = value;
            } //set_Picture
        }

        /// <summary>
        /// Relies on the base parameterless constructor and leaves picture null.
        /// </summary>
        public DrawImage()
        {
        } //New

        public DrawImage(int x, int y, int width, int height)
            : base(x, y, width, height)
        {
        } //New

        public override IDrawObjectEditor GetEditor()
        {
            return new FrmImageEditor();
        } //GetEditor

        public override void Draw(Graphics g)
        {
            // The base drawing goes first, so the picture lands over it.
            base.Draw(g);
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
            gState = g.Save();
            System.Drawing.Drawing2D.GraphicsPath gPath = new System.Drawing.Drawing2D.GraphicsPath();
            System.Single centerX = DrawRectangle.GetNormalizedRectangle(Rectangle).X +
                DrawRectangle.GetNormalizedRectangle(Rectangle).Width / 2;
            System.Single centerY = DrawRectangle.GetNormalizedRectangle(Rectangle).Y +
                DrawRectangle.GetNormalizedRectangle(Rectangle).Height / 2;
            System.Drawing.Rectangle cRect = new System.Drawing.Rectangle(Rectangle.X, Rectangle.Y,
                Rectangle.Width, Rectangle.Height);
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            // A positive Angle turns the drawing about the box centre, cast to whole pixels, and
            // gPath keeps the turned box for the bounds below.
            if (this.Angle > 0)
            {
                matrix.RotateAt(this.Angle, new System.Drawing.Point((int)centerX,
                    (int)centerY), MatrixOrder.Prepend);
                g.MultiplyTransform(matrix, System.Drawing.Drawing2D.MatrixOrder.Prepend);
                gPath.AddRectangle(DrawRectangle.GetNormalizedRectangle(cRect));
                gPath.Transform(matrix);
            }
            if (picture != null)
            {
                // The picture is scaled into Rectangle as stored, not into its normalized form.
                g.DrawImage(picture, Rectangle);
            }
            // The transform saved before drawing comes back, with or without a picture.
            g.ResetTransform();
            // Restore brings back the transform and modes g had when saved above.
            g.Restore(gState);
            // RectBond gets the truncated axis-aligned bounds of the rotated box; without a
            // rotation it is left as it was.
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
        private DrawImage(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : this(new SerializationInfoExtended(info), context)
        {

        } //New

        /// <summary>
        /// Writes the base values first, then the Image object itself and its path under the keys
        /// the constructor below reads.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Picture", Picture);
            info.AddValue("PicturePath", PicturePath);
        } //GetObjectData

        /// <summary>
        /// The base class reads back its own fields first, then the picture and its path.
        /// </summary>
        public DrawImage(SerializationInfoExtended info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Goes through Picture, not PicturePath, so no file is opened again and the stored
            // image is used even if the path no longer exists.
            Picture = info.Get<Image>("Picture");
            picturePath = info.Get<string>("PicturePath");
            // These four are read again after the base constructor and overwrite whatever it set
            // for them.
            Rectangle = info.Get<System.Drawing.Rectangle>("Rectangle");
            Color = info.Get<System.Drawing.Color>("Color");
            Angle = info.Get<float>("Angle");
            Locked = info.Get<bool>("Locked");
        } //New
    } //DrawImage
}
