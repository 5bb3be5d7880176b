using System;
using System.Windows.Forms;
using EvneRia.Core;
using EvneRia.Data;

namespace EvneRia.Controls
{
    /// <summary>
    /// Edits a document's label size, sheet layout, print options and data source. The values are
    /// written into the document only when OK is clicked; Cancel leaves it as it was.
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
                txtConnectionString.Text = document.DataSource == null ? string.Empty : document.DataSource.ConnectionString;
                txtQuery.Text = document.DataSource == null ? string.Empty : document.DataSource.Query;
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
            document.DataSource = txtConnectionString.Text.Length == 0 ? null : GetDataSource();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// An ODBC data source of the connection string and the query as written.
        /// </summary>
        private DataSource GetDataSource()
        {
            OdbcDataSource source = new OdbcDataSource();
            source.ConnectionString = txtConnectionString.Text;
            source.Query = txtQuery.Text;
            return source;
        }

        /// <summary>
        /// Tries to connect with the connection string and tells whether it worked, or why not.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                if (GetDataSource().CanConnect())
                    MessageBox.Show("Connection succeeded.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("Enter a connection string.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
