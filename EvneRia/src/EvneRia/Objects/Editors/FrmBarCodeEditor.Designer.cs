namespace EvneRia.Objects.Editors
{
    partial class FrmBarCodeEditor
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
            this.lblSymbology = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.lblBarHeight = new System.Windows.Forms.Label();
            this.cmbSymbology = new System.Windows.Forms.ComboBox();
            this.txtData = new System.Windows.Forms.TextBox();
            this.nudBarHeight = new EvneRia.Objects.Editors.MMUpDown();
            this.chkTextVisible = new System.Windows.Forms.CheckBox();
            this.lblDataField = new System.Windows.Forms.Label();
            this.cmbDataField = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblSymbology.AutoSize = true;
            this.lblSymbology.Location = new System.Drawing.Point(12, 14);
            this.lblSymbology.Text = "Symbology";
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(12, 40);
            this.lblData.Text = "Data";
            this.lblBarHeight.AutoSize = true;
            this.lblBarHeight.Location = new System.Drawing.Point(12, 66);
            this.lblBarHeight.Text = "Bar height (mm)";
            this.cmbSymbology.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSymbology.Location = new System.Drawing.Point(110, 11);
            this.cmbSymbology.Size = new System.Drawing.Size(156, 21);
            this.txtData.Location = new System.Drawing.Point(110, 37);
            this.txtData.Size = new System.Drawing.Size(156, 20);
            this.nudBarHeight.DecimalPlaces = 1;
            this.nudBarHeight.Location = new System.Drawing.Point(110, 64);
            this.nudBarHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudBarHeight.Size = new System.Drawing.Size(70, 20);
            this.chkTextVisible.AutoSize = true;
            this.chkTextVisible.Location = new System.Drawing.Point(110, 90);
            this.chkTextVisible.Text = "Show text";
            this.lblDataField.AutoSize = true;
            this.lblDataField.Location = new System.Drawing.Point(12, 118);
            this.lblDataField.Text = "Data field";
            this.cmbDataField.Location = new System.Drawing.Point(110, 115);
            this.cmbDataField.Size = new System.Drawing.Size(156, 21);
            this.btnOK.Location = new System.Drawing.Point(120, 152);
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(196, 152);
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // FrmBarCodeEditor
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(278, 187);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblSymbology, this.cmbSymbology,
            this.lblData, this.txtData,
            this.lblBarHeight, this.nudBarHeight,
            this.chkTextVisible,
            this.lblDataField, this.cmbDataField,
            this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBarCodeEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bar code";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSymbology;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.Label lblBarHeight;
        private System.Windows.Forms.Label lblDataField;
        private System.Windows.Forms.ComboBox cmbDataField;
        private System.Windows.Forms.ComboBox cmbSymbology;
        private System.Windows.Forms.TextBox txtData;
        private EvneRia.Objects.Editors.MMUpDown nudBarHeight;
        private System.Windows.Forms.CheckBox chkTextVisible;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
