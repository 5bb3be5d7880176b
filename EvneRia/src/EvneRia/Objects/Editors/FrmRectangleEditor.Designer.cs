namespace EvneRia.Objects.Editors
{
    partial class FrmRectangleEditor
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
            this.lblPen = new System.Windows.Forms.Label();
            this.lblFill = new System.Windows.Forms.Label();
            this.lblTransparency = new System.Windows.Forms.Label();
            this.lblAngle = new System.Windows.Forms.Label();
            this.lblRadius = new System.Windows.Forms.Label();
            this.nudX = new EvneRia.Objects.Editors.MMUpDown();
            this.nudY = new EvneRia.Objects.Editors.MMUpDown();
            this.nudWidth = new EvneRia.Objects.Editors.MMUpDown();
            this.nudHeight = new EvneRia.Objects.Editors.MMUpDown();
            this.btnColor = new System.Windows.Forms.Button();
            this.nudPenWidth = new EvneRia.Objects.Editors.PenWidthEditor();
            this.btnFillColor = new System.Windows.Forms.Button();
            this.cmbFillStyle = new System.Windows.Forms.ComboBox();
            this.nudTransparency = new EvneRia.Objects.Editors.NumberUpDown();
            this.nudAngle = new EvneRia.Objects.Editors.NumberUpDown();
            this.roundRad = new EvneRia.Objects.Editors.MMUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(12, 14);
            this.lblPosition.Text = "Position (mm)";
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(12, 40);
            this.lblSize.Text = "Size (mm)";
            this.lblPen.AutoSize = true;
            this.lblPen.Location = new System.Drawing.Point(12, 66);
            this.lblPen.Text = "Pen colour, width";
            this.lblFill.AutoSize = true;
            this.lblFill.Location = new System.Drawing.Point(12, 92);
            this.lblFill.Text = "Fill colour, style";
            this.lblTransparency.AutoSize = true;
            this.lblTransparency.Location = new System.Drawing.Point(12, 118);
            this.lblTransparency.Text = "Transparency";
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new System.Drawing.Point(12, 144);
            this.lblAngle.Text = "Angle (degrees)";
            this.lblRadius.AutoSize = true;
            this.lblRadius.Location = new System.Drawing.Point(12, 170);
            this.lblRadius.Text = "Corner radius (mm)";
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
            this.btnColor.Location = new System.Drawing.Point(120, 63);
            this.btnColor.Size = new System.Drawing.Size(70, 23);
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            this.nudPenWidth.Location = new System.Drawing.Point(196, 64);
            this.nudPenWidth.Size = new System.Drawing.Size(70, 20);
            this.btnFillColor.Location = new System.Drawing.Point(120, 89);
            this.btnFillColor.Size = new System.Drawing.Size(70, 23);
            this.btnFillColor.Click += new System.EventHandler(this.btnColor_Click);
            this.cmbFillStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFillStyle.Items.AddRange(new object[] {
            "None",
            "Solid"});
            this.cmbFillStyle.Location = new System.Drawing.Point(196, 90);
            this.cmbFillStyle.Size = new System.Drawing.Size(70, 21);
            this.nudTransparency.Location = new System.Drawing.Point(120, 116);
            this.nudTransparency.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudTransparency.Size = new System.Drawing.Size(70, 20);
            this.nudAngle.Location = new System.Drawing.Point(120, 142);
            this.nudAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.nudAngle.Size = new System.Drawing.Size(70, 20);
            this.roundRad.DecimalPlaces = 1;
            this.roundRad.Location = new System.Drawing.Point(120, 168);
            this.roundRad.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.roundRad.Size = new System.Drawing.Size(70, 20);
            this.btnOK.Location = new System.Drawing.Point(120, 204);
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(196, 204);
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // FrmRectangleEditor
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(278, 239);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblPosition, this.nudX, this.nudY,
            this.lblSize, this.nudWidth, this.nudHeight,
            this.lblPen, this.btnColor, this.nudPenWidth,
            this.lblFill, this.btnFillColor, this.cmbFillStyle,
            this.lblTransparency, this.nudTransparency,
            this.lblAngle, this.nudAngle,
            this.lblRadius, this.roundRad,
            this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRectangleEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rectangle";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblPen;
        private System.Windows.Forms.Label lblFill;
        private System.Windows.Forms.Label lblTransparency;
        private System.Windows.Forms.Label lblAngle;
        private System.Windows.Forms.Label lblRadius;
        private EvneRia.Objects.Editors.MMUpDown nudX;
        private EvneRia.Objects.Editors.MMUpDown nudY;
        private EvneRia.Objects.Editors.MMUpDown nudWidth;
        private EvneRia.Objects.Editors.MMUpDown nudHeight;
        private System.Windows.Forms.Button btnColor;
        private EvneRia.Objects.Editors.PenWidthEditor nudPenWidth;
        private System.Windows.Forms.Button btnFillColor;
        private System.Windows.Forms.ComboBox cmbFillStyle;
        private EvneRia.Objects.Editors.NumberUpDown nudTransparency;
        private EvneRia.Objects.Editors.NumberUpDown nudAngle;
        /// <summary>
        /// Corner radius; an ellipse turns it off.
        /// </summary>
        internal EvneRia.Objects.Editors.MMUpDown roundRad;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
