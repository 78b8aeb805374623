using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BraraRio.Browser.Data
{
    /// <summary>Angaben zu den Spalten einer Ansicht.</summary>
    internal static class ColumnParameters
    {
        /// <summary>Die Überschrift der Spalte name in der Ansicht (im Grid), sonst der Name selbst.</summary>
        public static string GetCaption(string name, View view)
        {
            Column column = view.Columns == null ? null : view.Columns.AllColumns.FirstOrDefault(c => c.Key == name);
            if (column != null && !string.IsNullOrEmpty(column.Caption))
                return column.Caption;
            Infragistics.Win.UltraWinGrid.UltraGridColumn gridColumn = view.Columns == null ? null : view.Columns[name];
            return gridColumn != null ? gridColumn.Header.Caption : name;
        }
    }

    /// <summary>Die Felder (Details) der Tabellen der Datenbank.</summary>
    internal static class DisplayMembers
    {
        /// <summary>
        /// Die Felder der Tabelle alias in der Datenbank des Programms (SqlBuilder.Database); keine ohne
        /// Datenbank oder für einen Namen, der dort keine Tabelle ist.
        /// </summary>
        public static List<string> GetDetailNames(string alias)
        {
            if (SqlBuilder.Database == null || string.IsNullOrEmpty(alias))
                return new List<string>();
            try
            {
                DataTable table = SqlBuilder.Database.GetDT("SELECT * FROM [" + alias.Replace("]", "]]") + "] WHERE 1 = 0");
                return table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            }
            catch (System.Exception)
            {
                return new List<string>();
            }
        }
    }
}
