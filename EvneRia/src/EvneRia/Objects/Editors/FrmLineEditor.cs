using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvneRia.Objects.Editors
{
    /// <summary>
    /// Edits a line: its end points in millimetres, pen colour and width. DrawPolygon reuses it
    /// for a free drawing with the end points turned off. The values go into the shape only when
    /// OK is clicked; Cancel leaves it as it was.
    /// </summary>
    public partial class FrmLineEditor : Form, IDrawObjectEditor
    {
        private DrawObject shape;

        public FrmLineEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the shape to edit and fills the fields with its values.
        /// </summary>
        public void SetObject(DrawObject drawObject)
        {
            shape = drawObject;
            DrawLine line = shape as DrawLine;
            if (line != null)
            {
                nudX1.Pixels = line.StartPoint.X;
                nudY1.Pixels = line.StartPoint.Y;
                nudX2.Pixels = line.EndPoint.X;
                nudY2.Pixels = line.EndPoint.Y;
            }
            btnColor.BackColor = shape.Color;
            nudPenWidth.Value = shape.PenWidth;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DrawLine line = shape as DrawLine;
            if (line != null)
            {
                line.StartPoint = new Point(nudX1.Pixels, nudY1.Pixels);
                line.EndPoint = new Point(nudX2.Pixels, nudY2.Pixels);
            }
            shape.Color = btnColor.BackColor;
            shape.PenWidth = (int)nudPenWidth.Value;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The colour button shows the pen colour; a click picks another.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = btnColor.BackColor;
                if (dialog.ShowDialog() == DialogResult.OK)
                    btnColor.BackColor = dialog.Color;
            }
        }
    }
}
