using EvneRia;
using System;
using System.Collections.Generic;
using System.Data;

namespace EvneRia.Data
{
    /// <summary>
    /// Base class for defining access to databases
    /// </summary>
    [Serializable]
    public abstract class DataSource
    {
        #region Fields
        /// <summary>
        /// ConnectionString holder
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// SQLQuery holder
        /// </summary>
        private string _query;
        /// <summary>
        /// Table name holder
        /// </summary>
        private string _table;
        /// <summary>
        /// Field name holder
        /// </summary>
        private string _field;
        /// <summary>
        /// Store the required data to work with and manipulate it
        /// </summary>
        [NonSerialized]
        private DataTable dataContainer;
        #endregion
        #region Properities
        /// <summary>
        /// Gets data source display name
        /// </summary>
        public abstract string DisplayName { get; }

        /// <summary>
        /// Gets or Sets a valid connection string to the required database
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        /// <summary>
        /// Gets or Sets a valid SQL query that operate on the required table
        /// </summary>
        public string Query
        {
            get { return _query; }
            set { _query = value; }
        }
        /// <summary>
        /// Gets or sets a Table name that will be used as the data source
        /// </summary>
        public string Table
        {
            get { return _table; }
            set { _table = value; }
        }
        /// <summary>
        /// Gets a or Sets a Field (Column) to get data from
        /// </summary>
        public string Field
        {
            get { return _field; }
            set { _field = value; }
        }

        /// <summary>
        /// Returns the named field of the current row as text. The first call loads the whole query
        /// result; a missing field, a row past the end or a failed load all give an empty string,
        /// never an exception.
        /// </summary>
        public string GetValue(string field)
        {
            #region Data Initialization
            if (dataContainer == null)
            {
                BeginInitialize();
            }
            #endregion Data Initialization
            object value;
            try
            {
                // Throws when the row or field does not exist, or when the load left the table
                // unset; the catch turns each case into DBNull.
                value = dataContainer.Rows[currentRecord][field];
            }
            catch
            {
                value = DBNull.Value;
            }
            if (value == DBNull.Value) return string.Empty;
            return value.ToString();
        }

        /// <summary>
        /// Not serialized, so a deserialized instance starts at row zero again.
        /// </summary>
        [NonSerialized]
        private int currentRecord = 0;

        /// <summary>
        /// No upper bound is checked here; moving past the last row makes GetValue return empty
        /// strings. RowsCount gives the limit.
        /// </summary>
        public void MoveNext()
        {
            currentRecord++;
        }

        public int RowsCount
        {
            get
            {
                // Reading the count loads the data, and the load keeps the rows until
                // EndInitialize. A failed load has no rows.
                if (dataContainer == null) BeginInitialize();
                return dataContainer == null ? 0 : dataContainer.Rows.Count;
            }
        }

        #endregion Properities

        #region Methods

        public abstract System.Data.IDbConnection GetConnection();
        public abstract System.Data.IDbDataAdapter GetAdapter();
        /// <summary>
        /// Try connecting to the data source, and returns a value determines whether it's succeed or not.
        /// </summary>
        /// <returns></returns>
        public bool CanConnect()
        {
            bool result = false;
            // A null connection string is not caught here and reaches the connection object; only
            // an empty one returns false straight away.
            if (ConnectionString == "") return result;
            IDbConnection connection = GetConnection();
            connection.ConnectionString = this.ConnectionString;
            try
            {
                // Opening may throw, and the exception is passed to the caller. The finally block
                // closes the connection first, so the method either returns a result or throws.
                connection.Open();
                result = true;
            }
            finally
            {
                if (connection.State == ConnectionState.Open) connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Connects to the database and gets the returened columns of the query
        /// </summary>
        /// <returns>Returened Columns of the query</returns>
        public List<Column> GetFields()
        {
            List<Column> columns = new List<Column>();
            IDbConnection connection = GetConnection();
            connection.ConnectionString = this.ConnectionString;
            connection.Open();
            IDbCommand cmd = connection.CreateCommand();
            try
            {
                cmd.CommandText = this.Query;
                // SchemaOnly returns only the column metadata, so no rows are read just to list names.
                IDataReader result = cmd.ExecuteReader(CommandBehavior.SchemaOnly);
                for (int i = 0; i < result.FieldCount; i++)
                    columns.Add(new Column(result.GetName(i)));
                result.Close();
                result = null;
            }
            finally
            {
                // A query that fails closes the connection too.
                cmd.Dispose();
                connection.Close();
            }
            return columns;
        }

        /// <summary>
        /// Reads every row of Query into memory through the provider's adapter. If Fill throws, the
        /// table stays null and every GetValue returns an empty string.
        /// </summary>
        void BeginInitialize()
        {
            IDbConnection connection = this.GetConnection();
            connection.ConnectionString = this.ConnectionString;
            connection.Open();
            IDbCommand command = connection.CreateCommand();
            command.CommandText = Query;
            IDbDataAdapter adapter = GetAdapter();
            adapter.SelectCommand = command;
            DataSet dataset = new DataSet();
            try
            {
                adapter.Fill(dataset);
                // Only the first result set is kept; tables from any later statements in Query are
                // ignored.
                dataContainer = dataset.Tables[0];
            }
            catch (Exception)
            {
            }
            connection.Close();
        }

        /// <summary>
        /// Lets go of the loaded rows, if a load gave any. Afterwards the next read loads again
        /// from row zero.
        /// </summary>
        public void EndInitialize()
        {
            if (dataContainer != null)
                dataContainer.Dispose();
            dataContainer = null;
            currentRecord = 0;
        }

        public override string ToString()
        {
            return "Type : " + this.DisplayName + " \n\r Connectionstring : " + this.ConnectionString;
        }

        #endregion Methods

        #region Validation Methods

        /// <summary>
        /// verify the attached data source containes the right attributes
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Checks only that the values are present, with no connection attempt; CanConnect
            // tests reachability.
            if (string.IsNullOrEmpty(ConnectionString) || string.IsNullOrEmpty(Query)) return false;

            return true;
        }

        #endregion Validation Methods
    }
}
