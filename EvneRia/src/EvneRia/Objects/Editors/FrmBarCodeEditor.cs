using System;
using System.Windows.Forms;
using BarCodes;
using EvneRia.Data;

namespace EvneRia.Objects.Editors
{
    /// <summary>
    /// Edits a bar code: symbology, data, bar height in millimetres, whether the text shows and
    /// the data field it prints. Data the symbology's encoder rejects shows the encoder's error
    /// and is not kept. The values go into the bar code only when OK is clicked; Cancel leaves
    /// it as it was.
    /// </summary>
    public partial class FrmBarCodeEditor : Form, IDrawObjectEditor
    {
        private DrawBarCode barCode;

        public FrmBarCodeEditor()
        {
            InitializeComponent();
            // The names are in the order of the Symbology values, so an index is a value.
            cmbSymbology.Items.AddRange(BarCodes1D.SymbologiesNames());
        }

        /// <summary>
        /// Takes the bar code to edit and fills the fields with its values.
        /// </summary>
        public void SetObject(DrawObject drawObject)
        {
            barCode = (DrawBarCode)drawObject;
            cmbSymbology.SelectedIndex = (int)barCode.Symbology;
            txtData.Text = barCode.Data;
            nudBarHeight.Value = (decimal)barCode.BarcodeHeight;
            chkTextVisible.Checked = barCode.TextVisible;
            DataBaseHelper.FillFields(cmbDataField);
            cmbDataField.Text = barCode.DataField;
        }

        /// <summary>
        /// A control of its own encodes the new data first: with test data off and the data still
        /// empty when the symbology is set, only the new pair is encoded, and an encoder error
        /// shows in BarCodes1D's message box. Each setting given to the bar code sizes it to the
        /// symbol again, so only changed settings are set, and the data is emptied before another
        /// symbology so that the old data is never encoded in it.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Symbology symbology = (Symbology)cmbSymbology.SelectedIndex;
            using (BarCodes1D probe = new BarCodes1D())
            {
                probe.UseTestData = false;
                probe.Symbology = symbology;
                probe.BarcodeData = txtData.Text;
                if (!probe.IsValidBarcode())
                    return;
            }
            if (symbology != barCode.Symbology || txtData.Text != barCode.Data)
            {
                barCode.Data = string.Empty;
                barCode.Symbology = symbology;
                barCode.Data = txtData.Text;
            }
            if ((float)nudBarHeight.Value != barCode.BarcodeHeight)
                barCode.BarcodeHeight = (float)nudBarHeight.Value;
            if (chkTextVisible.Checked != barCode.TextVisible)
                barCode.TextVisible = chkTextVisible.Checked;
            barCode.DataField = cmbDataField.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
