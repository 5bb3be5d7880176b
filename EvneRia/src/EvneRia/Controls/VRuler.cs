/*
 * Configures Ruler to paint vertically, docked to its parent's left edge, 20 pixels wide on a
 * white background. The constructor's settings run after InitializeComponent, so its width
 * replaces the designer size, and docking to the left stretches the height to fit the parent.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace EvneRia.Controls
{
    /// <summary>
    /// This class shows the Ruler vertically and docks it to the left of the screen
    /// </summary>	

    [System.Runtime.InteropServices.ComVisible(true),
     System.ComponentModel.DesignTimeVisible(true)]
    public class VRuler : Ruler
    {
        private System.ComponentModel.IContainer components = null;
        public VRuler()
        {
            InitializeComponent();
            Direction = RulerDirection.Vertical;
            Dock = DockStyle.Left;
            Width = 20;
            BackColor = System.Drawing.Color.White;

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VRuler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "VRuler";
            this.Size = new System.Drawing.Size(737, 26);
            this.ResumeLayout(false);

        }
    }
}
