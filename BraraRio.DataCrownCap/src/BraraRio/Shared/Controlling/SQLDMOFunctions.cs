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
        /// Die Lizenzprüfung einer Entwicklungsdatenbank gehört zum Lizenzdienst des Herstellers, der hier nicht
        /// zu haben ist: ohne ihn gilt keine Lizenz, eine Entwicklungsdatenbank wird immer abgewiesen.
        /// </summary>
        public bool IsLicenseValid(string connectString)
        {
            return false;
        }
    }
}
