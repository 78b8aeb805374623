/*
 * Implements the SQL Server core on top of SqlClient. Initialize adjusts the connection string,
 * checks it through SQLDMOFunctions, then creates the parser, the connection and a command, and
 * optionally tests an open. Reads go through SqlDataAdapter.Fill; writes go through Persist,
 * either with INSERT, UPDATE and DELETE commands that BuildModifyStatements derives from a select
 * string, or through a stored procedure fed from a ParameterList. Commands are bound to the
 * current transaction when one exists. The parser always rewrites the text of ExecuteScalar and
 * ExecuteNonQuery, and rewrites adapter update text through the RowUpdating handler unless
 * DisableParser is set.
 */
using System;
using BraraRio.Shared.Controlling;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Linq;

namespace BraraRio.DataCrownCap
{
    internal class SQLServer : AbstractCore
    {
        #region Felder und Eigenschaften

        /// <summary>
        /// Created in Initialize; ExecuteScalar, ExecuteNonQuery and the RowUpdating handler use
        /// it, so they need Initialize to have run.
        /// </summary>
        private Parser _parser;

        #endregion

        #region Status und Informationen

        public override IDbDataAdapter GetAdapter()
        {
            CheckConnectionIsOpen();
            var toReturn = new SqlDataAdapter();
            // Error makes a fill or update with this adapter throw on any column that has no table
            // mapping.
            toReturn.MissingMappingAction = MissingMappingAction.Error;

            if (!DisableParser)
                toReturn.RowUpdating += this.adapter_RowUpdating;

            return toReturn;
        }

        /// <summary>
        /// The text is used as given, without the parser; the timeout and the current transaction,
        /// which may be null, come from the core.
        /// </summary>
        public override IDbCommand GetCommand(string sql)
        {
            CheckConnectionIsOpen();
            var command = new SqlCommand(sql, (SqlConnection) Connection);
            command.CommandTimeout = CommandTimeOut;
            command.Transaction = (SqlTransaction) CurrentTransaction;
            return command;
        }

        /// <summary>
        /// The new transaction is stored in _transaction and returned; BeginTransaction throws when
        /// the connection is not open.
        /// </summary>
        public override IDbTransaction GetTransaction() => _transaction = ((SqlConnection) Connection).BeginTransaction();

        public override IDbDataParameter GetParameter()
        {
            return new SqlParameter();
        }

        public override IDbDataParameter GetParameter(DbType type,
            string parameterName,
            ParameterDirection direction,
            object value)
        {
            // Every property is set explicitly; no source column is bound, so the value is used as
            // given rather than read from a row.
            return new SqlParameter(parameterName, value) { DbType = type, Size = -1, Direction = direction, IsNullable = false,
                Precision = 0, Scale = 0, SourceColumn = null, SourceVersion = DataRowVersion.Default };
        }

        public override bool Initialize(string connectString, bool doTestConnection = true)
        {
            // Examples: a string with Initial Catalog and MultipleActiveResultSets but no Async
            // gets ;ASYNC=TRUE appended; otherwise the exact text Data Source=(local) gains
            // MultipleActiveResultSets=True behind it, and any other data source stays as given. A
            // string already containing Async in any casing is left alone.
            if (!connectString.ToUpper().Contains("ASYNC"))
            {
                if (connectString.ToUpper().Contains("INITIAL CATALOG") &&
                    connectString.ToUpper().Contains("MULTIPLEACTIVERESULTSETS"))
                    connectString += ";ASYNC=TRUE";
                else
                    connectString = connectString.Replace(
                        "Data Source=(local)",
                        "Data Source=(local);MultipleActiveResultSets=True");
            }

            // Stored before the checks, so it holds the adjusted string even when one of them
            // throws.
            ConnectionString = connectString;

            SQLDMOFunctions sqldmoFunctions = new SQLDMOFunctions();

            if (!sqldmoFunctions.CheckConnection(connectString))
                throw new ApplicationException("SQLServer connection problem.");

            // The licence is checked only when IsDevelopment reports true.
            if (sqldmoFunctions.IsDevelopment(connectString))
            {
                if (!sqldmoFunctions.IsLicenseValid(connectString))
                    throw new ApplicationException("License achtung Deadline Unterschritten");
            }

            // Each call creates a new parser, connection and command, replacing earlier ones.
            _parser = new Parser(this);
            _connection = new SqlConnection(connectString);
            _command = _connection.CreateCommand();

            if (doTestConnection)
			{
				try 
				{
					// A failed test open is rethrown as ApplicationException with the cause as
					// inner exception.
					Open();
				}
				catch (Exception ex)
				{
					throw new ApplicationException("SQLServer connection problem.",ex);
				}
				finally
				{
					// Runs after success or failure and closes only an open connection, so a
					// successful test leaves the connection closed.
					if (((SqlConnection) _connection).State == ConnectionState.Open)
					{
						Close();
					}
				}
			}

            // Every failure throws, so true is the only result.
            return true;
        }

        #endregion

        #region Methoden für den System-spezifischen Provider

        public override void Fill(string sql, DataTable table)
        {
            this.GetAdapter();

            var cmd = new SqlCommand();
            cmd = (SqlCommand) GetCommand(sql);

            if (CurrentTransaction != null)
                cmd.Transaction = (SqlTransaction) CurrentTransaction;

            var adapter = new SqlDataAdapter();
            adapter.SelectCommand = cmd;
            // Passthrough maps each result column to the table column of the same name.
            adapter.MissingMappingAction = MissingMappingAction.Passthrough;

            if (!this.DisableParser)
            {
                adapter.RowUpdating += this.adapter_RowUpdating;
            }

            // Debug.WriteLine is compiled only into debug builds.
            System.Diagnostics.Debug.WriteLine(adapter.SelectCommand.CommandText);
            // RowUpdating only fires during Update, so a Fill statement is never rewritten by the
            // parser.
            adapter.Fill(table);
        }

        public override void Fill(string procedure, DataTable table, ParameterList parameters)
        {
            var adapter = new SqlDataAdapter();
            adapter.MissingMappingAction = MissingMappingAction.Passthrough;
            var cmd = new SqlCommand();
            // The procedure name is sent as given, without the parser, and parameter names are
            // used exactly as FieldName holds them.
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = procedure;
            cmd.Connection = (SqlConnection) Connection;
            cmd.CommandTimeout = CommandTimeOut;

            if (CurrentTransaction != null)
                cmd.Transaction = (SqlTransaction) CurrentTransaction;

            // Strings are sent as VarChar and null values as Int with Size 4; any other value keeps
            // the type SqlParameter takes from it (a date as DateTime, a decimal as Decimal).
            foreach (Parameter param in parameters)
            {
                var p = new SqlParameter(param.FieldName, param.Value);
                if (p.Value is string)
                {
                    p.SqlDbType = SqlDbType.VarChar;
                    // Example: "abc" is sent as VarChar with Size 3.
                    p.Size = ((string) p.Value).Length;
                }

                if (param.Value == null)
                {
                    p.SqlDbType = SqlDbType.Int;
                    p.Size = 4;
                    p.Value = System.DBNull.Value;
                }

                cmd.Parameters.Add(p);
            }

            adapter.SelectCommand = cmd;

            adapter.Fill(table);
        }

        /// <summary>
        /// Both branches load schema and rows the same way; DisableParser only decides whether
        /// RowUpdating is attached, which Fill never raises.
        /// </summary>
        public override void Fill(string sql, DataTable table, MissingSchemaAction schemaAction)
        {
            this.GetAdapter();

            var cmd = new SqlCommand();
            cmd = (SqlCommand) GetCommand(sql);

            if (CurrentTransaction != null)
                cmd.Transaction = (SqlTransaction) CurrentTransaction;

            var adapter = new SqlDataAdapter();
            adapter.SelectCommand = cmd;

            adapter.MissingMappingAction = MissingMappingAction.Passthrough;

            if (!DisableParser)
            {
                adapter.RowUpdating += this.adapter_RowUpdating;

                System.Diagnostics.Debug.WriteLine(adapter.SelectCommand.CommandText);
                adapter.MissingSchemaAction = schemaAction;
                // FillSchema sets columns and primary key before the rows load; with a key in
                // place, Fill updates rows whose key already exists instead of adding duplicates,
                // and schemaAction decides what happens to result columns the table lacks.
                adapter.FillSchema(table, SchemaType.Mapped);
                adapter.Fill(table);
            }
            else
            {
                adapter.MissingSchemaAction = schemaAction;
                adapter.FillSchema(table, SchemaType.Mapped);
                adapter.Fill(table);
            }
        }

        public override void Fill(string sql, DataTable table, DataTableMapping tableMapping)
        {
            var adapter = new SqlDataAdapter();
            var cmd = new SqlCommand();
            this.GetAdapter();

            cmd = (SqlCommand) GetCommand(sql);
            if (CurrentTransaction != null)
                cmd.Transaction = (SqlTransaction) CurrentTransaction;

            // Error makes Fill throw for any result column not covered by tableMapping.
            adapter.MissingMappingAction = MissingMappingAction.Error;
            // Both branches do the same Fill; the DisableParser flag only decides whether
            // RowUpdating is attached.
            adapter.MissingMappingAction = MissingMappingAction.Error;

            if (!DisableParser)
            {
                adapter.RowUpdating += this.adapter_RowUpdating;
            }

            adapter.SelectCommand = cmd;
            // The mapping decides which table column receives each result column.
            adapter.TableMappings.Add(tableMapping);

            System.Diagnostics.Debug.WriteLine(adapter.SelectCommand.CommandText);
            adapter.Fill(table);
        }

        /// <summary>
        /// Combines the mapping overload with FillSchema, so an unmapped result column throws even
        /// before rows load.
        /// </summary>
        public override void Fill(string sql,
            DataTable table,
            MissingSchemaAction schemaAction,
            DataTableMapping tableMapping)
        {
            var adapter = new SqlDataAdapter();
            var cmd = new SqlCommand();
            this.GetAdapter();

            cmd = (SqlCommand) GetCommand(sql);
            if (CurrentTransaction != null)
                cmd.Transaction = (SqlTransaction) CurrentTransaction;

            adapter.MissingMappingAction = MissingMappingAction.Error;
            adapter.MissingMappingAction = MissingMappingAction.Error;

            if (!DisableParser)
            {
                adapter.RowUpdating += this.adapter_RowUpdating;
            }

            adapter.SelectCommand = cmd;
            adapter.TableMappings.Add(tableMapping);

            System.Diagnostics.Debug.WriteLine(adapter.SelectCommand.CommandText);
            adapter.MissingSchemaAction = schemaAction;
            adapter.FillSchema(table, SchemaType.Mapped);
            adapter.Fill(table);
        }

        /// <summary>
        /// Returns false when no row is added, deleted or modified; otherwise sends each
        /// changed row one by one inside the current transaction, if any.
        /// </summary>
        public override bool Persist(DataTable table, string sqlSelect)
        {
            // Message of the DBConcurrencyException thrown when a row reports no affected rows.
            const string messageLocalised = "Der von Ihnen eingegebene Datensatz ist bereits gesperrt.";

            var sqlInsert = "";
            var sqlUpdate = "";
            var sqlDelete = "";

            var dataview = new DataView(table);
            dataview.RowStateFilter =
                DataViewRowState.Added |
                DataViewRowState.Deleted |
                DataViewRowState.ModifiedCurrent;

            if (dataview.Count == 0) return false;

            // The three statements come from the select text; the select command set below is not
            // run by Update.
            BuildModifyStatements(sqlSelect, out sqlInsert, out sqlUpdate, out sqlDelete);

            var adapter = new SqlDataAdapter();
            this.GetAdapter();

            if (!this.DisableParser)
            {
                adapter.RowUpdating += this.adapter_RowUpdating;
            }

            // Passthrough lets row columns without a table mapping map to source columns of the
            // same name.
            adapter.MissingMappingAction = MissingMappingAction.Passthrough;

            // Änderungen die in DataTable ausgeführt wurden, "erkennen".
            adapter.SelectCommand = new SqlCommand(sqlSelect, (SqlConnection) Connection);
            if (CurrentTransaction != null)
                adapter.SelectCommand.Transaction = (SqlTransaction) CurrentTransaction;

            // DataAdapter über "neue" Änderungen in DataTable informieren
            adapter.InsertCommand = new SqlCommand(sqlInsert, (SqlConnection) Connection);
            adapter.UpdateCommand = new SqlCommand(sqlUpdate, (SqlConnection) Connection);
            adapter.DeleteCommand = new SqlCommand(sqlDelete, (SqlConnection) Connection);

            if (CurrentTransaction != null)
            {
                adapter.InsertCommand.Transaction = (SqlTransaction) CurrentTransaction;
                adapter.UpdateCommand.Transaction = (SqlTransaction) CurrentTransaction;
                adapter.DeleteCommand.Transaction = (SqlTransaction) CurrentTransaction;
            }

            // Änderungen am Grid ausführen
            if (table.Rows.Count > 0)
            {
                // Parameter names equal the column names, e.g. column Id becomes @Id.
                SetModifyParameters(adapter, table, name => name);
                // A copy of the rows, as the update removes deleted rows from the table.
                foreach (DataRow row in table.Rows.Cast<DataRow>().ToArray())
                {
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        var rowsProcessed = 0;

                        // One row per call: a count of zero ends the loop with a
                        // DBConcurrencyException, and rows sent before it are undone only if the
                        // caller rolls back the transaction.
                        rowsProcessed = adapter.Update(new DataRow[] {row});

                        if (rowsProcessed == 0)
                            throw new DBConcurrencyException(messageLocalised);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same row-by-row update as the overload above, but parameter names follow the table
        /// mapping.
        /// </summary>
        public override bool Persist(DataTable table, string sqlSelect, DataTableMapping tableMapping)
        {
            var dataview = new DataView(table);
            dataview.RowStateFilter =
                DataViewRowState.Added |
                DataViewRowState.Deleted |
                DataViewRowState.ModifiedCurrent;

            if (dataview.Count == 0) return false;
            string messageLocalised = "Der von Ihnen eingegebene Datensatz ist bereits gesperrt.";

            string sqlInsert, sqlUpdate, sqlDelete;
            this.BuildModifyStatements(sqlSelect, out sqlInsert, out sqlUpdate, out sqlDelete);

            var adapter = new SqlDataAdapter();
            this.GetAdapter();

            if (!this.DisableParser)
            {
                adapter.RowUpdating += this.adapter_RowUpdating;
            }

            // Error makes the update throw for a column the mapping does not cover.
            adapter.MissingMappingAction = MissingMappingAction.Error;

            // Änderungen die in DataTable ausgeführt wurden, "erkennen".
            adapter.SelectCommand = new SqlCommand(sqlSelect, (SqlConnection) this.Connection);
            adapter.TableMappings.Add(tableMapping);

            // DataAdapter über "neue" Änderungen in DataTable informieren
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand(sqlInsert, (SqlConnection) this.Connection);
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand(sqlUpdate, (SqlConnection) this.Connection);
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand(sqlDelete, (SqlConnection) this.Connection);
            // The chained assignment gives all four commands the current transaction, null when
            // none is open.
            adapter.SelectCommand.Transaction = adapter.InsertCommand.Transaction = adapter.UpdateCommand.Transaction =
                adapter.DeleteCommand.Transaction = (SqlTransaction) CurrentTransaction;

            // Änderungen am Grid ausführen
            if (table.Rows.Count > 0)
            {
                // Parameter names come from modifyColumnName for this mapping; SourceColumn still
                // uses the table column, so values are read from the row either way.
                SetModifyParameters(adapter, table, name => modifyColumnName(tableMapping, name));
                foreach (System.Data.DataRow row in table.Rows.Cast<DataRow>().ToArray())
                {
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        int rowsProcessed = 0;

                        rowsProcessed = adapter.Update(new System.Data.DataRow[] {row});

                        if (rowsProcessed == 0)
                            throw new DBConcurrencyException(messageLocalised);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Binds the modify commands to the row values: the update sets the non-key columns and finds
        /// the row by its original key, the insert takes the current value of every column, the delete
        /// the original key. name gives the parameter name of a table column.
        /// </summary>
        private static void SetModifyParameters(SqlDataAdapter adapter, DataTable table, Func<string, string> name)
        {
            // Cleared first so an adapter reused for several tables, as in the DataSet overload,
            // keeps no parameters of the previous table.
            foreach (var command in new[] { adapter.InsertCommand, adapter.UpdateCommand, adapter.DeleteCommand })
                command.Parameters.Clear();
            foreach (DataColumn column in table.Columns)
            {
                // A table without a primary key gives the delete no parameters and the update only
                // current values.
                bool isKey = table.PrimaryKey.Contains(column);
                AddParameter(adapter.InsertCommand, name(column.ColumnName), column, DataRowVersion.Current);
                AddParameter(adapter.UpdateCommand, name(column.ColumnName), column, isKey ? DataRowVersion.Original : DataRowVersion.Current);
                if (isKey) AddParameter(adapter.DeleteCommand, name(column.ColumnName), column, DataRowVersion.Original);
            }
        }

        private static void AddParameter(SqlCommand command, string name, DataColumn column, DataRowVersion version)
        {
            // The @ is added here, so name must return the bare name.
            command.Parameters.Add(new SqlParameter { ParameterName = String.Concat("@", name), SourceColumn = column.ColumnName, SourceVersion = version });
        }

        private void adapter_RowUpdating(object sender, System.Data.SqlClient.SqlRowUpdatingEventArgs e)
        {
            Parser parser;
            parser = this._parser;

            // An insert whose text is exactly SELECT @@IDENTITY is left untouched; every other
            // statement, of any type, is parsed in place on the command.
            if (e.StatementType == StatementType.Insert)
            {
                if (e.Command.CommandText != "SELECT @@IDENTITY")
                {
                    e.Command.CommandText = parser.Parse(e.Command.CommandText);
                }
            }
            else if (e.StatementType == StatementType.Update)
            {
                e.Command.CommandText = parser.Parse(e.Command.CommandText);
            }
            else
            {
                e.Command.CommandText = parser.Parse(e.Command.CommandText);
            }
        }

        /// <summary>
        /// Saves the tables one after another, each with the commands built from its select string
        /// (sqlSelects[i] belongs to tableNames[i]).
        /// </summary>
        public override bool Persist(DataSet dataSet, string[] sqlSelects, string[] tableNames)
        {
            string sqlDelete, sqlInsert, sqlUpdate;

            var adapter = new SqlDataAdapter();
            this.GetAdapter();

            if (!this.DisableParser)
            {
                adapter.RowUpdating += this.adapter_RowUpdating;
            }

            adapter.MissingMappingAction = MissingMappingAction.Passthrough;

            // tableNames drives the loop, so sqlSelects needs at least as many entries; one
            // adapter and its handler serve all tables, and each table gets fresh commands.
            for (int i = 0; i < tableNames.Length; i++)
            {
                {
                    this.BuildModifyStatements(sqlSelects[i], out sqlInsert, out sqlUpdate, out sqlDelete);

                    adapter.InsertCommand = new SqlCommand(sqlInsert, (SqlConnection) Connection);
                    adapter.UpdateCommand = new SqlCommand(sqlUpdate, (SqlConnection) Connection);
                    adapter.DeleteCommand = new SqlCommand(sqlDelete, (SqlConnection) Connection);
                    adapter.InsertCommand.Transaction = adapter.UpdateCommand.Transaction =
                        adapter.DeleteCommand.Transaction = (SqlTransaction) CurrentTransaction;
                    SetModifyParameters(adapter, dataSet.Tables[tableNames[i]], name => name);
                }

                // Sends the named table's changed rows; unlike the single-table overloads there is
                // no early false result and no extra zero-count check.
                adapter.Update(dataSet, tableNames[i]);
            }

            return true;
        }

        public override ParameterList Persist(ParameterList parameters,
            DataRow row,
            string procName,
            ref int newId)
        {
            // Parameters without a value take theirs from the row's column; output parameters come
            // back into the list, and a new row gets its new id (the int output) written back.
            var cmd = (SqlCommand) GetCommand(procName);
            cmd.CommandType = CommandType.StoredProcedure;

            foreach (Parameter param in parameters)
            {
                // Example: a parameter with no Value and ColumnName Name takes row["Name"]; with
                // no row or no column name it is sent as DBNull.
                object value = param.Value ?? (row != null && !String.IsNullOrEmpty(param.ColumnName) ? row[param.ColumnName] : null);
                var p = cmd.Parameters.AddWithValue(param.FieldName, value ?? System.DBNull.Value);
                if (param.Out)
                {
                    p.Direction = ParameterDirection.InputOutput;
                    // An output holding an int, null or DBNull is typed Int; other outputs keep
                    // the type AddWithValue inferred.
                    if (value is int || value == null || value == System.DBNull.Value) p.SqlDbType = SqlDbType.Int;
                }
            }

            // The procedure name came through GetCommand, so it is not parsed and gets the timeout
            // and current transaction.
            cmd.ExecuteNonQuery();

            foreach (Parameter param in parameters)
            {
                if (!param.Out) continue;
                param.Value = cmd.Parameters[param.FieldName].Value;
                // Only an Added row takes an id; each int output overwrites newId, so with several
                // the last one wins.
                if (row != null && row.RowState == DataRowState.Added && param.Value is int)
                {
                    newId = (int) param.Value;
                    if (!String.IsNullOrEmpty(param.ColumnName)) row[param.ColumnName] = newId;
                }
            }

            // The same list object is returned, now holding the output values.
            return parameters;
        }

        public override object ExecuteScalar(string sql)
        {
            CheckConnectionIsOpen();

            // Unlike GetCommand, this command gets the parsed text but not CommandTimeOut.
            // ExecuteScalar returns null for an empty result and DBNull for a null first column.
            var cmd = new SqlCommand(_parser.Parse(sql),
                (SqlConnection) Connection);
            cmd.Transaction = (SqlTransaction) CurrentTransaction;

            object retVal;

            try
            {
                retVal = cmd.ExecuteScalar();
            }
            catch (Exception)
            {
                throw;
            }

            return retVal;
        }

        public override int ExecuteNonQuery(string sql)
        {
            CheckConnectionIsOpen();

            var cmd = new SqlCommand(_parser.Parse(sql),
                (SqlConnection) Connection);
            cmd.Transaction = (SqlTransaction) CurrentTransaction;
            // Returns the affected row count, or -1 for statements that report none.
            return cmd.ExecuteNonQuery();
        }

        #endregion

        #region Formatumwandlung 

        /// <summary>
        /// Quotes are doubled for a SQL literal, e.g. O'Neil becomes 'O''Neil' and an empty string
        /// ''; null or DBNull becomes the bare keyword NULL.
        /// </summary>
        public override string Convert(object vText)
        {
            return Convert(vText, true);
        }

        public override string Convert(object vText, bool extendWithQuotMarks)
        {
            if (vText == null) return "NULL";
            if (vText == System.DBNull.Value) return "NULL";
            string
                newString;
            // ToString follows the current culture, so numbers and dates come out in its format.
            newString = vText.ToString();

            if (newString.IndexOf("'") != -1)
                newString = newString.Replace("'", "''");

            // Without quote marks the quotes are still doubled, e.g. O'Neil gives O''Neil.
            if (extendWithQuotMarks)
                newString = String.Concat("'", newString, "'");
            return newString;
        }

        /// <summary>
        /// Builds a T-SQL datetime in the ODBC canonical style 120 (yyyy-mm-dd hh:mi:ss), which
        /// SQL Server reads the same in every language; left-out parts are zero.
        /// </summary>
        public override string ConvertDate(System.DateTime date, bool mitUhrzeit, bool mitSekunden)
        {
            // Without time the value is cut to midnight; with time but no seconds only the seconds
            // are set to zero. Milliseconds never reach the text, as the format has none.
            if (!mitUhrzeit) date = date.Date;
            else if (!mitSekunden) date = date.AddSeconds(-date.Second);
            return "convert(datetime, '" + date.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "', 120)";
        }

        public override bool Compress()
        {
            // Nothing to do here; success is reported.
            return true;
        }


        #endregion
    }
}
