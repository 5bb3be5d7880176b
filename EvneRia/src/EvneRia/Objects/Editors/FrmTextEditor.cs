using System;
using System.Drawing;
using System.Windows.Forms;
using EvneRia.Data;

namespace EvneRia.Objects.Editors
{
    /// <summary>
    /// Edits a text: the text, its font and size, colour, angle and the data field it prints.
    /// The font keeps its style. The values go into the text only when OK is clicked; Cancel
    /// leaves it as it was.
    /// </summary>
    public partial class FrmTextEditor : Form, IDrawObjectEditor
    {
        private DrawText text;

        public FrmTextEditor()
        {
            InitializeComponent();
            foreach (FontFamily family in FontFamily.Families)
                cmbFont.Items.Add(family.Name);
        }

        /// <summary>
        /// Takes the text to edit and fills the fields with its values.
        /// </summary>
        public void SetObject(DrawObject drawObject)
        {
            text = (DrawText)drawObject;
            txtText.Text = text.Text;
            cmbFont.Text = text.Font.FontFamily.Name;
            sizeEditor.SelectedSize = (int)Math.Round(text.Font.Size);
            btnColor.BackColor = text.Color;
            nudAngle.Value = (decimal)text.Angle;
            DataBaseHelper.FillFields(cmbDataField);
            cmbDataField.Text = text.DataField;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            text.Text = txtText.Text;
            text.Font = new Font(cmbFont.Text, sizeEditor.SelectedSize, text.Font.Style);
            text.Color = btnColor.BackColor;
            text.Angle = (float)nudAngle.Value;
            text.DataField = cmbDataField.Text;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The colour button shows the text colour; a click picks another.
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
