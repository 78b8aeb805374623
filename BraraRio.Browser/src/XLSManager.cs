/*
 * Exports the first band of an UltraGrid through a DataTable. CreateTable builds the columns and,
 * when asked, the rows; ExportToXSD writes only the schema and ExportToXML only the data, so both
 * files follow the same column rules. The constructor's comparison type and comparer set case
 * sensitivity and a fallback row order. Small helpers for file names, the wait cursor, exception
 * texts and number formats follow.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
    /// <summary>
    /// Schreibt die angezeigten Spalten und Zeilen eines Grids als XML-Daten (.xml) und deren Schema
    /// (.xsd). Die Zeilen kommen in der Sortierung des Grids; die Sortiereinstellungen bestimmen, ob
    /// die Tabelle Groß-/Kleinschreibung unterscheidet.
    /// </summary>
    internal class XLSManager
    {
        private readonly SortComparisonType _sortComparisonType;
        private readonly IComparer _sortComparer;

        public XLSManager(SortComparisonType sortComparisonType, IComparer sortComparer)
        {
            _sortComparisonType = sortComparisonType;
            _sortComparer = sortComparer;
        }

        /// <summary>Dateiname aus dem Text des Grids (ungültige Zeichen ersetzt), sonst der Name des Programms.</summary>
        public static string GetAssemblyName(string text)
        {
            // Empty, blank or null text falls back to the entry assembly's name, or to the
            // executing assembly's name when there is no entry assembly.
            if (string.IsNullOrWhiteSpace(text))
            {
                Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                text = assembly.GetName().Name;
            }
            // Each invalid file-name character becomes '_', so on Windows "A*B " gives "A_B" after
            // Trim.
            foreach (char c in Path.GetInvalidFileNameChars())
                text = text.Replace(c, '_');
            return text.Trim();
        }

        public void ExportToXSD(UltraGrid grid, string fileName, bool onlyVisible)
        {
            this.CreateTable(grid, onlyVisible, false).WriteXmlSchema(fileName);
        }

        public void ExportToXML(UltraGrid grid, string fileName, bool onlyVisible)
        {
            // IgnoreSchema keeps the schema out of the data file; the schema goes to the .xsd
            // through ExportToXSD.
            this.CreateTable(grid, onlyVisible, true).WriteXml(fileName, XmlWriteMode.IgnoreSchema);
        }

        /// <summary>Tabelle mit den (sichtbaren) Spalten des Grids und, wenn withRows, seinen (sichtbaren) Zeilen.</summary>
        private DataTable CreateTable(UltraGrid grid, bool onlyVisible, bool withRows)
        {
            // Only the first band is read, so child bands are not exported.
            UltraGridBand band = grid.DisplayLayout.Bands[0];
            var table = new DataTable(string.IsNullOrEmpty(band.Key) ? "Row" : XmlName(band.Key));
            table.CaseSensitive = _sortComparisonType == SortComparisonType.CaseSensitive;
            // Ordering by VisiblePosition makes table column i match columns[i] and the on-screen
            // order.
            var columns = band.Columns.Where(c => !onlyVisible || !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ToList();
            foreach (UltraGridColumn column in columns)
            {
                // DataColumn does not accept Nullable<T>, so the underlying type is used; object
                // columns are typed as string.
                Type type = Nullable.GetUnderlyingType(column.DataType) ?? column.DataType;
                table.Columns.Add(XmlName(column.Key), type == typeof(object) ? typeof(string) : type).Caption = column.Header.Caption;
            }
            if (!withRows)
                return table;
            // With onlyVisible set, rows with a negative VisibleIndex are left out.
            var rows = grid.Rows.Where(r => !onlyVisible || r.VisibleIndex >= 0).ToList();
            // Rows are reordered only when a comparer was given, the grid sorts by no column and
            // there is a column to sort by; the comparer then receives the two rows' cells of the
            // first exported column.
            if (_sortComparer != null && band.SortedColumns.Count == 0 && columns.Count > 0)
                rows.Sort((a, b) => _sortComparer.Compare(a.Cells[columns[0]], b.Cells[columns[0]]));
            foreach (UltraGridRow row in rows)
            {
                DataRow dataRow = table.NewRow();
                for (int i = 0; i < columns.Count; i++)
                {
                    object value = row.Cells[columns[i]].Value;
                    // Null cell values become DBNull, which a DataRow needs for an empty field.
                    dataRow[i] = value ?? DBNull.Value;
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }

        /// <summary>
        /// Escapes characters that are invalid in an XML name, for example "Net Sum" becomes
        /// "Net_x0020_Sum"; table and column names both pass through here.
        /// </summary>
        private static string XmlName(string key)
        {
            return System.Xml.XmlConvert.EncodeLocalName(key);
        }
    }

    /// <summary>Sanduhr-Cursor während langer Arbeiten.</summary>
    internal static class WaitCursor
    {
        public static void Show()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void Hide()
        {
            // Restores the default arrow set back after Show.
            Cursor.Current = Cursors.Default;
        }
    }

    internal static class ExceptionManager
    {
        /// <summary>Die Meldung der Ausnahme mit den Meldungen ihrer inneren Ausnahmen.</summary>
        public static string GetMessage(Exception ex)
        {
            string message = ex.Message;
            // Appends each inner message in turn, so an outer "A" with an inner "B" gives "A - B".
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                message += " - " + inner.Message;
            return message;
        }
    }

    internal static class Util
    {
        /// <summary>Das Standard-Zahlenformat (aktuelle Kultur) als eigene Kopie.</summary>
        public static System.Globalization.NumberFormatInfo GetStandardNumberFormatSettings()
        {
            // Clone returns a writable copy, so a caller may change it without touching the
            // current culture.
            return (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone();
        }
    }
}
