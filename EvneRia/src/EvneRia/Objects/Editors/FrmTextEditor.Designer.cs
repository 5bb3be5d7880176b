namespace EvneRia.Objects.Editors
{
    partial class FrmTextEditor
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
            this.lblText = new System.Windows.Forms.Label();
            this.lblFont = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblAngle = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.cmbFont = new System.Windows.Forms.ComboBox();
            this.btnColor = new System.Windows.Forms.Button();
            this.nudAngle = new EvneRia.Objects.Editors.NumberUpDown();
            this.sizeEditor = new EvneRia.Objects.Editors.SizeEditor();
            this.lblDataField = new System.Windows.Forms.Label();
            this.cmbDataField = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblText.AutoSize = true;
            this.lblText.Location = new System.Drawing.Point(12, 14);
            this.lblText.Text = "Text";
            this.lblFont.AutoSize = true;
            this.lblFont.Location = new System.Drawing.Point(12, 40);
            this.lblFont.Text = "Font";
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(12, 68);
            this.lblColor.Text = "Colour";
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new System.Drawing.Point(12, 94);
            this.lblAngle.Text = "Angle";
            this.txtText.Location = new System.Drawing.Point(80, 11);
            this.txtText.Size = new System.Drawing.Size(214, 20);
            this.cmbFont.Location = new System.Drawing.Point(80, 37);
            this.cmbFont.Size = new System.Drawing.Size(214, 21);
            this.cmbFont.Sorted = true;
            this.btnColor.Location = new System.Drawing.Point(80, 63);
            this.btnColor.Size = new System.Drawing.Size(70, 23);
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            this.nudAngle.Location = new System.Drawing.Point(80, 92);
            this.nudAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.nudAngle.Size = new System.Drawing.Size(70, 20);
            this.lblDataField.AutoSize = true;
            this.lblDataField.Location = new System.Drawing.Point(12, 122);
            this.lblDataField.Text = "Field";
            this.cmbDataField.Location = new System.Drawing.Point(80, 119);
            this.cmbDataField.Size = new System.Drawing.Size(100, 21);
            this.sizeEditor.Location = new System.Drawing.Point(190, 64);
            this.sizeEditor.Size = new System.Drawing.Size(104, 155);
            this.btnOK.Location = new System.Drawing.Point(148, 230);
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(224, 230);
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // FrmTextEditor
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(306, 265);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblText, this.txtText,
            this.lblFont, this.cmbFont,
            this.lblColor, this.btnColor,
            this.lblAngle, this.nudAngle,
            this.lblDataField, this.cmbDataField,
            this.sizeEditor,
            this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTextEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Label lblAngle;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.ComboBox cmbFont;
        private System.Windows.Forms.Button btnColor;
        private EvneRia.Objects.Editors.NumberUpDown nudAngle;
        private EvneRia.Objects.Editors.SizeEditor sizeEditor;
        private System.Windows.Forms.Label lblDataField;
        private System.Windows.Forms.ComboBox cmbDataField;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
