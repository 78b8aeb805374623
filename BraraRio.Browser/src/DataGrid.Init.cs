namespace BraraRio.Browser
{
    using BraraRio.ApplicationBasics.Layout;
    using BraraRio.CtrlLib;
    using Infragistics.Win.UltraWinToolbars;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class DataGrid : UserControl, IDataGrid
    {
        #region Event
        /// <summary>
        /// Each event is raised on the grid, not on the inner Infragistics controls, so host
        /// screens subscribe here and never reach the internal grids.
        /// </summary>
        public event RowInitializedEventHandler RowInitialized;                     // Row-Inhalt verändern
        public event System.EventHandler OptionsRequest;                            // Optionen möchte angezeigt werden
        public event InfoChangedHandler InfoChanged;                                // Die Text im Datagrid haben sich geändert
        public event ItemClickEventHandler ItemClicked;                             // Ein Tool/Control wurde angeklickt
        /// <summary>
        /// Hosts that need the tool's new value should listen here rather than read it inside
        /// ItemClicked.
        /// </summary>
        public event ToolEventHandler ToolValueChanged;                             // als Ergänzung zu ItemClicked, da diese falsche Werte bringen
        public event System.EventHandler RowSelected;                               // Zeile wurde ausgewählt
        public event CellMouseOverEventHandler AfterCellMouseOver;                  // Fahrend in einer Zelle mit Mausposition und Row
        public event CellMouseOverEventHandler AfterCellMouseLeave;                 // Verlassen einer Zelle mit Mausposition und Row
        public event SummaryMouseOverEventHandler AfterSummaryMouseOver;            // Fahrend in einer Zusammenfassung (Summary)
        public event SummaryMouseOverEventHandler AfterSummaryMouseLeave;           // Verlassen einer Zusammenfassung (Summary)
        public event System.EventHandler AfterSortChanged;                          // Sortierung im Datagrid verändert
        /// <summary>
        /// This declaration hides the inherited Control.DoubleClick event, so code holding a
        /// DataGrid reference subscribes to this event, while code holding a Control reference
        /// reaches the base one.
        /// </summary>
        public event System.EventHandler DoubleClick;                               // Doppelklick mit Parameter des Grids
        public event GridDoubleClickEventHandler DoubleClick2;                      // Doppelklick mit Parameter des Grids
        public event GridClickEventHandler CellClick;                               // Klick nach out des Cell Ereignisses
        /// <summary>
        /// This hides the inherited Control.KeyDown event in the same way, so subscriptions made
        /// through a Control or UserControl reference land on a different event.
        /// </summary>
        public event System.Windows.Forms.KeyEventHandler KeyDown;                  // Tastendruck am Grid
        public event System.EventHandler<CellKeyPressEventArgs> CellKeyDown;        // Tastendruck am Grid in einer Zelle
        public event System.EventHandler<GridMouseUpEventArgs> GridMouseUp;         // eine Taste wurde losgelassen und das Grid hats mitbekommen, kein Klick aber Doppelklick
        public event CellChangeEventHandler AfterCellValueChanged;                  // Zelle hat veränderten Inhalt
        public event BeforeEnterEditModeEventHandler BeforeEnterEditMode;           // Die Zelle geht in den Inhalt Editierbar
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;             // Die Zelle geht aus dem Gehalt Editierbar
        public event ViewsContextMenuRefresh ViewContextMenuRefresh;                // das Contextmenü der Views soll aktualisiert werden
        public event System.EventHandler AfterViewSwitch;                           // nach dem der neu View angezeigt wird
        public event System.EventHandler ListLoaded;                                // Nachdem die Daten vollständig vom Grid geladen wurden
        public event AfterScrollHandler AfterScroll;							    // nach Vertikalem Scrollen
        public event AfterColPosChangedHandler AfterColPosChanged;				    // nach Änderung der Spaltenposition
        public event System.EventHandler ExtendedInfoVisibilityChanged;             // die ZusatzInfo wird ein- oder ausgebledet
        public event System.EventHandler ExtendedInfoFlowedIn;                      // die ZusatzInfo wird eingesammelt
        public event System.EventHandler ExtendedInfoFlowedOut;                     // die ZusatzInfo wird ausgesammelt
        public event System.EventHandler BeforeInitializeData;                      // vor dem initialisieren

        /// <summary>
        /// A CancelEventHandler lets a subscriber set Cancel to true to signal that the export
        /// should not go ahead.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler BeforeExport;         // vor dem exportieren
        public event System.EventHandler AfterExport;                               // nach dem exportieren

        /// <summary>
        /// Lets the host add extra text to a column header tooltip.
        /// </summary>
        public event HeaderTooltipExtInfoRequestDelegate HeaderTooltipExtInfoRequest;       // Extra Info im Tooltip der Überschriften
        /// <summary>
        /// Raised before a premium feature is used, so the host can take part in that decision.
        /// </summary>
        public event BeforePremiumFeatureUseDelegate BeforePremiumFeatureUse;               // vor einer Premium Feature Verwendung
        #endregion

        #region Methods
        /// <summary>
        /// Attaches the handlers for the inner controls; the constructor pairs it with
        /// DestroyEventHandler so it must only add what DestroyEventHandler removes.
        /// </summary>
        private void InitializeEventHandler()
        {
            this.gridData.FilterRow += this.gridData_FilterRow;
            this.gridData.AfterRowFilterChanged += this.gridData_AfterRowFilterChanged;
            this.gridData.AfterSortChange += this.gridData_AfterSortChange;
            this.gridData.AfterColRegionScroll += this.gridData_AfterColRegionScroll;
            this.gridData.AfterColRegionSize += this.gridData_AfterColRegionSize;
            this.gridData.AfterColPosChanged += this.gridData_AfterColPosChanged;
            this.gridFilter.AfterRowFilterChanged += this.gridFilter_AfterRowFilterChanged;
            this.tbrManager.ToolClick += this.tbrManager_ToolClick;
            this.gridData.DoubleClickCell += this.gridData_DoubleClickCell;
            this.gridData.MouseUp += this.gridData_MouseUp;
            this.gridData.KeyDown += this.gridData_KeyDown;
            this.gridData.InitializeRow += this.gridData_InitializeRow;
            DataGrid._trimmingSettings.PropertyChanged += this._trimmingSettings_PropertyChanged;
        }

        /// <summary>
        /// Must remove exactly the handlers InitializeEventHandler adds, or the constructor's add,
        /// remove, add sequence leaves duplicates.
        /// </summary>
        private void DestroyEventHandler()
        {
            this.gridData.FilterRow -= this.gridData_FilterRow;
            this.gridData.AfterRowFilterChanged -= this.gridData_AfterRowFilterChanged;
            this.gridData.AfterSortChange -= this.gridData_AfterSortChange;
            this.gridData.AfterColRegionScroll -= this.gridData_AfterColRegionScroll;
            this.gridData.AfterColRegionSize -= this.gridData_AfterColRegionSize;
            this.gridData.AfterColPosChanged -= this.gridData_AfterColPosChanged;
            this.gridFilter.AfterRowFilterChanged -= this.gridFilter_AfterRowFilterChanged;
            this.tbrManager.ToolClick -= this.tbrManager_ToolClick;
            this.gridData.DoubleClickCell -= this.gridData_DoubleClickCell;
            this.gridData.MouseUp -= this.gridData_MouseUp;
            this.gridData.KeyDown -= this.gridData_KeyDown;
            this.gridData.InitializeRow -= this.gridData_InitializeRow;
            DataGrid._trimmingSettings.PropertyChanged -= this._trimmingSettings_PropertyChanged;
        }

        private void InitializeEx()
        {
            // Werkzeugleiste des Grids: Filterzeile ein/aus und alle Filter löschen.
            this._builder = new ToolBarBuilder(this.tbrManager, this);
            this._builder.AddToolbar(this.Name);
            this._builder.AddToolbarTool(this.Name, TOOL_FILTER, "Filter");
            this._builder.AddToolbarTool(this.Name, TOOL_FILTER_LOESCHEN, "Filter löschen");
            this._builder.AddToolbarTool(this.Name, TOOL_EXPORT, "Export", ToolBarBuilder.ToolType.PopUpMenu);
            foreach (string art in new[] { "CSV", "HTML", "Excel", "XML", "Text" })
                this._builder.AddPopUpTool(TOOL_EXPORT, TOOL_EXPORT + ":" + art, art + " ...");
            this._builder.AddToolbarTool(this.Name, TOOL_SUCHEN, "Suchen");
            this._builder.AddToolbarTool(this.Name, TOOL_GEHE_ZU_ZEILE, "Gehe zu Zeile");
            this.InitContextMenus();
            this.FilterVisible = true;
            this.Sortable = true;
        }

        private void InitContextMenus()
        {
            // Kontextmenü der Spaltenköpfe (ShowHeaderContextMenu).
            this._builder.AddContextMenu(TOOL_SPALTE);
            this._builder.AddPopUpTool(TOOL_SPALTE, TOOL_BEDINGTE_FORMATIERUNG, "Bedingte Formatierung ...");
            this._builder.AddPopUpTool(TOOL_SPALTE, TOOL_ZUSAMMENFASSUNG, "Zusammenfassung ...");
        }

        private void WireShortCuts()
        {
        }

        private void UnWireShortCuts()
        {
        }
        #endregion
    }
}
