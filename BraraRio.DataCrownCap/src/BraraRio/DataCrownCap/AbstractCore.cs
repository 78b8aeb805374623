/*
 * Defines the database-independent core that each backend subclass completes. The abstract members
 * create adapters, commands, parameters and transactions, and they do the fills, saves and SQL
 * literal conversions. The shared members here work on the connection, command and transaction
 * that the subclass's Initialize creates, so Initialize must run before any of them. _transaction
 * is the state that ties calls together. PerformTransaction and a subclass's GetTransaction set
 * it, and SetCurentUser and BuildModifyStatements attach their commands to it.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using BraraRio.Extensions.DataBase;
namespace BraraRio.DataCrownCap
{
    abstract class AbstractCore
    {
        /// <summary>
        /// Created by the subclass's Initialize. Every shared member below dereferences it, so they
        /// throw NullReferenceException until Initialize has run.
        /// </summary>
        protected IDbConnection _connection;
        /// <summary>
        /// The command from Initialize. In this class it serves only to hold the value of
        /// CommandTimeOut.
        /// </summary>
        protected IDbCommand    _command;
        /// <summary>
        /// Null outside a transaction. Commands that should join the running transaction read it
        /// here.
        /// </summary>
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
        public ConnectionState ConnectionState
        {
            get { return _connection.State; }
        }
        /// <summary>
        /// Only the command from Initialize carries this value. Commands built per call with new,
        /// as in Access, keep their own default timeout.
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
        public string ConnectionString { get; set; }
        /// <summary>
        /// Die laufende Transaktion (dieselbe wie InTransaction), null außerhalb einer Transaktion.
        /// </summary>
        public IDbTransaction CurrentTransaction
        {
            get { return _transaction; }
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
            // The extension receives the current transaction, and its return value replaces it, so
            // that result decides whether InTransaction is true afterwards.
            _transaction = _connection.PerformTransaction(action, _transaction);
        }
        public void RefreshTableIds(string tableName, string sortOrder)
        {
            // Hands over the current transaction, which is null outside one.
            _connection.RefreshTableIds(tableName, sortOrder, _transaction);
        }
        /// <summary>
        /// True only while _transaction is non-null, i.e. between PerformTransaction Start (or
        /// GetTransaction, which stores the transaction it begins) and Commit/Rollback.
        /// </summary>
        public bool InTransaction
        {
            get { return _transaction != null; }
        }

        /// <summary>
        /// Each call builds a fresh table and the subclass's Fill gives it columns and rows, so no
        /// schema from the caller carries over.
        /// </summary>
        public DataTable GetDT(string sql)
        {
            var table = new DataTable();
            Fill(sql, table);
            return table;
        }
        public DataTable GetDT(string sql, MissingSchemaAction schemaAction)
        {
            var table = new DataTable();
            Fill(sql, table, schemaAction);
            return table;
        }

        /// <summary>
        /// Öffnet die Verbindung, wenn sie nicht offen ist. Gibt zurück, ob sie schon offen war.
        /// </summary>
        protected bool CheckConnectionIsOpen()
        {
            if (_connection.State == ConnectionState.Open) return true;
            _connection.Open();
            return false;
        }

        /// <summary>
        /// Schickt Benutzer, Rechner und Programm in den Sitzungskontext des Servers (sp_set_session_context).
        /// Ohne Benutzer oder bei geschlossener Verbindung gibt es nichts zu schicken.
        /// </summary>
        public void SetCurentUser(DbConnection connection, string user)
        {
            if (String.IsNullOrEmpty(user) || connection.State != ConnectionState.Open) return;
            // Three key/value pairs, each sent in its own stored-procedure call: the user, this
            // machine's name and a fixed program tag.
            foreach (var entry in new[] { new[] { "User", user }, new[] { "Host", Environment.MachineName }, new[] { "Program", "BRARARIO" } })
            {
                using (DbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = "sp_set_session_context";
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Joins the running transaction when there is one; outside a transaction the
                    // cast yields null and the command runs on its own. A stored transaction that
                    // isn't a DbTransaction makes this cast throw InvalidCastException.
                    cmd.Transaction = (DbTransaction) _transaction;
                    // Each call carries exactly two parameters, @key and @value, filled from the
                    // current pair.
                    foreach (var p in new[] { new[] { "@key", entry[0] }, new[] { "@value", entry[1] } })
                    {
                        DbParameter parameter = cmd.CreateParameter();
                        parameter.ParameterName = p[0];
                        parameter.Value = p[1];
                        cmd.Parameters.Add(parameter);
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Baut aus einer einfachen Abfrage (SELECT Spalten FROM Tabelle ...) die Änderungsbefehle mit
        /// @Spalte-Parametern. Spalten und Schlüssel liefert das Schema der Abfrage; Identity-Spalten
        /// fehlen im INSERT, Schlüsselspalten im SET, UPDATE und DELETE suchen die Zeile über den Schlüssel.
        /// </summary>
        protected void BuildModifyStatements(string sqlSelect, out string sqlInsert, out string sqlUpdate, out string sqlDelete)
        {
            // Takes the name after the first FROM, allowing word characters, dots and brackets.
            // For example, "SELECT a FROM dbo.[Kunden] k" gives "dbo.[Kunden]", and any later FROM
            // or JOIN is ignored.
            string tableName = Regex.Match(sqlSelect, @"\bFROM\s+([\w.\[\]]+)", RegexOptions.IgnoreCase).Groups[1].Value;

            var schema = new DataTable();
            // FillSchema with SchemaType.Source reads the column list, the AutoIncrement flags and
            // PrimaryKey from the query itself, run inside the current transaction.
            var adapter = (DbDataAdapter) GetAdapter();
            adapter.SelectCommand = (DbCommand) GetCommand(sqlSelect);
            adapter.SelectCommand.Transaction = (DbTransaction) _transaction;
            adapter.FillSchema(schema, SchemaType.Source);

            var columns = schema.Columns.Cast<DataColumn>().ToList();
            var keys = schema.PrimaryKey;
            Func<DataColumn, string> name = c => "[" + c.ColumnName + "]";
            // Key columns are joined with AND, so keys A and B give "[A] = @A AND [B] = @B".
            // UPDATE and DELETE get a usable condition only when the query's schema reports a
            // primary key.
            string where = String.Join(" AND ", keys.Select(c => name(c) + " = @" + c.ColumnName));

            // Example with columns Id (identity, key), Name and Wert: INSERT INTO T ([Name],
            // [Wert]) VALUES (@Name, @Wert); UPDATE T SET [Name] = @Name, [Wert] = @Wert WHERE
            // [Id] = @Id; DELETE FROM T WHERE [Id] = @Id.
            var inserted = columns.Where(c => !c.AutoIncrement).ToList();
            sqlInsert = "INSERT INTO " + tableName + " (" + String.Join(", ", inserted.Select(name)) + ") VALUES ("
                        + String.Join(", ", inserted.Select(c => "@" + c.ColumnName)) + ")";
            sqlUpdate = "UPDATE " + tableName + " SET "
                        + String.Join(", ", columns.Where(c => !keys.Contains(c)).Select(c => name(c) + " = @" + c.ColumnName))
                        + " WHERE " + where;
            sqlDelete = "DELETE FROM " + tableName + " WHERE " + where;
        }

        /// <summary>
        /// Spaltenname in der Datenbank zu einer Spalte der DataTable: die Quellspalte der Zuordnung, sonst der Name selbst.
        /// </summary>
        protected string modifyColumnName(DataTableMapping tableMapping, string columnName)
        {
            // The first mapping whose DataSetColumn equals the name wins, compared
            // case-sensitively. For example, a mapping from DataSetColumn "Preis" to SourceColumn
            // "P_NETTO" turns "Preis" into "P_NETTO", while an unmapped column keeps its own name.
            foreach (DataColumnMapping mapping in tableMapping.ColumnMappings)
            {
                if (mapping.DataSetColumn == columnName)
                    return mapping.SourceColumn;
            }
            return columnName;
        }

    }
}
