using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvneRia.Objects.Editors
{
    /// <summary>
    /// Edits a rectangle, or an ellipse as DrawEllipse.GetEditor sets it up: position and size in
    /// millimetres, pen, fill, transparency, angle and corner radius. The values go into the
    /// shape only when OK is clicked; Cancel leaves it as it was.
    /// </summary>
    public partial class FrmRectangleEditor : Form, IDrawObjectEditor
    {
        private DrawRectangle shape;

        public FrmRectangleEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the shape to edit and fills the fields with its values.
        /// </summary>
        public void SetObject(DrawObject drawObject)
        {
            shape = (DrawRectangle)drawObject;
            nudX.Pixels = shape.Rectangle.X;
            nudY.Pixels = shape.Rectangle.Y;
            nudWidth.Pixels = shape.Rectangle.Width;
            nudHeight.Pixels = shape.Rectangle.Height;
            btnColor.BackColor = shape.Color;
            nudPenWidth.Value = shape.PenWidth;
            btnFillColor.BackColor = shape.FillColor1;
            cmbFillStyle.SelectedItem = shape.FillStyle;
            nudTransparency.Value = shape.Transparency;
            nudAngle.Value = (decimal)shape.Angle;
            roundRad.Pixels = shape.Radius;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            shape.Rectangle = new Rectangle(nudX.Pixels, nudY.Pixels, nudWidth.Pixels, nudHeight.Pixels);
            shape.Color = btnColor.BackColor;
            shape.PenWidth = (int)nudPenWidth.Value;
            shape.FillColor1 = btnFillColor.BackColor;
            shape.FillStyle = (string)cmbFillStyle.SelectedItem;
            shape.Transparency = (int)nudTransparency.Value;
            shape.Angle = (float)nudAngle.Value;
            shape.Radius = roundRad.Pixels;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A colour button shows its colour; a click picks another.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = button.BackColor;
                if (dialog.ShowDialog() == DialogResult.OK)
                    button.BackColor = dialog.Color;
            }
        }
    }
}
