using System.Windows.Forms;

namespace EvneRia.Objects.Editors
{
    /// <summary>
    /// A form that edits one shape, as DrawObject.GetEditor returns it. The caller hands it the
    /// shape with SetObject, which shows the shape's values, then calls ShowDialog; on OK the
    /// editor has written the edited values back into that same shape (a Form's own ShowDialog
    /// implements the second member).
    /// </summary>
    public interface IDrawObjectEditor
    {
        void SetObject(DrawObject drawObject);

        DialogResult ShowDialog();
    }
}
