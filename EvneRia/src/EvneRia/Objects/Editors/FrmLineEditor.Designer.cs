namespace EvneRia.Objects.Editors
{
    partial class FrmLineEditor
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
            this.grpPoints = new System.Windows.Forms.GroupBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblPen = new System.Windows.Forms.Label();
            this.nudX1 = new EvneRia.Objects.Editors.MMUpDown();
            this.nudY1 = new EvneRia.Objects.Editors.MMUpDown();
            this.nudX2 = new EvneRia.Objects.Editors.MMUpDown();
            this.nudY2 = new EvneRia.Objects.Editors.MMUpDown();
            this.btnColor = new System.Windows.Forms.Button();
            this.nudPenWidth = new EvneRia.Objects.Editors.PenWidthEditor();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpPoints.SuspendLayout();
            this.SuspendLayout();
            this.grpPoints.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblStart, this.nudX1, this.nudY1,
            this.lblEnd, this.nudX2, this.nudY2});
            this.grpPoints.Location = new System.Drawing.Point(12, 6);
            this.grpPoints.Size = new System.Drawing.Size(254, 74);
            this.grpPoints.Text = "End points (mm)";
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(6, 22);
            this.lblStart.Text = "Start";
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(6, 48);
            this.lblEnd.Text = "End";
            this.nudX1.DecimalPlaces = 1;
            this.nudX1.Location = new System.Drawing.Point(108, 20);
            this.nudX1.Size = new System.Drawing.Size(70, 20);
            this.nudY1.DecimalPlaces = 1;
            this.nudY1.Location = new System.Drawing.Point(184, 20);
            this.nudY1.Size = new System.Drawing.Size(64, 20);
            this.nudX2.DecimalPlaces = 1;
            this.nudX2.Location = new System.Drawing.Point(108, 46);
            this.nudX2.Size = new System.Drawing.Size(70, 20);
            this.nudY2.DecimalPlaces = 1;
            this.nudY2.Location = new System.Drawing.Point(184, 46);
            this.nudY2.Size = new System.Drawing.Size(64, 20);
            this.lblPen.AutoSize = true;
            this.lblPen.Location = new System.Drawing.Point(12, 92);
            this.lblPen.Text = "Pen colour, width";
            this.btnColor.Location = new System.Drawing.Point(120, 89);
            this.btnColor.Size = new System.Drawing.Size(70, 23);
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            this.nudPenWidth.Location = new System.Drawing.Point(196, 90);
            this.nudPenWidth.Size = new System.Drawing.Size(70, 20);
            this.btnOK.Location = new System.Drawing.Point(120, 126);
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(196, 126);
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // FrmLineEditor
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(278, 161);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.grpPoints,
            this.lblPen, this.btnColor, this.nudPenWidth,
            this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLineEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Line";
            this.grpPoints.ResumeLayout(false);
            this.grpPoints.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// The line's end points; a free drawing turns them off.
        /// </summary>
        internal System.Windows.Forms.GroupBox grpPoints;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblPen;
        private EvneRia.Objects.Editors.MMUpDown nudX1;
        private EvneRia.Objects.Editors.MMUpDown nudY1;
        private EvneRia.Objects.Editors.MMUpDown nudX2;
        private EvneRia.Objects.Editors.MMUpDown nudY2;
        private System.Windows.Forms.Button btnColor;
        private EvneRia.Objects.Editors.PenWidthEditor nudPenWidth;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
