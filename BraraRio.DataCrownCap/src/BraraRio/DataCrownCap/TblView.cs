using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace BraraRio.DataCrownCap
{
    /// <summary>
    /// Gespeicherte Ansichten (Fensterlayouts) je Benutzer und Formular, Tabelle tblView. Die Ansicht ist
    /// ein XML-Dokument, in dem jeder Layoutwert ein Element unter der Wurzel ist.
    /// </summary>
    public class TblView
    {
        private readonly Main _main;

        internal TblView(Main main)
        {
            _main = main;
        }

        /// <summary>
        /// Die Ansicht des Benutzers für das Formular als XML: die gespeicherte Ansicht (sonst ein leeres
        /// View-Element), darin die Layoutwerte des Benutzers aus tblUserLayout.
        /// </summary>
        public string GetView(int userId, string formKey)
        {
            XmlDocument document = new XmlDocument();
            object xml = TableCommand.Scalar(_main, "SELECT ViewXml FROM tblView WHERE UserId = @UserId AND FormKey = @FormKey",
                ("@UserId", DbType.Int32, userId), ("@FormKey", DbType.String, formKey));
            document.LoadXml(xml is string && xml.ToString() != "" ? (string)xml : "<View/>");

            foreach (KeyValuePair<string, string> value in _main.TblUserLayout.GetUserLayouts(formKey, userId))
            {
                XmlNode node = document.DocumentElement.SelectSingleNode(value.Key) ??
                    document.DocumentElement.AppendChild(document.CreateElement(value.Key));
                node.InnerText = value.Value;
            }
            return document.OuterXml;
        }

        /// <summary>
        /// Speichert die Ansicht des Benutzers für das Formular.
        /// </summary>
        public void SetView(int userId, string formKey, string xml)
        {
            var userIdParam = ("@UserId", DbType.Int32, (object)userId);
            var formKeyParam = ("@FormKey", DbType.String, (object)formKey);
            var xmlParam = ("@ViewXml", DbType.String, (object)xml);
            if (TableCommand.NonQuery(_main, "UPDATE tblView SET ViewXml = @ViewXml WHERE UserId = @UserId AND FormKey = @FormKey",
                    userIdParam, formKeyParam, xmlParam) == 0)
                TableCommand.NonQuery(_main, "INSERT INTO tblView (UserId, FormKey, ViewXml) VALUES (@UserId, @FormKey, @ViewXml)",
                    userIdParam, formKeyParam, xmlParam);
        }

        /// <summary>
        /// Die Namen der öffentlichen Eigenschaften des Objekts; Eigenschaften ohne ein Attribut dieses
        /// Typnamens stehen als leerer Eintrag darin.
        /// </summary>
        public string[] GetPropertiessOfAClass(object obj, string attributeName)
        {
            return obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => p.GetCustomAttributes(true).Any(a => a.GetType().Name == attributeName) ? p.Name : "")
                .Distinct().ToArray();
        }
    }

    /// <summary>
    /// Layoutwerte (Schlüssel/Wert) je Formular und Benutzer, Tabelle tblUserLayout.
    /// </summary>
    public class TblUserLayout
    {
        private readonly Main _main;

        internal TblUserLayout(Main main)
        {
            _main = main;
        }

        /// <summary>
        /// Der gespeicherte Wert, "" wenn keiner gespeichert ist.
        /// </summary>
        public string GetUserLayout(string formKey, int userId, string tag)
        {
            object value = TableCommand.Scalar(_main, "SELECT Wert FROM tblUserLayout WHERE FormKey = @FormKey AND UserId = @UserId AND Tag = @Tag",
                ("@FormKey", DbType.String, formKey), ("@UserId", DbType.Int32, userId), ("@Tag", DbType.String, tag));
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>
        /// Der gespeicherte Wert als Zahl, 0 wenn keiner (oder keine Zahl) gespeichert ist.
        /// </summary>
        public int GetUserLayoutAsInt(string formKey, int userId, string tag)
        {
            int value;
            return int.TryParse(GetUserLayout(formKey, userId, tag), out value) ? value : 0;
        }

        public void SetUserLayout(string formKey, int userId, string tag, string value)
        {
            var formKeyParam = ("@FormKey", DbType.String, (object)formKey);
            var userIdParam = ("@UserId", DbType.Int32, (object)userId);
            var tagParam = ("@Tag", DbType.String, (object)tag);
            var valueParam = ("@Wert", DbType.String, (object)value ?? DBNull.Value);
            if (TableCommand.NonQuery(_main, "UPDATE tblUserLayout SET Wert = @Wert WHERE FormKey = @FormKey AND UserId = @UserId AND Tag = @Tag",
                    formKeyParam, userIdParam, tagParam, valueParam) == 0)
                TableCommand.NonQuery(_main, "INSERT INTO tblUserLayout (FormKey, UserId, Tag, Wert) VALUES (@FormKey, @UserId, @Tag, @Wert)",
                    formKeyParam, userIdParam, tagParam, valueParam);
        }

        /// <summary>
        /// Alle Layoutwerte des Benutzers für das Formular (Tag, Wert).
        /// </summary>
        public List<KeyValuePair<string, string>> GetUserLayouts(string formKey, int userId)
        {
            var values = new List<KeyValuePair<string, string>>();
            TableCommand.Run(_main, "SELECT Tag, Wert FROM tblUserLayout WHERE FormKey = @FormKey AND UserId = @UserId",
                cmd =>
                {
                    using (IDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                            values.Add(new KeyValuePair<string, string>(reader.GetString(0), reader.IsDBNull(1) ? "" : reader.GetString(1)));
                    return 0;
                },
                ("@FormKey", DbType.String, formKey), ("@UserId", DbType.Int32, userId));
            return values;
        }
    }

    /// <summary>
    /// Führt einen Befehl mit Parametern aus; die Verbindung wird nur geöffnet und wieder geschlossen,
    /// wenn sie geschlossen war.
    /// </summary>
    internal static class TableCommand
    {
        internal static object Scalar(Main main, string sql, params (string Name, DbType Type, object Value)[] parameters)
        {
            return Run(main, sql, cmd => cmd.ExecuteScalar(), parameters);
        }

        internal static int NonQuery(Main main, string sql, params (string Name, DbType Type, object Value)[] parameters)
        {
            return (int)Run(main, sql, cmd => cmd.ExecuteNonQuery(), parameters);
        }

        internal static object Run(Main main, string sql, Func<IDbCommand, object> execute, params (string Name, DbType Type, object Value)[] parameters)
        {
            bool close = main.ConnectionState == ConnectionState.Closed;
            if (close)
                main.Open();
            try
            {
                using (IDbCommand cmd = main.GetCommand(sql))
                {
                    foreach (var p in parameters)
                        cmd.Parameters.Add(main.GetParameter(p.Type, p.Name, ParameterDirection.Input, p.Value));
                    return execute(cmd);
                }
            }
            finally
            {
                if (close)
                    main.Close();
            }
        }
    }
}
