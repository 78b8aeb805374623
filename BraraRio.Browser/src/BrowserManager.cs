using System;
using System.Windows.Forms;
using BraraRio.CtrlLib;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
    /// <summary>Gemeinsame Helfer der Browser-Dialoge.</summary>
    internal static class BrowserManager
    {
        /// <summary>
        /// Gibt einem Steuerelement eines Browser-Dialogs die Darstellung der Anwendung: die
        /// Schrift ihres Hauptfensters. Steuerelemente mit UseAppStyling = false und Dialoge, die
        /// selbst das Hauptfenster sind, bleiben, wie sie sind.
        /// </summary>
        internal static void ApplyGuiStyles<T>(Type formType, ref T control) where T : Control
        {
            if (control == null || Application.OpenForms.Count == 0)
                return;
            Form main = Application.OpenForms[0];
            if (main.GetType() == formType)
                return;
            if ((control as Combobox)?.UseAppStyling == false || (control as ColorPickerSmall)?.UseAppStyling == false)
                return;
            control.Font = main.Font;
        }

        /// <summary>
        /// Ob die Spalte Daten der Datenquelle zeigt (gebunden), nicht eine vom Grid selbst
        /// angelegte Spalte.
        /// </summary>
        internal static bool IsDataColumn(UltraGridColumn column)
        {
            return column.IsBound;
        }
    }

    /// <summary>Vorgaben der Browser-Dialoge.</summary>
    internal static class Defaults
    {
        /// <summary>Vorgaben des Suchdialogs (frmSearch).</summary>
        internal static readonly SearchDefaults SearchSettings = new SearchDefaults();

        internal class SearchDefaults
        {
            /// <summary>Vorgewählte Spalte; leer: keine.</summary>
            public string Text { get; set; } = "";

            /// <summary>Pinnwand der zuletzt gesuchten Texte; leer: keine.</summary>
            public string Pinnwand { get; set; } = "Suche";

            public bool ExactMatch { get; set; }

            public bool KeepWindowOnTop { get; set; }
        }
    }
}
