using System.Windows.Forms;

namespace EvneRia.Objects.Editors
{
    /// <summary>
    /// Editor of a picture. Placeholder until the editors issue: it only holds the shape.
    /// </summary>
    public class FrmImageEditor : Form, IDrawObjectEditor
    {
        private DrawObject drawObject;

        public void SetObject(DrawObject drawObject)
        {
            this.drawObject = drawObject;
        }
    }
}
