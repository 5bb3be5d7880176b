namespace EvneRia.Controls
{
    partial class FrmDocumentPropertiesEditor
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
            this.grpLabel = new System.Windows.Forms.GroupBox();
            this.grpSheet = new System.Windows.Forms.GroupBox();
            this.grpPrint = new System.Windows.Forms.GroupBox();
            this.grpData = new System.Windows.Forms.GroupBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblMarginTop = new System.Windows.Forms.Label();
            this.lblMarginLeft = new System.Windows.Forms.Label();
            this.lblRowSpace = new System.Windows.Forms.Label();
            this.lblColSpace = new System.Windows.Forms.Label();
            this.lblColumns = new System.Windows.Forms.Label();
            this.lblCopies = new System.Windows.Forms.Label();
            this.lblDuplex = new System.Windows.Forms.Label();
            this.nudWidth = new EvneRia.Objects.Editors.MMUpDown();
            this.nudHeight = new EvneRia.Objects.Editors.MMUpDown();
            this.nudMarginTop = new EvneRia.Objects.Editors.MMUpDown();
            this.nudMarginLeft = new EvneRia.Objects.Editors.MMUpDown();
            this.nudRowSpace = new EvneRia.Objects.Editors.MMUpDown();
            this.nudColSpace = new EvneRia.Objects.Editors.MMUpDown();
            this.nudColumns = new EvneRia.Objects.Editors.NumberUpDown();
            this.nudCopies = new EvneRia.Objects.Editors.NumberUpDown();
            this.chkMultipage = new System.Windows.Forms.CheckBox();
            this.chkCutOff = new System.Windows.Forms.CheckBox();
            this.cmbDuplex = new System.Windows.Forms.ComboBox();
            this.lblConnectionString = new System.Windows.Forms.Label();
            this.lblQuery = new System.Windows.Forms.Label();
            this.txtConnectionString = new System.Windows.Forms.TextBox();
            this.txtQuery = new System.Windows.Forms.TextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpLabel.SuspendLayout();
            this.grpSheet.SuspendLayout();
            this.grpPrint.SuspendLayout();
            this.grpData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRowSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopies)).BeginInit();
            this.SuspendLayout();
            // 
            // grpLabel
            // 
            this.grpLabel.Controls.Add(this.lblName);
            this.grpLabel.Controls.Add(this.lblWidth);
            this.grpLabel.Controls.Add(this.lblHeight);
            this.grpLabel.Controls.Add(this.txtName);
            this.grpLabel.Controls.Add(this.nudWidth);
            this.grpLabel.Controls.Add(this.nudHeight);
            this.grpLabel.Location = new System.Drawing.Point(12, 12);
            this.grpLabel.Name = "grpLabel";
            this.grpLabel.Size = new System.Drawing.Size(376, 104);
            this.grpLabel.TabIndex = 0;
            this.grpLabel.TabStop = false;
            this.grpLabel.Text = "Label";
            // 
            // grpSheet
            // 
            this.grpSheet.Controls.Add(this.lblMarginTop);
            this.grpSheet.Controls.Add(this.lblMarginLeft);
            this.grpSheet.Controls.Add(this.lblRowSpace);
            this.grpSheet.Controls.Add(this.lblColSpace);
            this.grpSheet.Controls.Add(this.lblColumns);
            this.grpSheet.Controls.Add(this.lblCopies);
            this.grpSheet.Controls.Add(this.nudMarginTop);
            this.grpSheet.Controls.Add(this.nudMarginLeft);
            this.grpSheet.Controls.Add(this.nudRowSpace);
            this.grpSheet.Controls.Add(this.nudColSpace);
            this.grpSheet.Controls.Add(this.nudColumns);
            this.grpSheet.Controls.Add(this.nudCopies);
            this.grpSheet.Location = new System.Drawing.Point(12, 122);
            this.grpSheet.Name = "grpSheet";
            this.grpSheet.Size = new System.Drawing.Size(376, 104);
            this.grpSheet.TabIndex = 1;
            this.grpSheet.TabStop = false;
            this.grpSheet.Text = "Sheet";
            // 
            // grpPrint
            // 
            this.grpPrint.Controls.Add(this.lblDuplex);
            this.grpPrint.Controls.Add(this.chkMultipage);
            this.grpPrint.Controls.Add(this.chkCutOff);
            this.grpPrint.Controls.Add(this.cmbDuplex);
            this.grpPrint.Location = new System.Drawing.Point(12, 232);
            this.grpPrint.Name = "grpPrint";
            this.grpPrint.Size = new System.Drawing.Size(376, 78);
            this.grpPrint.TabIndex = 2;
            this.grpPrint.TabStop = false;
            this.grpPrint.Text = "Print";
            // 
            // grpData
            // 
            this.grpData.Controls.Add(this.lblConnectionString);
            this.grpData.Controls.Add(this.lblQuery);
            this.grpData.Controls.Add(this.txtConnectionString);
            this.grpData.Controls.Add(this.txtQuery);
            this.grpData.Controls.Add(this.btnTest);
            this.grpData.Location = new System.Drawing.Point(12, 316);
            this.grpData.Name = "grpData";
            this.grpData.Size = new System.Drawing.Size(376, 100);
            this.grpData.TabIndex = 3;
            this.grpData.TabStop = false;
            this.grpData.Text = "Data source (ODBC)";
            // 
            // lblConnectionString
            // 
            this.lblConnectionString.AutoSize = true;
            this.lblConnectionString.Location = new System.Drawing.Point(6, 22);
            this.lblConnectionString.Name = "lblConnectionString";
            this.lblConnectionString.Text = "Connection string";
            // 
            // lblQuery
            // 
            this.lblQuery.AutoSize = true;
            this.lblQuery.Location = new System.Drawing.Point(6, 48);
            this.lblQuery.Name = "lblQuery";
            this.lblQuery.Text = "Query";
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Location = new System.Drawing.Point(110, 19);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Size = new System.Drawing.Size(256, 20);
            this.txtConnectionString.TabIndex = 0;
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(110, 45);
            this.txtQuery.Multiline = true;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtQuery.Size = new System.Drawing.Size(256, 46);
            this.txtQuery.TabIndex = 1;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(9, 68);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 2;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 22);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name";
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(6, 48);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Text = "Width (mm)";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(6, 74);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Text = "Height (mm)";
            // 
            // lblMarginTop
            // 
            this.lblMarginTop.AutoSize = true;
            this.lblMarginTop.Location = new System.Drawing.Point(6, 22);
            this.lblMarginTop.Name = "lblMarginTop";
            this.lblMarginTop.Text = "Top margin (mm)";
            // 
            // lblMarginLeft
            // 
            this.lblMarginLeft.AutoSize = true;
            this.lblMarginLeft.Location = new System.Drawing.Point(196, 22);
            this.lblMarginLeft.Name = "lblMarginLeft";
            this.lblMarginLeft.Text = "Left margin (mm)";
            // 
            // lblRowSpace
            // 
            this.lblRowSpace.AutoSize = true;
            this.lblRowSpace.Location = new System.Drawing.Point(6, 48);
            this.lblRowSpace.Name = "lblRowSpace";
            this.lblRowSpace.Text = "Row space (mm)";
            // 
            // lblColSpace
            // 
            this.lblColSpace.AutoSize = true;
            this.lblColSpace.Location = new System.Drawing.Point(196, 48);
            this.lblColSpace.Name = "lblColSpace";
            this.lblColSpace.Text = "Column space (mm)";
            // 
            // lblColumns
            // 
            this.lblColumns.AutoSize = true;
            this.lblColumns.Location = new System.Drawing.Point(6, 74);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.Text = "Columns";
            // 
            // lblCopies
            // 
            this.lblCopies.AutoSize = true;
            this.lblCopies.Location = new System.Drawing.Point(196, 74);
            this.lblCopies.Name = "lblCopies";
            this.lblCopies.Text = "Copies";
            // 
            // lblDuplex
            // 
            this.lblDuplex.AutoSize = true;
            this.lblDuplex.Location = new System.Drawing.Point(6, 48);
            this.lblDuplex.Name = "lblDuplex";
            this.lblDuplex.Text = "Duplex";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(110, 19);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(256, 20);
            this.txtName.TabIndex = 0;
            // 
            // nudWidth
            // 
            this.nudWidth.Location = new System.Drawing.Point(110, 46);
            this.nudWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(66, 20);
            this.nudWidth.TabIndex = 1;
            // 
            // nudHeight
            // 
            this.nudHeight.Location = new System.Drawing.Point(110, 72);
            this.nudHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudHeight.Name = "nudHeight";
            this.nudHeight.Size = new System.Drawing.Size(66, 20);
            this.nudHeight.TabIndex = 2;
            // 
            // nudMarginTop
            // 
            this.nudMarginTop.DecimalPlaces = 1;
            this.nudMarginTop.Location = new System.Drawing.Point(110, 20);
            this.nudMarginTop.Name = "nudMarginTop";
            this.nudMarginTop.Size = new System.Drawing.Size(66, 20);
            this.nudMarginTop.TabIndex = 0;
            // 
            // nudMarginLeft
            // 
            this.nudMarginLeft.DecimalPlaces = 1;
            this.nudMarginLeft.Location = new System.Drawing.Point(300, 20);
            this.nudMarginLeft.Name = "nudMarginLeft";
            this.nudMarginLeft.Size = new System.Drawing.Size(66, 20);
            this.nudMarginLeft.TabIndex = 1;
            // 
            // nudRowSpace
            // 
            this.nudRowSpace.DecimalPlaces = 1;
            this.nudRowSpace.Location = new System.Drawing.Point(110, 46);
            this.nudRowSpace.Name = "nudRowSpace";
            this.nudRowSpace.Size = new System.Drawing.Size(66, 20);
            this.nudRowSpace.TabIndex = 2;
            // 
            // nudColSpace
            // 
            this.nudColSpace.DecimalPlaces = 1;
            this.nudColSpace.Location = new System.Drawing.Point(300, 46);
            this.nudColSpace.Name = "nudColSpace";
            this.nudColSpace.Size = new System.Drawing.Size(66, 20);
            this.nudColSpace.TabIndex = 3;
            // 
            // nudColumns
            // 
            this.nudColumns.Location = new System.Drawing.Point(110, 72);
            this.nudColumns.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudColumns.Name = "nudColumns";
            this.nudColumns.Size = new System.Drawing.Size(66, 20);
            this.nudColumns.TabIndex = 4;
            // 
            // nudCopies
            // 
            this.nudCopies.Location = new System.Drawing.Point(300, 72);
            this.nudCopies.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudCopies.Name = "nudCopies";
            this.nudCopies.Size = new System.Drawing.Size(66, 20);
            this.nudCopies.TabIndex = 5;
            // 
            // chkMultipage
            // 
            this.chkMultipage.AutoSize = true;
            this.chkMultipage.Location = new System.Drawing.Point(9, 21);
            this.chkMultipage.Name = "chkMultipage";
            this.chkMultipage.TabIndex = 0;
            this.chkMultipage.Text = "Multipage";
            this.chkMultipage.UseVisualStyleBackColor = true;
            // 
            // chkCutOff
            // 
            this.chkCutOff.AutoSize = true;
            this.chkCutOff.Location = new System.Drawing.Point(110, 21);
            this.chkCutOff.Name = "chkCutOff";
            this.chkCutOff.TabIndex = 1;
            this.chkCutOff.Text = "Cut off";
            this.chkCutOff.UseVisualStyleBackColor = true;
            // 
            // cmbDuplex
            // 
            this.cmbDuplex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDuplex.FormattingEnabled = true;
            this.cmbDuplex.Items.AddRange(new object[] {
            "Default",
            "Simplex",
            "Horizontal",
            "Vertical"});
            this.cmbDuplex.Location = new System.Drawing.Point(110, 45);
            this.cmbDuplex.Name = "cmbDuplex";
            this.cmbDuplex.Size = new System.Drawing.Size(121, 21);
            this.cmbDuplex.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(232, 426);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(313, 426);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmDocumentPropertiesEditor
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 461);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpData);
            this.Controls.Add(this.grpPrint);
            this.Controls.Add(this.grpSheet);
            this.Controls.Add(this.grpLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDocumentPropertiesEditor";
            this.ShowInTaskbar = false;
            this.Text = "Document Properties";
            this.grpLabel.ResumeLayout(false);
            this.grpLabel.PerformLayout();
            this.grpSheet.ResumeLayout(false);
            this.grpSheet.PerformLayout();
            this.grpPrint.ResumeLayout(false);
            this.grpPrint.PerformLayout();
            this.grpData.ResumeLayout(false);
            this.grpData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMarginLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRowSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopies)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpLabel;
        private System.Windows.Forms.GroupBox grpSheet;
        private System.Windows.Forms.GroupBox grpPrint;
        private System.Windows.Forms.GroupBox grpData;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblMarginTop;
        private System.Windows.Forms.Label lblMarginLeft;
        private System.Windows.Forms.Label lblRowSpace;
        private System.Windows.Forms.Label lblColSpace;
        private System.Windows.Forms.Label lblColumns;
        private System.Windows.Forms.Label lblCopies;
        private System.Windows.Forms.Label lblDuplex;
        private EvneRia.Objects.Editors.MMUpDown nudWidth;
        private EvneRia.Objects.Editors.MMUpDown nudHeight;
        private EvneRia.Objects.Editors.MMUpDown nudMarginTop;
        private EvneRia.Objects.Editors.MMUpDown nudMarginLeft;
        private EvneRia.Objects.Editors.MMUpDown nudRowSpace;
        private EvneRia.Objects.Editors.MMUpDown nudColSpace;
        private EvneRia.Objects.Editors.NumberUpDown nudColumns;
        private EvneRia.Objects.Editors.NumberUpDown nudCopies;
        private System.Windows.Forms.CheckBox chkMultipage;
        private System.Windows.Forms.CheckBox chkCutOff;
        private System.Windows.Forms.ComboBox cmbDuplex;
        private System.Windows.Forms.Label lblConnectionString;
        private System.Windows.Forms.Label lblQuery;
        private System.Windows.Forms.TextBox txtConnectionString;
        private System.Windows.Forms.TextBox txtQuery;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
