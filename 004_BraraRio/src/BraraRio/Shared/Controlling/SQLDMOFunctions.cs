using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace BraraRio.Shared.Controlling
{
    /// <summary>
    /// Prüfungen eines SQL Servers vor der Anmeldung: Verbindung, Entwicklungsdatenbank und deren Lizenz.
    /// </summary>
    public class SQLDMOFunctions
    {
        /// <summary>
        /// Schlüssel des Lizenz-Eintrags (Ablaufdatum) in der Tabelle Intern.
        /// </summary>
        private const string LizenzSchluessel = "DBEngine";

        /// <summary>
        /// Öffnet eine Verbindung zur Probe; false, wenn der Server sie nicht annimmt.
        /// </summary>
        public bool CheckConnection(string connectString)
        {
            try
            {
                using (var connection = new SqlConnection(connectString))
                {
                    connection.Open();
                    return true;
                }
            }
            catch (SqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Eine Entwicklungsdatenbank erkennt man an ihrem Namen (Initial Catalog endet auf "Dev", "Entw..." oder "Test").
        /// </summary>
        public bool IsDevelopment(string connectString)
        {
            string catalog = new SqlConnectionStringBuilder(connectString).InitialCatalog;
            return Regex.IsMatch(catalog, @"(dev|entw\w*|test)$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Die Lizenz einer Entwicklungsdatenbank gilt bis zu ihrem Ablaufdatum im Intern-Eintrag "DBEngine";
        /// ohne Eintrag oder nach dem Datum ist sie ungültig.
        /// </summary>
        public bool IsLicenseValid(string connectString)
        {
            using (var connection = new SqlConnection(connectString))
            using (var cmd = new SqlCommand("SELECT intern_Wert FROM Intern WHERE intern_Key = @key", connection))
            {
                cmd.Parameters.AddWithValue("@key", LizenzSchluessel);
                connection.Open();
                object ablauf = cmd.ExecuteScalar();
                DateTime deadline;
                return ablauf != null && ablauf != DBNull.Value
                       && DateTime.TryParse(ablauf.ToString(), System.Globalization.CultureInfo.InvariantCulture,
                           System.Globalization.DateTimeStyles.None, out deadline)
                       && deadline >= DateTime.Today;
            }
        }
    }
}
