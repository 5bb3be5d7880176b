using System.Windows.Forms;

namespace EvneRia.Objects.Editors
{
    /// <summary>
    /// A NumericUpDown that keeps the first keystroke typed over the number the program set. Mono's
    /// UpDownBase clears its "the program is changing the text" flag only when the text really
    /// changes, so after a Value or EndInit that left the text as it was, the user's keystroke was
    /// taken for the program's and Value kept the old number.
    /// </summary>
    public class NumberUpDown : NumericUpDown
    {
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }
    }
}
