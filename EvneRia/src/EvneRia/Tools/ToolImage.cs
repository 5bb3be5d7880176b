/*
 * On a left-button release, asks for an image file and adds the picture at the label point under
 * the mouse, selected alone, then records one change. Cancelling the dialog or any exception from
 * setting the path leaves the label as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvneRia.Attributes;
using EvneRia.Controls;
using EvneRia.Objects;

namespace EvneRia.Tools
{
    /// <summary>
    /// A click asks for an image file and places the picture there at its own size.
    /// </summary>
    [ToolAtribute("Picture", 7)]
    public class ToolImage : Tool
    {
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            Point point = ToDocument(drawArea, e.Location);
            using (OpenFileDialog openFile = new OpenFileDialog())
            {
                openFile.Filter = "Images (*.bmp;*.gif;*.jpg;*.jpeg;*.png)|*.bmp;*.gif;*.jpg;*.jpeg;*.png|All files (*.*)|*.*";
                if (openFile.ShowDialog() != DialogResult.OK)
                    return;
                DrawImage image = new DrawImage(point.X, point.Y, 1, 1);
                try
                {
                    // Any exception raised by setting the path is shown and the tool returns, so
                    // nothing is added or recorded.
                    image.PicturePath = openFile.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                // Replaces the 1 by 1 starting size with the picture's own size, keeping the
                // release point as the top-left corner.
                image.Rectangle = new Rectangle(point, image.Picture.Size);
                // AddObject unselects everything, puts the image on top and selects it alone;
                // RecordChange comes after it so the addition is recorded as one step.
                ToolObject.AddObject(drawArea, image);
                drawArea.RecordChange();
            }
        }
    }
}
