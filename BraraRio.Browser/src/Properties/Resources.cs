namespace BraraRio.Browser.Properties
{
    /// <summary>Texte des Browsers: die Filtereingaben mit fester Bedeutung und die Statusmeldungen.</summary>
    internal static class Resources
    {
        /// <summary>Filtereingabe für "Feld ist leer" (alle Datentypen).</summary>
        internal static string DataTypeNullFilterString { get { return "(leer)"; } }

        /// <summary>Filtereingabe für "keine Zeit eingetragen".</summary>
        internal static string DataTypeTimeNullFilterString { get { return "(leer)"; } }

        /// <summary>Filtereingabe für "Text der Länge 0".</summary>
        internal static string DataTypeStringEmptyString { get { return "\"\""; } }

        /// <summary>Filtereingabe für "keine Zahl eingetragen".</summary>
        internal static string DataTypeNumericNullString { get { return "(leer)"; } }

        /// <summary>Meldung nach dem Export; {0} ist die Anzahl der Zeilen.</summary>
        internal static string strExportEnd { get { return "Export beendet: {0} Zeilen."; } }

        /// <summary>Reiter der Vorschau-Ansicht.</summary>
        internal static string TabPreview { get { return "Vorschau"; } }

        /// <summary>Reiter der ersten (Standard-)Ansicht.</summary>
        internal static string TabFirst { get { return "Standard"; } }
    }
}
