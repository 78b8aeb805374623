/*
 * German user messages of the browser, held as constants. Those with {0} or {1} are format strings
 * whose arguments must be filled in before display. The first two keys carry the same text.
 */
namespace Resources
{
    /// <summary>Die Meldungen des Browsers an den Benutzer.</summary>
    internal static class Messages
    {
        internal const string ConditionalFormats_Unbekannter = "Unbekannte Vorlage für die bedingte Formatierung.";
        internal const string ConditionalFormatForm_Unbekannter = "Unbekannte Vorlage für die bedingte Formatierung.";
        internal const string ConditionalFormatForm_Der = "Der Wert \"{0}\" ist ungültig.";
        internal const string DarzustellendeFormat = "Bitte wählen Sie das darzustellende Format.";
        internal const string Wert_fehlt = "Für \"{0}\" fehlt der Wert.";
        /// <summary>{0} und {1}: kleinste und größte Zeilennummer.</summary>
        internal const string Eingabefehler = "Bitte geben Sie eine Zahl zwischen {0} und {1} ein.";
    }
}
