namespace EvneRia.Objects.Editors
{
    partial class FrmImageEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblAngle = new System.Windows.Forms.Label();
            this.lblPicture = new System.Windows.Forms.Label();
            this.nudX = new EvneRia.Objects.Editors.MMUpDown();
            this.nudY = new EvneRia.Objects.Editors.MMUpDown();
            this.nudWidth = new EvneRia.Objects.Editors.MMUpDown();
            this.nudHeight = new EvneRia.Objects.Editors.MMUpDown();
            this.nudAngle = new EvneRia.Objects.Editors.NumberUpDown();
            this.txtPicture = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(12, 14);
            this.lblPosition.Text = "Position (mm)";
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(12, 40);
            this.lblSize.Text = "Size (mm)";
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new System.Drawing.Point(12, 66);
            this.lblAngle.Text = "Angle (degrees)";
            this.lblPicture.AutoSize = true;
            this.lblPicture.Location = new System.Drawing.Point(12, 92);
            this.lblPicture.Text = "Picture file";
            this.nudX.DecimalPlaces = 1;
            this.nudX.Location = new System.Drawing.Point(120, 12);
            this.nudX.Size = new System.Drawing.Size(70, 20);
            this.nudY.DecimalPlaces = 1;
            this.nudY.Location = new System.Drawing.Point(196, 12);
            this.nudY.Size = new System.Drawing.Size(70, 20);
            this.nudWidth.DecimalPlaces = 1;
            this.nudWidth.Location = new System.Drawing.Point(120, 38);
            this.nudWidth.Size = new System.Drawing.Size(70, 20);
            this.nudHeight.DecimalPlaces = 1;
            this.nudHeight.Location = new System.Drawing.Point(196, 38);
            this.nudHeight.Size = new System.Drawing.Size(70, 20);
            this.nudAngle.Location = new System.Drawing.Point(120, 64);
            this.nudAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.nudAngle.Size = new System.Drawing.Size(70, 20);
            this.txtPicture.Location = new System.Drawing.Point(120, 90);
            this.txtPicture.Size = new System.Drawing.Size(116, 20);
            this.btnBrowse.Location = new System.Drawing.Point(240, 89);
            this.btnBrowse.Size = new System.Drawing.Size(26, 22);
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.btnOK.Location = new System.Drawing.Point(120, 126);
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(196, 126);
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // FrmImageEditor
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(278, 161);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblPosition, this.nudX, this.nudY,
            this.lblSize, this.nudWidth, this.nudHeight,
            this.lblAngle, this.nudAngle,
            this.lblPicture, this.txtPicture, this.btnBrowse,
            this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImageEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Picture";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblAngle;
        private System.Windows.Forms.Label lblPicture;
        private EvneRia.Objects.Editors.MMUpDown nudX;
        private EvneRia.Objects.Editors.MMUpDown nudY;
        private EvneRia.Objects.Editors.MMUpDown nudWidth;
        private EvneRia.Objects.Editors.MMUpDown nudHeight;
        private EvneRia.Objects.Editors.NumberUpDown nudAngle;
        private System.Windows.Forms.TextBox txtPicture;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
