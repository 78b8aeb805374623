using System.Data;
using System.Data.Odbc;
using System.Data.Common;
using BraraRio.Extensions.DataBase;
namespace BraraRio.DataCrownCap
{
    /// <summary>
    /// Base for the database back ends. It holds one connection, one command and an optional
    /// transaction that the derived class creates and uses for every call.
    /// </summary>
    abstract class AbstractCore
    {
        protected IDbConnection _connection;
        protected IDbCommand    _command;
        protected IDbTransaction _transaction;
        private bool _disableParser;

        abstract public IDbDataAdapter GetAdapter();
        abstract public IDbCommand GetCommand(string sql);
        abstract public IDbTransaction GetTransaction();
        abstract public IDbDataParameter GetParameter();
        abstract public IDbDataParameter GetParameter(DbType type, string parameterName, ParameterDirection direction, object value);
        abstract public bool Initialize(string connectString,bool doTestConnection=true);
        abstract public void Fill(string sql, DataTable table);
        abstract public void Fill(string procedure, DataTable table, ParameterList parameters);
        abstract public void Fill(string sql, DataTable table, MissingSchemaAction schemaAction);
        abstract public void Fill(string sql, DataTable table, DataTableMapping tableMapping);
        abstract public void Fill(string sql, DataTable table, MissingSchemaAction schemaAction, DataTableMapping tableMapping);
        abstract public bool Persist(DataTable table, string sqlSelect);
        abstract public bool Persist(DataTable table, string sqlSelect, DataTableMapping tableMapping);
        abstract public bool Persist(DataSet dataSet, string[] sqlSelects, string[] tableNames);
        abstract public ParameterList Persist(ParameterList parameters, DataRow row, string procName, ref int newId);
        abstract public object ExecuteScalar(string sql);
        abstract public int ExecuteNonQuery(string sql);
        abstract public string Convert(object vText);
        abstract public string Convert(object vText, bool extendWithQuotMarks);
        abstract public string ConvertDate(System.DateTime date, bool mitUhrzeit, bool mitSekunden);
        abstract public bool Compress();

        #region Common Properties
        public IDbConnection Connection
        {
            get { return _connection; }
        }
        /// <summary>
        /// Reads straight from _connection, so it throws until Initialize has created the
        /// connection.
        /// </summary>
        public ConnectionState ConnectionState
        {
            get { return _connection.State; }
        }
        /// <summary>
        /// Changes the timeout of the shared _command only. Commands the derived class creates per
        /// call keep their own timeout.
        /// </summary>
        public int CommandTimeOut
        {
            get { return _command.CommandTimeout; }
            set { _command.CommandTimeout = value; }
        }
        public bool DisableParser
        {
            get { return _disableParser; }
            set { _disableParser = value; }
        }
        #endregion
        public bool Open()
        {
            _connection.Open();
            return true;
        }
        public bool Close()
        {
            _connection.Close();
            return true;
        }

        public void PerformTransaction(Transactions action)
        {
            _connection.PerformTransaction(action);
        }
        public void RefreshTableIds(string tableName, string sortOrder)
        {
            _connection.RefreshTableIds(tableName, sortOrder);
        }
        /// <summary>
        /// True only while _transaction is non-null. GetTransaction returns a new transaction but
        /// does not store it in _transaction.
        /// </summary>
        public bool InTransaction
        {
            get { return _transaction != null; }
        }

    }
}
