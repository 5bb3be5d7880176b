/*
 * Treats the up-down's Value as millimetres and converts it to and from screen pixels using the
 * DPI reported by MeasureUnit. Both constructors allow -10000 to 10000 and select the number's
 * text on focus.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EvneRia.Core;

namespace EvneRia.Objects.Editors {
	[System.Runtime.InteropServices.ComVisible(true)]
	public class MMUpDown : NumberUpDown {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public MMUpDown() {
			this.InitializeComponent();
			this.Maximum = 10000;
			this.Minimum = -10000;
            this.GotFocus += new System.EventHandler(MMUpDown_GotFocus);
        }

        private void MMUpDown_GotFocus(object sender, System.EventArgs e) {
            // Selecting as many characters as the value's string form has lets typing replace the
            // whole number.
            this.Select(0, this.Value.ToString().Length);
        }
		public MMUpDown(System.ComponentModel.IContainer container) {
			container.Add(this);
			this.InitializeComponent();
            this.Maximum = 10000;
            this.Minimum = -10000;
            this.GotFocus += new System.EventHandler(MMUpDown_GotFocus);
		}


        /// <summary>
        /// Gets/sets the Pixels
        /// </summary>
        public int Pixels {
            get {
                // 1/25.4 inches per millimetre times DPI gives pixels per millimetre, about 3.78
                // at 96 DPI.
                double screenRes = 0.03937007874015748 * MeasureUnit.SystemDPI;
                // At 96 DPI a Value of 10 gives 37.8, which Convert.ToInt32 rounds to 38.
                return Convert.ToInt32((double)this.Value * screenRes);
            }
            set {
                double screenRes = 0.03937007874015748 * MeasureUnit.SystemDPI;
                // The setter does not round, so 38 pixels at 96 DPI sets Value to about 10.05
                // rather than 10.
                this.Value = (decimal)((double)value / screenRes);
            }
        }

        #region "Component Designer generated code"

        protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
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
