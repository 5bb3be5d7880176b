/*
 * Builds the main window round a docked DocumentSpace and passes it a command-line file before it
 * loads; Shown starts a new document only when no file was passed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EvneRia.Controls;
using EvneRia.Core;

namespace BarcodeGen
{
    /// <summary>
    /// The designer's window: it hosts the DocumentSpace. A .cfl argument is opened when the
    /// DocumentSpace loads; without one the new-document dialog comes up once the window shows.
    /// </summary>
    public class FrmMain : Form
    {
        private DocumentSpace documentSpace;

        public FrmMain(string[] args)
        {
            // Must run first, because it creates documentSpace, which the lines below use.
            InitializeComponent();
            Helper.frmMain = this;
            // Only args[0] counts, and its extension is compared ignoring case, so "a.CFL" is
            // accepted.
            if (args.Length > 0 && string.Equals(Path.GetExtension(args[0]), ".cfl", StringComparison.OrdinalIgnoreCase))
                documentSpace.documentFileName = args[0];
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(documentSpace.documentFileName))
                documentSpace.NewStartupDocument();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.documentSpace = new DocumentSpace();
            this.SuspendLayout();
            // 
            // documentSpace
            // 
            this.documentSpace.Dock = DockStyle.Fill;
            this.documentSpace.Name = "documentSpace";
            // 
            // FrmMain
            // 
            this.ClientSize = new System.Drawing.Size(900, 650);
            this.Controls.Add(this.documentSpace);
            this.Name = "FrmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Code Quarofen Label Designer";
            this.Shown += new EventHandler(this.FrmMain_Shown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
