/*
 * Wraps one database back end behind a single object: the constructor picks the provider core from
 * the DataSystems value, Initialize hands that core the connection string, and from then on nearly
 * every data call is forwarded to the core. Beside the system and the core, it keeps the
 * connection string, the current user, a flag recording whether it opened the connection itself,
 * and lazily created TblView and TblUserLayout objects. Initialize must run before Open or any
 * command, since the SQL Server core builds its connection there. On SQL Server, each fresh open
 * sends the current user to the session, and setting CurrentUser sends it again at once.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Reflection;
using BraraRio.Shared.Controlling;

namespace BraraRio.DataCrownCap
{
    public class Main
    {
        #region Felder und Eigenschaften

        /// <summary>
        /// Fixed by the constructor; IsSQLServer and Clone read it to choose the same system again.
        /// </summary>
        private DataSystems _currentSystem;
        private AbstractCore _currentCap;

        /// <summary>
        /// True only after Open succeeded through this class; Initialize, Close and a failed Open
        /// clear it. It is not kept in step with ConnectionState, which asks the core.
        /// </summary>
        private bool _hasOpenConnection;
        /// <summary>
        /// Set only after the core's Initialize returned, so a throwing Initialize keeps the
        /// previous string.
        /// </summary>
        private string _connectionString;
        private string _currentUser;

        #endregion

        #region Konstruktor

        public Main(DataSystems dataSystem)
        {
            _currentSystem = dataSystem;

            // Any value other than SQLServer throws ArgumentOutOfRangeException, so no instance
            // exists without a core.
            _currentCap = _currentSystem switch
            {
                DataSystems.SQLServer => new SQLServer(),
                _ => throw new ArgumentOutOfRangeException()
            };

            return;
        }

        #endregion

        #region Datenbankmanagment 

        /// <summary>
        /// Returns the core's result; with doTestConnection the SQL Server core tries an open and
        /// then closes again, and the flag is cleared afterwards in either case.
        /// </summary>
        public bool Initialize(string connectString, bool doTestConnection = true)
        {
            bool rtnRes;

            try
            {
                rtnRes = _currentCap.Initialize(connectString, doTestConnection);

                _connectionString = connectString;
                _hasOpenConnection = false;

                return rtnRes;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds an independent instance with its own core and connection for the same system,
        /// using the given string or, when that is null or empty, this instance's string. The
        /// default connection test runs, and CurrentUser, CommandTimeOut and DisableParser are not
        /// copied.
        /// </summary>
        public Main Clone(string connectionString = "")
        {
            try
            {
                // Konstruktor aufrufen, wegen Parsen
                var aReturn = new Main(_currentSystem);
                aReturn.Initialize(String.IsNullOrEmpty(connectionString) ? ConnectionString : connectionString);

                return aReturn;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Properties

        public bool IsSQLServer => _currentSystem == DataSystems.SQLServer;
        private TblView _tblView;
        private TblUserLayout _tblUserLayout;
        /// <summary>
        /// Each helper is created on first access, kept for later calls, and given this instance.
        /// </summary>
        public TblView TblView => _tblView ?? (_tblView = new TblView(this));
        public TblUserLayout TblUserLayout => _tblUserLayout ?? (_tblUserLayout = new TblUserLayout(this));
        public IDbConnection Connection => _currentCap.Connection;
        public string ConnectionString => _connectionString;

        /// <summary>
        /// Held by the core; the SQL Server core applies it in GetCommand and the stored-procedure
        /// Fill, but not in ExecuteScalar or ExecuteNonQuery.
        /// </summary>
        public int CommandTimeOut
        {
            get => _currentCap.CommandTimeOut;
            set => _currentCap.CommandTimeOut = value;
        }

        /// <summary>
        /// When set, the SQL Server core attaches no RowUpdating rewrite to its adapters;
        /// ExecuteScalar and ExecuteNonQuery parse their text either way.
        /// </summary>
        public bool DisableParser
        {
            get => _currentCap.DisableParser;
            set => _currentCap.DisableParser = value;
        }

        /// <summary>
        /// Server-Sessions auf eighenen User setzen
        /// </summary>
        public string CurrentUser
        {
            get => _currentUser;
            set
            {
                // The name is stored first, because SetCurentUser reads the property rather than
                // the value passed in.
                _currentUser = value;
                if (IsSQLServer) SetCurentUser((DbConnection) Connection);
            }
        }

        #endregion

        #region Datenbankverbindung

        public ConnectionState ConnectionState => _currentCap.ConnectionState;

        public bool Open()
        {
            try
            {
                // An already open connection returns true without sending the user again.
                if (CheckConnectionIsOpen()) return true;

                _currentCap.Open();
                _hasOpenConnection = true;

                if (IsSQLServer)
                    SetCurentUser((DbConnection) Connection);

                return true;
            }
            catch (Exception)
            {
                // The flag is cleared and the exception passes to the caller unchanged.
                _hasOpenConnection = false;
                throw;
            }
        }

        public bool Close()
        {
            try
            {
                // Cleared before the core closes, so it is false even when Close throws.
                _hasOpenConnection = false;
                return _currentCap.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Teransaktionen 

        public void PerformTransaction(Transactions action)
        {
            // Opens only a fully closed connection and leaves it open afterwards; a Connecting or
            // Broken state goes straight to the core.
            if (CheckConnectionIsClosed()) Open();
            _currentCap.PerformTransaction(action);
            return;
        }

        public bool InTransaction => _currentCap.InTransaction;

        public void RefreshTableIds(string tableName, string sortOrder)
        {
            // The choice rests on the flag alone: with it false, Open runs if needed, the refresh
            // runs, then Close, even when the connection was already open from elsewhere; with it
            // true nothing is closed.
            bool bClose = !_hasOpenConnection;
            if (CheckConnectionIsClosed()) Open();
            _currentCap.RefreshTableIds(tableName, sortOrder);
            if (bClose) Close();
            return;
        }

        #endregion

        #region DB - Objekte ermitteln

        public IDbDataAdapter GetAdapter() => _currentCap.GetAdapter();
        public IDbCommand GetCommand(string sql) => _currentCap.GetCommand(sql);
        public IDbTransaction GetTransaction() => _currentCap.GetTransaction();
        public IDbDataParameter GetParameter() => _currentCap.GetParameter();

        public IDbDataParameter GetParameter(DbType type,
            string parameterName,
            ParameterDirection direction,
            object value)
            => _currentCap.GetParameter(type, parameterName, direction, value);


        public DataTable GetDT(string sql) => _currentCap.GetDT(sql);

        public DataTable GetDT(string sql,
            MissingSchemaAction schemaAction)
            => _currentCap.GetDT(sql, schemaAction);

        #endregion

        #region Befehle ausführen

        public void Fill(string sql, DataTable table) => _currentCap.Fill(sql, table);
        
        public void Fill(string procedure, DataTable table, ParameterList parameters)
            => _currentCap.Fill(procedure, table, parameters);

        public void Fill(string sql,
            DataTable table,
            MissingSchemaAction schemaAction)
            => _currentCap.Fill(sql, table, schemaAction);

        public void Fill(string sql,
            DataTable table,
            DataTableMapping tableMapping)
            => _currentCap.Fill(sql, table, tableMapping);

        public void Fill(string sql,
            DataTable table,
            MissingSchemaAction schemaAction,
            DataTableMapping tableMapping)
            => _currentCap.Fill(sql, table, schemaAction, tableMapping);

        public bool Persist(DataTable table, string sqlSelect)
            => _currentCap.Persist(table, sqlSelect);

        public bool Persist(DataTable table, string sqlSelect, DataTableMapping tableMapping)
            => _currentCap.Persist(table, sqlSelect, tableMapping);

        public bool Persist(DataSet dataSet,
            string[] sqlSelects,
            string[] tableNames)
            => _currentCap.Persist(dataSet, sqlSelects, tableNames);

        /// <summary>
        /// Variante ändert bei einer NEW-Row die LFDN Nummer der Row ab
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="row"></param>
        /// <param name="procName"></param>
        /// <param name="newId"></param>
        /// <returns></returns>
        public ParameterList Persist(ParameterList parameters,
            DataRow row,
            string procName,
            ref int newId)
            => _currentCap.Persist(parameters, row, procName, ref newId);

        public ParameterList Persist(ParameterList parameters, DataRow row, string procName)
        {
            // The new id written by the core is dropped here; the SQL Server core still stores it
            // in the row's column.
            int dummy = 0;
            return _currentCap.Persist(parameters, row, procName, ref dummy);
        }

        public object ExecuteScalar(string sql) => _currentCap.ExecuteScalar(sql);
        public int ExecuteNonQuery(string sql) => _currentCap.ExecuteNonQuery(sql);

        #endregion

        #region Formatumwandlung

        public string Convert(Object vText) => _currentCap.Convert(vText);

        public string Convert(Object vText, bool extendWithQuotMarks)
            => _currentCap.Convert(vText, extendWithQuotMarks);

        public string ConvertDate(DateTime date) => _currentCap.ConvertDate(date, false, false);
        public string ConvertDate(DateTime date, bool mitUhrzeit) => _currentCap.ConvertDate(date, mitUhrzeit, false);

        public string ConvertDate(DateTime date, bool mitUhrzeit, bool mitSekunden)
        {
            return _currentCap.ConvertDate(date, mitUhrzeit, mitSekunden);
        }

        public bool IsNullZeit(DateTime Zeit)
        {
            // True only for exactly midnight at the start of 1900; the comparison date is parsed
            // from text under the current culture.
            return Zeit == DateTime.Parse("01.01.1900 00:00:00") ? true : false;
        }

        /// <summary>
        /// Each of these overloads replaces only DBNull.Value; any other value is turned into text
        /// and parsed under the current culture, so "12" gives 12, "12.5" throws FormatException
        /// for int, and a plain null throws at ToString.
        /// </summary>
        public int ConvertDBNull(object val, int replaceWith)
        {
            return (val == System.DBNull.Value) ? replaceWith : Int32.Parse(val.ToString());
        }

        public double ConvertDBNull(object val, double replaceWith)
        {
            return (val == System.DBNull.Value) ? replaceWith : Double.Parse(val.ToString());
        }

        public decimal ConvertDBNull(object val, decimal replaceWith)
        {
            return (val == System.DBNull.Value) ? replaceWith : Decimal.Parse(val.ToString());
        }

        public bool ConvertDBNull(object val, bool replaceWith)
        {
            return (val == System.DBNull.Value) ? replaceWith : Boolean.Parse(val.ToString());
        }

        public string ConvertDBNull(object val, string replaceWith)
        {
            return (val == System.DBNull.Value) ? replaceWith : val.ToString();
        }

        public DateTime ConvertDBNull(object val, DateTime replaceWith)
        {
            return (val == System.DBNull.Value) ? replaceWith : DateTime.Parse(val.ToString());
        }

        /// <summary>
        /// Example: 0 gives DBNull.Value and 5 gives a boxed 5; the next method returns null
        /// instead of DBNull.
        /// </summary>
        public object Convert0ToDBNull(int val) => (val == 0) ? (object) System.DBNull.Value : val;
        public object Convert0ToNull(int val) => (val == 0) ? (object) null : val;

        #endregion

        public bool Compress()
        {
            return _currentCap.Compress();
        }

        #region Hülpsmethoden
       
        private bool CheckConnectionIsOpen()
        {
            // Both ask the core; Connecting, Executing, Fetching and Broken count as neither open
            // nor closed, so Open then calls the core's Open while the transaction and refresh
            // paths skip opening.
            return (ConnectionState == ConnectionState.Open);
        }

        private bool CheckConnectionIsClosed()
        {
            return (ConnectionState == ConnectionState.Closed);
        }

        /// <summary>
        /// Bekannter User und Host noch mit der Datenbank mitschicken.
        /// </summary>
        /// <param name="connection"></param>
        private void SetCurentUser(DbConnection connection)
        {
            if (connection == null)
            {
                return;
            }

            // A connection type from an assembly whose full name contains System.Data goes through
            // the core; any other type must offer public static SetUser and SetProgram methods
            // taking one string, invoked by reflection without an instance, or InvokeMember throws
            // MissingMethodException. A null connection sends nothing.
            if (connection.GetType().Assembly.FullName.Contains("System.Data"))
                _currentCap.SetCurentUser(connection, CurrentUser);
            else
            {
                // Unbekannter Dataprovider, noch probieren.
                BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod;
                Type execType;

                execType = connection.GetType();
                execType.InvokeMember("SetUser", flags, null, null, new object[] {CurrentUser});

                // Session-Info noch mit dem aktuellen Programm ersetzen
                execType = connection.GetType();
                // The program name is the fixed text BRARARIO.
                execType.InvokeMember("SetProgram", flags, null, null, new object[] {"BRARARIO"});
            }
        }

        #endregion
    }
}
