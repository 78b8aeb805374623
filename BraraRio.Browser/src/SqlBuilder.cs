using System.Collections;
using System.Data;
using System.Data.SqlClient;
using BraraRio.DataCrownCap;

namespace BraraRio.Browser
{
    /// <summary>
    /// Ruft eine gespeicherte Prozedur (SqlName) mit Parametern über DataCrownCap.Main auf. Parameter
    /// werden als Paar (Name, Wert) oder als SqlParameter hinzugefügt; ein SqlParameter mit Richtung
    /// InputOutput/Output erhält nach Execute den zurückgegebenen Wert.
    /// </summary>
    public class SqlBuilder
    {
        private readonly Main _database;

        /// <summary>Die Datenbank, auf der SqlBuilder ohne eigene Angabe arbeitet (vom Programm gesetzt).</summary>
        public static Main Database { get; set; }

        public SqlBuilder() : this(SqlBuilder.Database)
        {
        }

        public SqlBuilder(Main database)
        {
            _database = database;
            this.Parameters = new SqlBuilderParameters();
        }

        /// <summary>Name der gespeicherten Prozedur.</summary>
        public string SqlName { get; set; }

        public SqlBuilderParameters Parameters { get; private set; }

        /// <summary>Das Ergebnis der Prozedur als Tabelle.</summary>
        public DataTable SqlTable
        {
            get
            {
                var table = new DataTable(this.SqlName);
                _database.Fill(this.SqlName, table, this.ToParameterList());
                return table;
            }
        }

        /// <summary>Führt die Prozedur aus; false, wenn sie fehlschlägt (keine Datenbank, SQL-Fehler).</summary>
        public bool Execute()
        {
            if (_database == null)
                return false;
            ParameterList parameters = this.ToParameterList();
            try
            {
                _database.Persist(parameters, null, this.SqlName);
            }
            catch (SqlException)
            {
                return false;
            }
            foreach (Parameter p in parameters)
            {
                var sqlParameter = this.Parameters.Find(p.FieldName);
                if (p.Out && sqlParameter != null)
                    sqlParameter.Value = p.Value;
            }
            return true;
        }

        private ParameterList ToParameterList()
        {
            var list = new ParameterList();
            foreach (SqlParameter p in this.Parameters)
                list.Add(new Parameter(p.ParameterName, null, p.Direction != ParameterDirection.Input, p.Value));
            return list;
        }
    }

    /// <summary>Die Parameter eines SqlBuilder.</summary>
    public class SqlBuilderParameters : CollectionBase
    {
        public void Add(object name, object value)
        {
            this.List.Add(new SqlParameter((string)name, value));
        }

        public void Add(object parameter)
        {
            this.List.Add((SqlParameter)parameter);
        }

        internal SqlParameter Find(string name)
        {
            foreach (SqlParameter p in this.List)
                if (p.ParameterName == name)
                    return p;
            return null;
        }
    }

    /// <summary>Die Meldungstexte der Ansichten.</summary>
    internal static class MessageBoxLibraries
    {
        internal static readonly WDataResources.TextTable View = new WDataResources.TextTable(new System.Collections.Generic.Dictionary<string, string>
        {
            { "UnableToDeleteMessage", "Die Ansicht konnte nicht gelöscht werden." },
            { "UnableToDeleteTitle", "Ansicht löschen" },
        });
    }
}
