/*
 * Shows a fixed-size dialog that collects a combo selection, user name, server and password, and
 * displays the value of MachineInfo.ck() once the form loads. Clicking the button checks every
 * field, then sends all five values to Service.SetKey. When SetKey returns true, the password
 * (passed through Cipher.cs with the same machine value) and the user name are written to the
 * current-user registry, and the application exits. FormClosing turns the shared IsCancelled flag
 * into the DialogResult.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using BarcodeGen;

public sealed class ActivationForm : Form
{
    #region Fields

    private Label lblStoreName;
    private Label lblUsername;
    private Label lblServer;
    private Label lblPassword;
    private Label lblMachineIdCaption;
    private TextBox txtUsername;
    private ComboBox cmbLanguage;
    private TextBox TxtServer;
    private TextBox txtPassword;
    private Button btnAdd;
    private Label lblMachineId;

    /// <summary>
    /// bool value is used to determine dialogResult
    /// </summary>
    public bool IsCancelled = false;

    private IContainer components = null;

    #endregion Fields
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ActivationForm"/> class.
    /// </summary>
    public ActivationForm()
    {
        this.InitializeComponent();
    }
    #endregion Constructors

    #region Methods

    /// <summary>
    /// Handles the Load event of the AddKeys control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void AddKeys_Load(object sender, EventArgs e)
    {
        // Filling the label at load makes it part of the check in btnAdd_Click, which rejects an
        // empty label text.
        this.lblMachineId.Text = MachineInfo.ck();
    }

    /// <summary>
    /// Handles the Click event of the btnAdd control.
    /// checks for valid data and registers the key with the service.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void btnAdd_Click(object sender, EventArgs e)
    {
        // The null test comes first so the ToString call in the next branch cannot throw; both
        // failures show the same message and set IsCancelled.
        if ((cmbLanguage.SelectedItem == null))
        {
            MessageBox.Show("Please fill all the fields");
            this.IsCancelled = true;
        }
        else if ((cmbLanguage.SelectedItem.ToString() == string.Empty
        || this.txtUsername.Text == string.Empty
        || this.TxtServer.Text == string.Empty
        || this.lblMachineId.Text == string.Empty
        || this.txtPassword.Text == string.Empty
        ))
        {
            MessageBox.Show("Please fill all the fields");
            this.IsCancelled = true;
        }
        else
        {
            //We save the data now
            Service webservice = new Service();
            DataSet ds = webservice.GetAllKey();
            // The arguments go in this order: combo text, user name, server, password, then
            // MachineInfo.ck(). Only the bool result decides between success and failure.
            bool i = webservice.SetKey(cmbLanguage.SelectedItem.ToString()
                ,txtUsername.Text, TxtServer.Text, txtPassword.Text, MachineInfo.ck());

            if (i)
            {
                // The registry write comes before Application.Exit so both values are stored
                // before the message loop ends.
                this.SaveToRegistry();
                MessageBox.Show("Key added successfully. Application will Exit in three seconds");
                this.IsCancelled = false;
                Application.Exit();
            }
            else
            {
                MessageBox.Show("You do not seem to be connected to internet. Please check connection");
                this.IsCancelled = true;
                // Returning here leaves IsCancelled true and skips setting DialogResult, so the
                // dialog stays open for another attempt.
                return;
            }
            if (this.IsCancelled)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }

    private void SaveToRegistry()
    {
        try
        {
            // Only the password goes through Cipher.cs, with the machine value as the second
            // argument; the user name is stored exactly as typed.
            string encripted = Cipher.cs(txtPassword.Text, MachineInfo.ck());
            // The key path ends with the selected combo item, so each combo entry gets its own
            // subkey holding Password and UserName.
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\MPService\" +
                              cmbLanguage.SelectedItem.ToString(), "Password", encripted);
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\MPService\" +
                              cmbLanguage.SelectedItem.ToString(), "UserName", txtUsername.Text);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Handles the FormClosing event of the AddKeys control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
    private void AddKeys_FormClosing(object sender, FormClosingEventArgs e)
    {
        // This runs on every close, including the title-bar button; because IsCancelled starts
        // false, closing before any click gives OK.
        if (this.IsCancelled)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        else
        {
            this.DialogResult = DialogResult.OK;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Captions, control names, combo entries and the icon resource name all come from
    /// StringResources.dw. The Click, Load and FormClosing handlers are wired here, so renaming a
    /// handler means changing it here too.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivationForm));
        this.lblStoreName = new Label();
        this.lblUsername = new Label();
        this.lblServer = new Label();
        this.lblPassword = new Label();
        this.lblMachineIdCaption = new Label();
        this.txtUsername = new TextBox();
        this.cmbLanguage = new ComboBox();
        this.TxtServer = new TextBox();
        this.txtPassword = new TextBox();
        this.btnAdd = new Button();
        this.lblMachineId = new Label();
        this.SuspendLayout();
        // 
        // lblStoreName
        // 
        this.lblStoreName.AutoSize = true;
        this.lblStoreName.Location = new Point(12, 34);
        this.lblStoreName.Name = StringResources.dw(-355659247);
        this.lblStoreName.Size = new Size(75, 13);
        this.lblStoreName.TabIndex = 0;
        this.lblStoreName.Text = StringResources.dw(-355656509);
        // 
        // lblUsername
        // 
        this.lblUsername.AutoSize = true;
        this.lblUsername.Location = new Point(15, 73);
        this.lblUsername.Name = StringResources.dw(-355659153);
        this.lblUsername.Size = new Size(60, 13);
        this.lblUsername.TabIndex = 1;
        this.lblUsername.Text = StringResources.dw(-355656656);
        // 
        // lblServer
        // 
        this.lblServer.AutoSize = true;
        this.lblServer.Location = new Point(15, 112);
        this.lblServer.Name = StringResources.dw(-355657541);
        this.lblServer.Size = new Size(57, 13);
        this.lblServer.TabIndex = 2;
        this.lblServer.Text = StringResources.dw(-355656672);
        // 
        // lblPassword
        // 
        this.lblPassword.AutoSize = true;
        this.lblPassword.Location = new Point(18, 151);
        this.lblPassword.Name = StringResources.dw(-355657788);
        this.lblPassword.Size = new Size(82, 13);
        this.lblPassword.TabIndex = 3;
        this.lblPassword.Text = StringResources.dw(-355656681);
        // 
        // lblMachineIdCaption
        // 
        this.lblMachineIdCaption.AutoSize = true;
        this.lblMachineIdCaption.Location = new Point(21, 190);
        this.lblMachineIdCaption.Name = StringResources.dw(-355657625);
        this.lblMachineIdCaption.Size = new Size(63, 13);
        this.lblMachineIdCaption.TabIndex = 4;
        this.lblMachineIdCaption.Text = StringResources.dw(-355656583);
        // 
        // txtUsername
        // 
        this.txtUsername.Location = new Point(114, 73);
        this.txtUsername.Name = StringResources.dw(-355656595);
        this.txtUsername.Size = new Size(243, 20);
        this.txtUsername.TabIndex = 1;
        // 
        // cmbLanguage
        // 
        this.cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbLanguage.FormattingEnabled = true;
        this.cmbLanguage.Items.AddRange(new object[] {
            StringResources.dw(-355656609),
            StringResources.dw(-355656633),
            StringResources.dw(-355656278)});
        this.cmbLanguage.Location = new Point(114, 34);
        this.cmbLanguage.Name = StringResources.dw(-355656288);
        this.cmbLanguage.Size = new Size(179, 21);
        this.cmbLanguage.TabIndex = 0;
        // 
        // TxtServer
        // 
        this.TxtServer.Location = new Point(114, 111);
        this.TxtServer.Name = StringResources.dw(-355656297);
        this.TxtServer.Size = new Size(243, 20);
        this.TxtServer.TabIndex = 2;
        // 
        // txtPassword
        // 
        this.txtPassword.Location = new Point(114, 149);
        this.txtPassword.Name = StringResources.dw(-355656320);
        this.txtPassword.Size = new Size(243, 20);
        this.txtPassword.TabIndex = 3;
        // 
        // btnAdd
        // 
        this.btnAdd.Location = new Point(114, 225);
        this.btnAdd.Name = StringResources.dw(-355656206);
        this.btnAdd.Size = new Size(75, 23);
        this.btnAdd.TabIndex = 5;
        this.btnAdd.Text = StringResources.dw(-355656224);
        this.btnAdd.UseVisualStyleBackColor = true;
        this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
        // 
        // lblMachineId
        // 
        this.lblMachineId.BorderStyle = BorderStyle.Fixed3D;
        this.lblMachineId.Location = new Point(114, 190);
        this.lblMachineId.Name = StringResources.dw(-355656239);
        this.lblMachineId.Size = new Size(243, 20);
        this.lblMachineId.TabIndex = 6;
        this.lblMachineId.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // ActivationForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(399, 272);
        this.Controls.Add(this.lblMachineId);
        this.Controls.Add(this.btnAdd);
        this.Controls.Add(this.txtPassword);
        this.Controls.Add(this.TxtServer);
        this.Controls.Add(this.cmbLanguage);
        this.Controls.Add(this.txtUsername);
        this.Controls.Add(this.lblMachineIdCaption);
        this.Controls.Add(this.lblPassword);
        this.Controls.Add(this.lblServer);
        this.Controls.Add(this.lblUsername);
        this.Controls.Add(this.lblStoreName);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject(StringResources.dw(-355659348));
        this.MaximizeBox = false;
        this.Name = StringResources.dw(-355656243);
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = StringResources.dw(-355656224);
        this.FormClosing += new FormClosingEventHandler(this.AddKeys_FormClosing);
        this.Load += new EventHandler(this.AddKeys_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion Methods
}
