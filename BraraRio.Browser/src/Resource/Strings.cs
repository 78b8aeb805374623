/*
 * German texts of the browser's export and search dialogs and of common buttons, held as
 * compile-time constants grouped by dialog, plus the export dialog's status images taken from
 * Icons. Strings.ExportForm holds the texts and Controls.ExportForm the images, so the same inner
 * class name means different members depending on the outer class.
 */
using System.Drawing;
using BraraRio.Res;

namespace BraraRio.Browser.Resource
{
    /// <summary>Die Texte der Dialoge des Browsers (Export, Suche) und der Standardschaltflächen.</summary>
    internal static class Strings
    {
        internal static class ControlTexts
        {
            /// <summary>
            /// Button captions shared by the dialogs.
            /// </summary>
            internal const string OkButton = "OK";
            internal const string CancelButton = "Abbrechen";
            internal const string CloseButton = "Schließen";
            internal const string HelpButton = "Hilfe";
        }

        internal static class ExportForm
        {
            internal const string Title = "Export";
            internal const string Directory = "Verzeichnis";
            internal const string File = "Datei";
            internal const string RowsExported = "Exportierte Zeilen";
            internal const string OptionColors = "Farben exportieren";
            internal const string OptionTitle = "Überschriften exportieren";
            internal const string OptionSummary = "Summen ausgeben";
            internal const string OptionSeparator = "Trennzeichen";
            internal const string SettingsPanel = "Einstellungen";
            internal const string Status = "Status";
            /// <summary>
            /// Display names for the comma, tab and semicolon separators.
            /// </summary>
            internal const string SeparatorKomma = "Komma";
            internal const string SeparatorTab = "Tabulator";
            internal const string SeparatorSemikolon = "Semikolon";
            /// <summary>
            /// Status lines for a running, a successful and a failed export, and for a target file
            /// that already exists.
            /// </summary>
            internal const string LastMessageRunning = "Der Export läuft ...";
            internal const string LastMessageSuccess = "Der Export wurde erfolgreich beendet.";
            internal const string LastMessageError = "Der Export ist fehlgeschlagen.";
            internal const string LastMessageExists = "Die Datei existiert bereits.";
        }

        internal static class SearchForm
        {
            /// <summary>
            /// Labels and button captions of the search form; LabelInAll stands for searching every
            /// column.
            /// </summary>
            internal const string LabelSearch = "Suchen";
            internal const string LabelIn = "in";
            internal const string LabelInAll = "(alle Spalten)";
            internal const string LabelFind = "Suchen nach";
            internal const string LabelKeepWindow = "Fenster geöffnet lassen";
            internal const string LabelExact = "Genaue Übereinstimmung";
            internal const string ButLabelMain = "Suche";
            internal const string ButLabelBackward = "Rückwärts";
            internal const string ButLabelForward = "Vorwärts";
        }
    }

    /// <summary>Die Bilder der Dialoge des Browsers.</summary>
    internal static class Controls
    {
        internal static class ExportForm
        {
            /// <summary>
            /// Each read calls ToBitmap again; nothing is cached here.
            /// </summary>
            internal static Image ImgPending { get { return Icons.Info.ToBitmap(); } }
            internal static Image ImgSuccess { get { return Icons.Check.ToBitmap(); } }
            internal static Image ImgError { get { return Icons.Error.ToBitmap(); } }
        }
    }
}
