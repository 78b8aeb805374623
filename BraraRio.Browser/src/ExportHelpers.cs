using System.Collections.Generic;
using System.Globalization;
using System.Security;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
    /// <summary>Hilfen der Exporte (CSV, HTML): Kommentarzeichen, Quoting, XML-Kodierung.</summary>
    internal static class ExportHelpers
    {
        /// <summary>Beginn einer Kommentarzeile in der CSV-Datei.</summary>
        public const string CommentSymbol = "#";

        /// <summary>
        /// Der Text als CSV-Feld: in Anführungszeichen, wenn quoteAlways, oder wenn useQuote und der Text
        /// das Trennzeichen, ein Anführungszeichen oder einen Zeilenumbruch enthält. encodeInQuotedForm
        /// verdoppelt die Anführungszeichen im Text.
        /// </summary>
        public static string GetCSVQuoteString(string text, bool quoteAlways, bool useQuote, string delimiter, bool encodeInQuotedForm)
        {
            text = text ?? "";
            bool needsQuote = quoteAlways || (useQuote && (text.Contains("\"") || text.Contains("\n") || text.Contains("\r")
                || (!string.IsNullOrEmpty(delimiter) && text.Contains(delimiter))));
            if (!needsQuote)
                return text;
            if (encodeInQuotedForm)
                text = text.Replace("\"", "\"\"");
            return "\"" + text + "\"";
        }

        /// <summary>Der Text für ein XML/HTML-Attribut oder -Element kodiert (&amp;, &lt;, &gt;, Anführungszeichen).</summary>
        public static string XmlAttributeEncode(string text)
        {
            return SecurityElement.Escape(text ?? "");
        }
    }

    /// <summary>
    /// Übersetzte Spaltenüberschriften für den Export: Captions[Sprache][Spaltenschlüssel] ist die
    /// Überschrift in der Sprache.
    /// </summary>
    internal static class HeaderCaptionsTranslator
    {
        public const string CultureIdCommentsCSVKey = "culture=";
        public const string KeysAsHeaderCaptionsCommentCSVKey = "header captions in {0}";

        public static Dictionary<string, Dictionary<string, string>> Captions { get; } = new Dictionary<string, Dictionary<string, string>>();

        public static string CurrentLanguageId
        {
            get { return CultureInfo.CurrentUICulture.Name; }
        }

        /// <summary>True, wenn es für den Spaltenschlüssel in einer Sprache eine Überschrift gibt.</summary>
        public static bool KeyIsHeaderCaptionable(string key)
        {
            foreach (var language in Captions.Values)
                if (language.ContainsKey(key))
                    return true;
            return false;
        }

        /// <summary>Die Überschrift der Spalte in der Sprache, sonst die bisherige Überschrift.</summary>
        public static string CreateTranslatedHeaderCaption(string key, string languageId, string caption, UltraGrid grid)
        {
            Dictionary<string, string> language;
            string translated;
            if (Captions.TryGetValue(languageId, out language) && language.TryGetValue(key, out translated))
                return translated;
            return caption;
        }
    }
}
