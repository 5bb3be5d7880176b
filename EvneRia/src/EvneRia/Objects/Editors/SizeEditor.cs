using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvneRia.Objects.Editors
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class SizeEditor : UserControl
    {
        public SizeEditor()
        {
            InitializeComponent();
            // This also sets the text box to "6" through lbSizes_SelectedIndexChanged.
            lbSizes.SelectedIndex = 0;
        }

        /// <summary>
        /// The size typed, or the size chosen in the list while the box is empty.
        /// </summary>
        public int SelectedSize
        {
            get { return Convert.ToInt32(tbSize.Text.Length > 0 ? tbSize.Text : lbSizes.Text); }
            set 
            { 
                tbSize.Text = value.ToString();
                int index = lbSizes.FindStringExact(value.ToString());
                if (index != -1)
                    lbSizes.SelectedIndex = index;
            }
        }
          
        private void tbSize_TextChanged(object sender, EventArgs e)
        {
            System.Text.RegularExpressions.Regex numbers = new System.Text.RegularExpressions.Regex("^[0-9]+$");
            // Unless the text is all digits, the last character is dropped. That assignment raises
            // this handler again, so "12ab" shrinks to "12" and "ab" to "" before it stops.
            if (!numbers.IsMatch(tbSize.Text))
            {
                if (tbSize.Text.Length > 0)
                    tbSize.Text = tbSize.Text.Remove(tbSize.Text.Length - 1);
                // Typing goes on after the digits kept.
                tbSize.SelectionStart = tbSize.Text.Length;
                return;
            }
            int index = lbSizes.FindStringExact(tbSize.Text);
            // The equality checks here and in lbSizes_SelectedIndexChanged stop the two handlers
            // from setting each other in turn.
            if (index != -1 && index != lbSizes.SelectedIndex)
                lbSizes.SelectedIndex = index;
        }

        private void lbSizes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tbSize.Text != lbSizes.Text)
                tbSize.Text = lbSizes.Text;
        }

    }
}
