using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace BraraRio.Browser
{
    /// <summary>Ebene über dem Grid, die anzeigt, dass keine Daten vorhanden sind.</summary>
    public class NoDataLayer : Label
    {
        public NoDataLayer()
        {
            this.Text = "Keine Daten vorhanden";
            this.TextAlign = ContentAlignment.MiddleCenter;
            this.BackColor = SystemColors.Window;
            this.ForeColor = SystemColors.GrayText;
            this.Dock = DockStyle.Fill;
        }
    }

    /// <summary>Der sichtbare Ausschnitt des Grids: erste Zeile/Spalte und wie viele sichtbar sind.</summary>
    public class ViewPortInfo
    {
        public int FirstRow { get; set; }
        public int RowCount { get; set; }
        public int FirstColumn { get; set; }
        public int ColumnCount { get; set; }
    }

    /// <summary>Die kopierte Formatierung einer Spalte (Format und bedingte Formatierungen).</summary>
    public class ColumnFormatDescriptor
    {
        public string Format { get; set; }
        public ConditionalFormats ConditionalFormats { get; set; }
    }

    /// <summary>Toolbar-Tool, das eine Farbauswahl aufklappt; Color ist die gewählte Farbe.</summary>
    public class PopupColorPickerTool : PopupControlContainerTool
    {
        public PopupColorPickerTool(string key) : base(key) { }

        public Color Color { get; set; }
    }

    /// <summary>Führt Aktionen auf dem Grid aus (Helfer des DataGrid).</summary>
    public class PerformAction
    {
        public PerformAction(DataGrid grid)
        {
            this.Grid = grid;
        }

        public DataGrid Grid { get; private set; }
    }

    /// <summary>Die zuletzt gesuchten Werte (Text, Spalte, Richtung, genaue Übereinstimmung).</summary>
    internal class SearchSafe
    {
        public string Needle { get; set; }
        public string ColumnKey { get; set; }
        public bool Backward { get; set; }
        public bool ExactMatch { get; set; }
    }

    /// <summary>Die nach dem Laden auszuwählende Zeile: Spalte, Wert und Position.</summary>
    internal class RowSelector
    {
        public RowSelector(string columnKey, object value, int visiblePosition)
        {
            this.ColumnKey = columnKey;
            this.Value = value;
            this.VisiblePosition = visiblePosition;
        }

        public string ColumnKey { get; private set; }
        public object Value { get; private set; }
        public int VisiblePosition { get; private set; }
    }
}
