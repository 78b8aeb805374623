using System.Linq;
using BraraRio.ApplicationBasics.Settings;
using Infragistics.Win.UltraWinToolbars;

namespace BraraRio.Browser.UI
{
    /// <summary>Hilfen für die Dialoge, die ein DataGrid zeigen.</summary>
    internal static class DataGridHelper
    {
        /// <summary>Die aktive Zeile des Grids (ohne: die erste) wird sichtbar aktiv, mit columnKey ihre Zelle dieser Spalte.</summary>
        public static void ShowCurrentRow(DataGrid grid, string columnKey = null)
        {
            grid.ShowCurrentRow(columnKey);
        }
    }

    /// <summary>Die Werkzeugleisten der Dialoge des Browsers.</summary>
    internal static class BrowserToolbarUtil
    {
        /// <summary>Die Leiste steht oben über die ganze Breite; zu einem Grid trägt sie dessen Namen.</summary>
        public static void SetToolbarOfDataGrid(DataGrid grid, UltraToolbar toolbar)
        {
            toolbar.DockedRow = 0;
            toolbar.FillEntireRow = true;
            if (grid != null)
                toolbar.Text = grid.Name;
        }

        /// <summary>
        /// Die Werkzeuge mit dem Tag "_HIDDEN" (Einstellungen des Dialogs) stehen vorn; in einer Werkzeugleiste
        /// (LayoutType.Toolbar) beginnt danach eine neue Gruppe.
        /// </summary>
        public static void SetToolbarCorrectStructure(DataGrid grid, UltraToolbar toolbar, LayoutType layoutType)
        {
            ToolBase[] hidden = toolbar.Tools.Where(t => "_HIDDEN".Equals((toolbar.ToolbarsManager.Tools[t.Key] ?? t).Tag)).ToArray();
            for (int i = 0; i < hidden.Length; i++)
                toolbar.Tools.Move(hidden[i], i);
            if (layoutType == LayoutType.Toolbar && toolbar.Tools.Count > hidden.Length)
                toolbar.Tools[hidden.Length].InstanceProps.IsFirstInGroup = hidden.Length > 0;
        }
    }
}
