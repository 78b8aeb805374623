/*
 * Holds the data view's prefix for summary keys, the background colour for export rows, and a
 * German text table named RM whose TextTable looks texts up by key; keys with {0} are format
 * strings.
 */
using System.Collections.Generic;
using System.Drawing;

namespace BraraRio.Browser
{
    /// <summary>Texte, Schlüssel und Farben der Datenansicht (Export, Zusammenfassungen).</summary>
    internal static class WDataResources
    {
        /// <summary>Schlüsselpräfix der Spalten, die eine Fußzeilen-Zusammenfassung tragen.</summary>
        internal const string KeySummaryFooter = "SummaryFooter";

        /// <summary>Hintergrund jeder zweiten Zeile im Excel-Export.</summary>
        internal static readonly Color HCAgeGroupList2 = Color.FromArgb(235, 241, 222);

        internal static readonly TextTable RM = new TextTable(new Dictionary<string, string>
        {
            { "BrowserTool.General.DataType.Excel", "Excel" },
            { "BrowserTool.General.DataType.Text", "Text" },
            { "BrowserTool.General.exportFmt", "Export nach {0}" },
            { "BrowserTool.GridSummary.Example6Info1", "SUMME: Summe aller Zeiten" },
            { "BrowserTool.GridSummary.Example2Info1", "MAX: größte Zeit" },
            { "SumF_NoSummary", "Keine Zusammenfassung" },
            { "SumF_Title", "Zusammenfassung" },
            { "SumF_Description", "Zusammenfassungen" },
            { "SumF_Format", "Zusammenfassungstext" },
        });

        /// <summary>Texte nach Schlüssel; ein unbekannter Schlüssel wird selbst geliefert.</summary>
        internal class TextTable
        {
            private readonly Dictionary<string, string> _texts;

            /// <summary>
            /// Keeps the given dictionary itself, so later changes to it show up in lookups.
            /// </summary>
            internal TextTable(Dictionary<string, string> texts)
            {
                _texts = texts;
            }

            public string GetString(string key)
            {
                string text;
                // An unknown key returns itself, for example "SumF_Title" gives "Zusammenfassung"
                // and "X" gives "X". Unlike Texts.GetText, a null key throws ArgumentNullException
                // from TryGetValue.
                return _texts.TryGetValue(key, out text) ? text : key;
            }
        }
    }
}
