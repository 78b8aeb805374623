using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace BraraRio.Browser
{
    /// <summary>Eine Zeile wurde (neu) mit Daten gefüllt.</summary>
    public delegate void RowInitializedEventHandler(object sender, GridRow row);
    /// <summary>Die Info-Texte (Spalten, Zeilen, Filter) des Grids haben sich geändert.</summary>
    public delegate void InfoChangedHandler(object sender, GridInformationEventArgs e);
    /// <summary>Ein Tool der Toolbar/des Kontextmenüs wurde angeklickt; listObject ist die aktuelle Zeile.</summary>
    public delegate void ItemClickEventHandler(string key, ToolBase tool, object listObject);
    public delegate void CellMouseOverEventHandler(object sender, CellMouseOverEventArgs e);
    public delegate void SummaryMouseOverEventHandler(object sender, SummaryMouseOverEventArgs e);
    public delegate void GridClickEventHandler(object sender, CellEventArgs e);
    public delegate void GridDoubleClickEventHandler(object sender, CellEventArgs e);
    public delegate void CellChangeEventHandler(object sender, CellChangeEventArgs e);
    public delegate void BeforeEnterEditModeEventHandler(object sender, CancelEventArgs e);
    public delegate void BeforeExitEditModeEventHandler(object sender, CancelEventArgs e);
    public delegate void ViewsContextMenuRefresh(object sender, EventArgs e);
    /// <summary>Nach vertikalem Scrollen; firstVisibleRow ist die erste sichtbare Zeile.</summary>
    public delegate void AfterScrollHandler(object sender, int firstVisibleRow);
    /// <summary>Nach Änderung der Spaltenposition.</summary>
    public delegate void AfterColPosChangedHandler(object sender, GridColumn column);
    /// <summary>Liefert die Zusatzinfo für den Tooltip der Überschrift einer Spalte.</summary>
    public delegate string HeaderTooltipExtInfoRequestDelegate(string columnKey);
    /// <summary>Fragt, ob die Premiumfunktion verwendet werden darf.</summary>
    public delegate bool BeforePremiumFeatureUseDelegate(string featureName);
    internal delegate void ViewChangedHandler(View view);
    /// <summary>Fortschritt eines Exports: die Nummer der zuletzt exportierten Zeile.</summary>
    public delegate void RowExportStatusEventHandler(int row);
    public delegate void HelpRequestEventHandler(object sender, HelpRequestEventArgs e);

    /// <summary>Hilfe (F1) wurde angefordert; HelpRequestID nennt das Thema.</summary>
    public class HelpRequestEventArgs : HelpEventArgs
    {
        /// <summary>Die Hilfethemen des Browsers.</summary>
        public enum HelpRequests
        {
            None,
            DataTypeTimeSpan,
            Datatype_SingleTimeSpan
        }

        public HelpRequestEventArgs(Point mousePos) : base(mousePos) { }

        public HelpRequestEventArgs(Point mousePos, HelpRequests helpRequestID) : base(mousePos)
        {
            this.HelpRequestID = helpRequestID;
        }

        public HelpRequests HelpRequestID { get; }
    }

    internal static class HelpRequestExt
    {
        /// <summary>Reicht die Hilfeanforderung (F1) eines Formulars an den Empfänger weiter.</summary>
        internal static void OnHelpRequest(this Control sender, HelpRequestEventHandler handler, HelpEventArgs hevent)
        {
            if (handler == null)
                return;
            handler(sender, new HelpRequestEventArgs(hevent.MousePos));
            hevent.Handled = true;
        }
    }

    /// <summary>Übersetzung einer Berechtigungsstufe in den angezeigten Text.</summary>
    public class PermLevelTranslation
    {
        public PermLevelTranslation(DataGrid.PermissionLevels level, string text)
        {
            this.Level = level;
            this.Text = text;
        }

        public DataGrid.PermissionLevels Level { get; set; }
        public string Text { get; set; }

        public override string ToString() { return this.Text; }
    }

    /// <summary>Die Einträge eines Popup-Menüs.</summary>
    public class MenuItemList : List<MenuItemBase>
    {
    }
}
