namespace BarCodes
{
    /// <summary>
    /// One row of an encoded symbol, one byte a module: 0 space, 1 bar, 2 tall (guard) bar,
    /// 3 add-on bar.
    /// </summary>
    public class SymbolData
    {
        private byte[] rowData;

        public SymbolData(byte[] rowData)
        {
            this.rowData = rowData;
        }

        /// <summary>
        /// The row's modules.
        /// </summary>
        public byte[] RowData
        {
            set { rowData = value; }
        }

        /// <summary>
        /// Gets the row's modules.
        /// </summary>
        public byte[] GetRowData()
        {
            return rowData;
        }
    }
}
