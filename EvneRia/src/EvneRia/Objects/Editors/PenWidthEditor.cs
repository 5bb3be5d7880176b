using System.ComponentModel;
using System.Windows.Forms;

namespace EvneRia.Objects.Editors
{
	[System.Runtime.InteropServices.ComVisible(true)]
    public class PenWidthEditor : System.Windows.Forms.NumericUpDown
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public PenWidthEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Runs after InitializeComponent so these limits are in place in both constructors.
            Defaults();
		}
		public PenWidthEditor(System.ComponentModel.IContainer container) {
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
            Defaults();
		}

        /// <summary>
        /// Keeps widths from 1 to 20 in whole steps. Minimum is raised before Value is set, so the
        /// start value 1 is never outside the range.
        /// </summary>
        private void Defaults() {
            this.Increment = 1;
            this.Minimum = 1;
            this.Maximum = 20;
            this.Value = 1;         
        }

        #region "Component Designer generated code"

        protected override void Dispose( bool disposing )
        {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
        }
        #endregion
}
}
