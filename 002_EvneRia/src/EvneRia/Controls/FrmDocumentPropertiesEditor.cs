using System;
using System.Windows.Forms;
using EvneRia.Core;

namespace EvneRia.Controls
{
    /// <summary>
    /// Edits a document's label size, sheet layout and print options. The values are written into
    /// the document only when OK is clicked; Cancel leaves it as it was.
    /// </summary>
    public partial class FrmDocumentPropertiesEditor : Form
    {
        private Document document;

        public FrmDocumentPropertiesEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The document being edited. Setting it fills the fields with its values.
        /// </summary>
        public Document Document
        {
            get { return document; }
            set
            {
                document = value;
                txtName.Text = document.Name;
                nudWidth.Value = document.Width;
                nudHeight.Value = document.Height;
                nudMarginTop.Value = (decimal)document.MarginTop;
                nudMarginLeft.Value = (decimal)document.MarginLeft;
                nudRowSpace.Value = (decimal)document.RowSpace;
                nudColSpace.Value = (decimal)document.ColSpace;
                nudColumns.Value = document.PrintColumns;
                nudCopies.Value = document.PrintCopies;
                chkMultipage.Checked = document.Multipage;
                chkCutOff.Checked = document.CutOff;
                // A document that never chose a duplex mode shows the printer's default.
                int duplex = cmbDuplex.FindStringExact(document.Duplex);
                cmbDuplex.SelectedIndex = duplex < 0 ? 0 : duplex;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            document.Name = txtName.Text;
            document.Width = (int)nudWidth.Value;
            document.Height = (int)nudHeight.Value;
            document.MarginTop = (float)nudMarginTop.Value;
            document.MarginLeft = (float)nudMarginLeft.Value;
            document.RowSpace = (float)nudRowSpace.Value;
            document.ColSpace = (float)nudColSpace.Value;
            document.PrintColumns = (int)nudColumns.Value;
            document.PrintCopies = (int)nudCopies.Value;
            document.Multipage = chkMultipage.Checked;
            document.CutOff = chkCutOff.Checked;
            document.Duplex = cmbDuplex.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
