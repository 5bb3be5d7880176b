/*
 * Supplies new, unconfigured ODBC connection and adapter objects; the connection string and query
 * it is given are held by its DataSource base.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace EvneRia.Data
{
    /// <summary>
    /// A database reached through an ODBC driver, e.g. "Driver=SQLite3;Database=/path/file.db".
    /// </summary>
    [Serializable]
    public class OdbcDataSource : DataSource
    {
        public override string DisplayName
        {
            get { return "ODBC"; }
        }

        /// <summary>
        /// Each call returns a new connection with no connection string set, so the caller must set
        /// one.
        /// </summary>
        public override IDbConnection GetConnection()
        {
            return new OdbcConnection();
        }

        public override IDbDataAdapter GetAdapter()
        {
            return new OdbcDataAdapter();
        }
    }
}
