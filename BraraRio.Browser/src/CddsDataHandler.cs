using System;
using System.Collections.Generic;
using System.Data;

namespace BraraRio.Browser
{
    /// <summary>Eine gespeicherte Ansicht, wie sie die Ansichtenliste eines Bandes liefert.</summary>
    internal class ViewItem
    {
        public int id;
        public string caption;
        public int userIdCreated;
        public bool isPublic;
    }

    /// <summary>
    /// Liest die gespeicherten Ansichten eines Bandes (Prozedur ViewRetrieve, Spalten wie die
    /// Parameter von ViewPersist: ViewId, ViewCaption, ViewKey, UserIdCreated, ViewIsPublic).
    /// </summary>
    internal class CddsDataHandler : IDisposable
    {
        public IEnumerable<ViewItem> ViewRead(string bandKey, int userId)
        {
            var sqlBuilder = new SqlBuilder();
            sqlBuilder.SqlName = "ViewRetrieve";
            sqlBuilder.Parameters.Add("@UserId", userId);
            sqlBuilder.Parameters.Add("@ViewId", 0);
            var items = new List<ViewItem>();
            foreach (DataRow row in sqlBuilder.SqlTable.Rows)
            {
                if (!string.Equals(Convert.ToString(row["ViewKey"]), bandKey, StringComparison.OrdinalIgnoreCase))
                    continue;
                items.Add(new ViewItem
                {
                    id = Convert.ToInt32(row["ViewId"]),
                    caption = Convert.ToString(row["ViewCaption"]),
                    userIdCreated = row["UserIdCreated"] is DBNull ? 0 : Convert.ToInt32(row["UserIdCreated"]),
                    isPublic = !(row["ViewIsPublic"] is DBNull) && Convert.ToBoolean(row["ViewIsPublic"])
                });
            }
            return items;
        }

        public void Dispose()
        {
        }
    }

    internal static class StaticMethods
    {
        /// <summary>Meldung mit Herkunft: "Klasse.Methode: Text", Text mit den Argumenten formatiert.</summary>
        public static string CreateMessage(string className, string methodName, string format, params object[] args)
        {
            return className + "." + methodName + ": " + string.Format(format, args);
        }
    }
}
