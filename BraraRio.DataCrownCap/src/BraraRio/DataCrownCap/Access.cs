/*
 * Implements the core over OLE DB, with Jet-style SQL such as CDATE and @@IDENTITY. Initialize
 * creates the connection and a command, and Open must follow before transactions or plain commands
 * run. The Fill overloads load tables through a fresh adapter per call. The Persist overloads let
 * OleDbCommandBuilder derive the change commands from a select, enlist them in the current
 * transaction, and copy new identity values back into inserted rows through adapter_RowUpdated.
 * ExecuteScalar, ExecuteNonQuery and the identity lookup attach themselves to the same
 * transaction. The stored-procedure overloads of Fill and Persist only report and throw.
 */
using System;
using System.Data;
using System.Data.OleDb;
using BraraRio.Extensions.DataBase;
using System.Data.Common;
using System.Linq;
using BraraRio.DataAccessLayer;
using BraraRio.SysShared;
using BraraRio.Debug;

namespace BraraRio.DataCrownCap
{
    class Access : AbstractCore
    {
        public override IDbDataAdapter GetAdapter()
        {
            return new OleDbDataAdapter();
        }

        public override IDbCommand GetCommand(string sql)
        {
            return new OleDbCommand(sql,(OleDbConnection)_connection);
        }

        public override IDbTransaction GetTransaction()
        {
            // Begins on the connection, which must already be open. Storing the result turns
            // InTransaction true, so the members that check it attach their commands to this
            // transaction.
            return _transaction = _connection.BeginTransaction();
        }

        public override IDbDataParameter GetParameter()
        {
            return new OleDbParameter();
        }
        public override IDbDataParameter GetParameter(DbType type, string parameterName, ParameterDirection direction, object value)
        {
           // Size 0 leaves the length to be inferred from Value, and SourceVersion Current reads
           // the current row values.
           return new OleDbParameter { ParameterName = parameterName, DbType = type, Size = 0, Direction = direction, IsNullable = false, Precision = 0, Scale = 0, SourceColumn = string.Empty, SourceVersion = DataRowVersion.Current, Value = value };
        }

        public override bool Initialize(string connectString, bool doTestConnection=true)
        {

            // The connection is created but not opened, and nothing contacts the database, so the
            // method returns true for any string OleDbConnection accepts.
            _connection = new OleDbConnection(connectString);
            // This command only holds CommandTimeOut; every query below builds its own
            // OleDbCommand.
            _command = _connection.CreateCommand();
            YaloMessageSystem.sendInfo("Access successfully initialized",ClassName.Access, "Initialize");
            return true;
        }

        #region IDispatchDataBase Members
               
  
        public override void Fill(string sql, DataTable table)
        {
            // The adapter opens a closed connection for the fill and closes it again, and it
            // leaves an open connection open.
            new OleDbDataAdapter(sql, (OleDbConnection)_connection).Fill(table);           
        }



        public override void Fill(string procedure, DataTable table, ParameterList parameters)
        {
            // Reported to the message system first, then thrown to the caller.
            DaLayException daex = new DaLayException("Method not implemented",new BraraRioDebugException(BraraRioMessageSeverity.Error,ExceptionType.NotImplemented,ClassName.Access, "Fill"));
            YaloMessageSystem.sendException(daex,ClassName.Access,"Fill");
            throw daex;
        }

        public override void Fill(string sql, DataTable table, MissingSchemaAction schemaAction)
        {
            OleDbDataAdapter adp = new OleDbDataAdapter(sql, (OleDbConnection)_connection);
            adp.MissingSchemaAction = schemaAction;
            // BeginLoadData turns off notifications, index upkeep and constraints while rows load.
            // EndLoadData turns them back on and checks the constraints once.
            table.BeginLoadData();
            adp.Fill(table);
            table.EndLoadData();
        }

        public override void Fill(string sql, DataTable table, DataTableMapping tableMapping)
        {
            OleDbDataAdapter adp = new OleDbDataAdapter(sql, (OleDbConnection) _connection);
            // Column mappings translate the query's column names into the table's column names
            // during the fill.
            adp.TableMappings.Add(tableMapping);
            adp.Fill( table);
        }

        public override void Fill(string sql, DataTable table, MissingSchemaAction schemaAction, DataTableMapping tableMapping)
        {
            OleDbDataAdapter adp = new OleDbDataAdapter(sql, (OleDbConnection)_connection);
            adp.MissingSchemaAction = schemaAction;
            adp.TableMappings.Add(tableMapping);
            adp.Fill(table);
        }

        public override bool Persist(DataTable table, string sqlSelect)
        {
            //refresh insert update delete as well as the commandbuilder
            OleDbDataAdapter adapter = new OleDbDataAdapter(sqlSelect, (OleDbConnection)_connection);
            // The builder derives UPDATE, INSERT and DELETE from the select. The select must
            // return a primary key or unique column, otherwise GetUpdateCommand throws
            // InvalidOperationException.
            using (OleDbCommandBuilder cmdBuilder = new OleDbCommandBuilder(adapter))
            {
                adapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
                adapter.InsertCommand = cmdBuilder.GetInsertCommand();
                adapter.DeleteCommand = cmdBuilder.GetDeleteCommand();
                // SchemaType.Mapped adds columns and key information that the table lacks before
                // the update runs.
                adapter.FillSchema(table, SchemaType.Mapped);
                // register adapter event
                adapter.RowUpdated += new OleDbRowUpdatedEventHandler(adapter_RowUpdated);
                // Commands join the transaction only while one is running. OleDb refuses to
                // execute a command that lacks the pending transaction of its connection.
                if (InTransaction)
                {
                    adapter.UpdateCommand.Transaction = (OleDbTransaction) _transaction;
                    adapter.InsertCommand.Transaction = (OleDbTransaction) _transaction;
                    adapter.DeleteCommand.Transaction = (OleDbTransaction) _transaction;
                }

                // Update runs the matching command for each added, changed or deleted row and
                // accepts the changes once they succeed. The adapter is disposed afterwards.
                using (adapter)
                {
                    adapter.Update(table);
                    return true;
                }
            }
        }
        public override bool Persist(DataTable table, string sqlSelect, DataTableMapping tableMapping)
        {
            //refresh insert update delete as well as the commandbuilder
            OleDbDataAdapter adapter = new OleDbDataAdapter(sqlSelect, (OleDbConnection)_connection);
            OleDbCommandBuilder cmdBuilder = new OleDbCommandBuilder(adapter);
            adapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
            adapter.InsertCommand = cmdBuilder.GetInsertCommand();
            adapter.DeleteCommand = cmdBuilder.GetDeleteCommand();
            adapter.FillSchema(table, SchemaType.Mapped);
            adapter.TableMappings.Add(tableMapping);

            // register adapter event
            adapter.RowUpdated += new OleDbRowUpdatedEventHandler(adapter_RowUpdated);
            adapter.Update(table);
            return true;
        }

        private void adapter_RowUpdated(object sender, OleDbRowUpdatedEventArgs e)
        {
            switch (e.StatementType)
            {
                case StatementType.Insert:
                    // @@IDENTITY is read on the same connection, and inside the running
                    // transaction when there is one, straight after the insert, so it returns the
                    // value that insert generated. For example, a row added locally with Id -1
                    // gets Id 42 if the database assigned 42.
                    int newId = System.Convert.ToInt32(ExecuteScalar("SELECT @@IDENTITY"));
                    var result = from column in e.Row.Table.Columns.Cast<System.Data.DataColumn>()
                                       where column.AutoIncrement 
                                       select column;
                    // Every AutoIncrement column of the row receives the same value.
                    foreach (System.Data.DataColumn dataColumn in result)
                    {
                        e.Row[dataColumn.ColumnName] = newId;
                    }
                    break;
                default:
                    return;
            }
           
        }

        /// <summary>
        /// sqlSelects[i] pairs with tableNames[i], so tableNames needs at least as many entries and
        /// each name must exist in dataSet.Tables. Tables are written in array order, which decides
        /// whether parent rows exist before child rows are inserted.
        /// </summary>
        public override bool Persist(DataSet dataSet, string[] sqlSelects, string[] tableNames)
        {
            //refresh insert update delete as well as the commandbuilder
            for (int i = 0; i < sqlSelects.Length; i++)
            {
                string sqlSelect = sqlSelects[i];

                OleDbDataAdapter adapter = new OleDbDataAdapter(sqlSelect, (OleDbConnection)_connection);

                using (OleDbCommandBuilder cmdBuilder = new OleDbCommandBuilder(adapter))
                {
                    adapter.UpdateCommand = cmdBuilder.GetUpdateCommand();
                    adapter.InsertCommand = cmdBuilder.GetInsertCommand();
                    adapter.DeleteCommand = cmdBuilder.GetDeleteCommand();
                    if (InTransaction)
                    {
                        adapter.UpdateCommand.Transaction = (OleDbTransaction)_transaction;
                        adapter.InsertCommand.Transaction = (OleDbTransaction)_transaction;
                        adapter.DeleteCommand.Transaction = (OleDbTransaction)_transaction;
                    }

                    // Schema is filled only after the commands are generated, and it comes from
                    // the paired select.
                    adapter.FillSchema(dataSet.Tables[tableNames[i]], SchemaType.Mapped);

                    // register adapter event
                    adapter.RowUpdated += new OleDbRowUpdatedEventHandler(adapter_RowUpdated);
                    // If a later table fails, the earlier tables stay written unless the work runs
                    // inside a transaction that is then rolled back.
                    using (adapter)
                    {

                        adapter.Update(dataSet.Tables[tableNames[i]]);
                    }
                }
            }
            return true;
        }

        public override ParameterList Persist(ParameterList parameters, DataRow row, string procName, ref int newId)
        {
            // Reported, then thrown, so callers of this backend always get an exception from this
            // overload.
            DaLayException daex = new DaLayException("Method not implemented",new BraraRioDebugException(BraraRioMessageSeverity.Recoverable,ExceptionType.NotImplemented,ClassName.Access, "Persist"));
            YaloMessageSystem.sendException(daex,ClassName.Access,"Persist");
            throw daex;
        }
        #endregion

        #region ICoreDataBase Members

        public override object ExecuteScalar(string sql)
        {
            // Unlike the adapters, a plain command needs the connection to be open already.
            OleDbCommand cmd = new OleDbCommand(sql, (OleDbConnection)_connection);
            if(InTransaction)
                cmd.Transaction = (OleDbTransaction)_transaction;
            // Returns the first column of the first row, or null when the query yields no rows.
            return  cmd.ExecuteScalar();
        }

        public override int ExecuteNonQuery(string sql)
        {
            OleDbCommand cmd = new OleDbCommand(sql, (OleDbConnection) _connection);
            if(InTransaction)
                    cmd.Transaction = (OleDbTransaction) _transaction;

            // Returns the number of rows the statement affected.
            return cmd.ExecuteNonQuery();
        }
        public override bool Compress()
        {
            // GetSchema needs an open connection; apart from that call, the method returns true.
            int openingMdbVersion=((OleDbConnection) _connection).GetSchema("MetaDataCollections").Columns.Count;

            return true;

        }
        public override string Convert(object vText)
        {
            // Without quoting, the value goes into the SQL exactly as its text.
            return Convert(vText, false);
        }
        public override string Convert(object vText, bool extendWithQuotMarks)
        {
            if (extendWithQuotMarks == false)
                return vText + "";
            else
                return "'" + vText.ToString().Replace("'", "''") + "'";
        }
        public override string ConvertDate(System.DateTime date, bool mitUhrzeit, bool mitSekunden)
        {
            string sql;
            // Builds a CDATE call on a day.month.year string whose parts are not zero-padded, so
            // minute 7 is written as 7. The first flag decides whether a time is added at all, and
            // with it false only the date is given. The second flag decides whether seconds are
            // written; when it is false they are fixed at :00.
            if (mitUhrzeit == false)
                sql = @"CDATE(""" + date.Day + @"."
                                        + date.Month + @"."
                                        + date.Year + @""")";
            else if (mitSekunden == false)
                sql = @"CDATE(""" + date.Day + @"."
                                        + date.Month + @"."
                                        + date.Year + @" "
                                        + date.Hour + @":"
                                        + date.Minute + @":00"")";
            else
                sql = @"CDATE(""" + date.Day + @"."
                                        + date.Month + @"."
                                        + date.Year + @" "
                                        + date.Hour + @":"
                                        + date.Minute + @":"
                                        + date.Second + @""")";
            return sql;
        }


	

        
        #endregion

    }
}
