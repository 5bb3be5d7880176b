using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvneRia.Objects.Editors
{
    /// <summary>
    /// Edits a picture: position and size in millimetres, angle and the picture file. The values
    /// go into the shape only when OK is clicked; Cancel leaves it as it was.
    /// </summary>
    public partial class FrmImageEditor : Form, IDrawObjectEditor
    {
        private DrawImage image;

        public FrmImageEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the picture to edit and fills the fields with its values.
        /// </summary>
        public void SetObject(DrawObject drawObject)
        {
            image = (DrawImage)drawObject;
            nudX.Pixels = image.Rectangle.X;
            nudY.Pixels = image.Rectangle.Y;
            nudWidth.Pixels = image.Rectangle.Width;
            nudHeight.Pixels = image.Rectangle.Height;
            nudAngle.Value = (decimal)image.Angle;
            txtPicture.Text = image.PicturePath;
        }

        /// <summary>
        /// Another file is tried first, since the PicturePath setter keeps a path whose file does
        /// not load; such a file shows its error and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtPicture.Text != (image.PicturePath ?? string.Empty))
            {
                try
                {
                    new Bitmap(txtPicture.Text).Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                image.PicturePath = txtPicture.Text;
            }
            image.Rectangle = new Rectangle(nudX.Pixels, nudY.Pixels, nudWidth.Pixels, nudHeight.Pixels);
            image.Angle = (float)nudAngle.Value;
            DialogResult = DialogResult.OK;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFile = new OpenFileDialog())
            {
                openFile.Filter = "Images (*.bmp;*.gif;*.jpg;*.jpeg;*.png)|*.bmp;*.gif;*.jpg;*.jpeg;*.png|All files (*.*)|*.*";
                if (openFile.ShowDialog() == DialogResult.OK)
                    txtPicture.Text = openFile.FileName;
            }
        }
    }
}
