using System.Windows.Forms;

namespace EvneRia.Objects.Editors
{
    /// <summary>
    /// Editor of a rectangle or an ellipse. Placeholder until the editors issue: it holds the
    /// shape and the corner-radius box only.
    /// </summary>
    public class FrmRectangleEditor : Form, IDrawObjectEditor
    {
        /// <summary>
        /// Corner radius; an ellipse turns it off.
        /// </summary>
        internal MMUpDown roundRad;

        private DrawObject drawObject;

        public FrmRectangleEditor()
        {
            roundRad = new MMUpDown();
            Controls.Add(roundRad);
        }

        public void SetObject(DrawObject drawObject)
        {
            this.drawObject = drawObject;
        }
    }
}
