/*
 * Shows bound rows in gridData and keeps a one-row filter grid, gridFilter, whose columns are
 * aligned with the data columns; typed filter texts narrow the rows shown. InitializeData binds
 * the data through InitDataView, which also builds the string filter table and a new Views object;
 * LoadAndSetCurrentView then applies the chosen view's layout, conditional formats and summaries.
 * FilterData turns the filter texts into one DataTable.Select expression and stores the matching
 * rows in _filterRows, which gridData_FilterRow consults row by row. Toolbar and context-menu
 * clicks all pass through tbrManager_ToolClick, which opens the view, export, search, go-to-row
 * and print dialogs. A static trimming settings object is shared by every instance, written back
 * to the program profile on each change, and each subscribed grid redraws its corner markers when
 * it changes.
 */
namespace BraraRio.Browser
{
    using BraraRio.ApplicationBasics;
    using BraraRio.ApplicationBasics.Layout;
    using BraraRio.CtrlLib;
    using BraraRio.DataCrownCap;
    using BraraRio.Res;
    using BraraRio.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinGrid.ExcelExport;
    using Infragistics.Win.UltraWinStatusBar;
    using Infragistics.Win.UltraWinToolbars;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Infragistics.Shared;

    public partial class DataGrid
    {
        #region Enums
        /// <summary>
        /// Level1 to Level9 take the implicit values 1 to 9; ListDesigner is fixed at 99, so the
        /// values are not contiguous and a range check up to Level9 excludes it.
        /// </summary>
        public enum PermissionLevels
        {
            /// <summary>
            /// Level0 is set to 0 explicitly, so default(PermissionLevels) and an uninitialised
            /// field both equal Level0.
            /// </summary>
            Level0 = 0,
            Level1,
            Level2,
            Level3,
            Level4,
            Level5,
            Level6,
            Level7,
            Level8,
            Level9,
            ListDesigner = 99
        }
        #endregion

        #region API
        /// <summary>
        /// Fills lpPoint with the cursor position in screen coordinates, not client coordinates.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern bool GetCursorPos(ref Point lpPoint);
        /// <summary>
        /// ExactSpelling makes the runtime look up the entry point under this exact name with no A
        /// or W suffix, which fits because the function takes no string parameters; it returns
        /// IntPtr.Zero when no window is in the foreground.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)] //needed to get foreground window
        private static extern IntPtr GetForegroundWindow();
        /// <summary>
        /// Returns the thread id and writes the owning process id to processId; SetLastError allows
        /// Marshal.GetLastWin32Error to read the reason for a failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);
        #endregion

        #region Felder
        /// <summary>
        /// Set by InitializeData before InitDataView runs; the DataSource and DataMember setters
        /// rebind with this stored handler once the grid is loaded, and SaveViews passes it to each
        /// View it creates.
        /// </summary>
        private ViewDataHandlerBase _dataHandler;
        /// <summary>
        /// Replaced by a new Views object on every InitDataView, built from band 0's key and the
        /// data handler; it is null until the first binding, so CreateViewsMenu returns early and
        /// PrintSettings yields null until then.
        /// </summary>
        private Views _views;
        /// <summary>
        /// Static, so every DataGrid instance shares one settings object and a change made through
        /// one grid applies to all; kept in the program's profile (LoadTrimmingSettings).
        /// </summary>
        private static TextTrimmingAndMultilineSettings _trimmingSettings = LoadTrimmingSettings();
        /// <summary>
        /// Static list shared by all instances; see PermissionLevelTranslation.
        /// </summary>
        private static List<PermLevelTranslation> _plt = new List<PermLevelTranslation>();
        private BraraRio.Shared.HelpProvider _helpProvider;
        private Control _extend;
        private DockableControlPane _extPane;
        private ViewStyles _viewStyle;
        /// <summary>
        /// Re-entry guard for SetColumnWidths; gridFilter_AfterRowFilterChanged also reads it, so
        /// filter events raised while the filter columns are only being aligned do not trigger a
        /// new FilterData.
        /// </summary>
        private bool _setColumnWidthIsActive;
        /// <summary>
        /// Re-entry guard for SetScrollPositions: moving CurrentCell scrolls the target grid, and
        /// without this flag a scroll event coming back from that move could start another
        /// alignment inside the first.
        /// </summary>
        private bool _setScrollPositionIsActive;
        private bool _lastScrollbarIsVisible;
        /// <summary>
        /// Holds one string column per band-0 column of gridData, under the same key, and is bound
        /// to gridFilter so its filter row has a cell for each data column; string typing lets any
        /// text be entered, and FilterData validates it per column type.
        /// </summary>
        private DataTable _filterTable;
        private object _dataSource;
        private DataTableDynamic _dtDynamic;
        private string _dataMember;
        private ExternColumns _extColumns;
        private string _extFilterString;
        /// <summary>
        /// The last search request; ShowSearchDialog uses it to prefill the needle and, when no
        /// column is passed, the column of the next search dialog.
        /// </summary>
        private SearchSafe _searchSafe;
        /// <summary>
        /// Set while dialog_SearchRequested runs, so a second request arriving before the first has
        /// finished is ignored instead of nesting.
        /// </summary>
        private bool _inSearchRequest;
        private bool _cancelSearchRequest;
        private RowSelector _selector;
        private GridColumnCollection _gridColumns;
        private GridRowCollection _gridRows;
        private PerformAction _PerformAction;
        private Hashtable _blindSorts;
        private bool _isPrintGrid;
        private bool _filterVisible;
        private List<FilterCondition> _externFilter;
        private bool _sortable;
        private bool _fullRowSelect;
        private bool _highlightSelectedRow;
        private bool _highlightSelectedCell;
        private bool _extendLastColumn;
        private bool _extendAllColumn;
        private bool _nextControlOnTab;
        private bool _painted;
        private string _activeCell;
        /// <summary>
        /// Created in InitializeEx before any menu is built; CreateViewsMenu checks it for null
        /// because it may be called before that.
        /// </summary>
        private ToolBarBuilder _builder;
        /// <summary>
        /// True only inside InitializeData's try block and reset in its finally block, even when
        /// binding or view loading throws.
        /// </summary>
        private bool _onLoading;
        /// <summary>
        /// Set after the first InitializeData completes without an exception; the DataSource and
        /// DataMember setters rebind immediately only when it is true, before that they just store
        /// the value.
        /// </summary>
        private bool _loaded;
        private Dictionary<string, string> _storedFilterSet;
        private ToolTipHH toolTip;
        private System.Windows.Forms.Timer _timerToolTip;
        private System.Windows.Forms.Timer _timerToolTipAutoAus;
        private System.Windows.Forms.Timer _timerExternFilter;
        private System.Windows.Forms.Timer _timerFilter;
        private System.Windows.Forms.Timer _updateInfoTexts;
        private bool _lastWordWrapState;
        private ViewPortInfo _viewPortInfo;
        private bool _showNoDateLayer;
        private Dictionary<string, Infragistics.Win.Appearance> _appearanceCache;
        private ColumnFormatDescriptor _columnFormatClipboard;
        private PopupColorPickerTool colorSumForeColor;
        private PopupColorPickerTool colorSumBackColor;
        private int _ignoreFirstMouseEnterCell;
        private bool _viewPortCancel;
        private System.Windows.Forms.Timer _viewPortTimer;
        private MouseButtons _lastMouseDownButton;
        private List<Infragistics.Win.Appearance> _multilineAppearances;
        private List<Infragistics.Win.Appearance> _textOverflowAppearances;
        /// <summary>
        /// Holds rows of the original source table, not of the copy FilterData evaluates on, so the
        /// Contains check in gridData_FilterRow can compare the DataRowView's own row directly.
        /// </summary>
        private HashSet<DataRow> _filterRows;       // die Zeilen, die der Filter der Filterzeile durchlässt (null: kein Filter)
        private string _filterCondition;            // die SQL-Bedingung des Filters der Filterzeile
        private string _headerColumnKey;            // die Spalte, deren Kopf das Kontextmenü geöffnet hat
        /// <summary>
        /// SetConditionalFormat overwrites entries and never removes them; SetCurrentGridView calls
        /// it for every grid column, so after a view switch each column has an entry, possibly an
        /// empty ConditionalFormats.
        /// </summary>
        private Dictionary<string, ConditionalFormats> _conditionalFormats = new Dictionary<string, ConditionalFormats>();   // die bedingten Formatierungen je Spalte
        /// <summary>
        /// Tool keys are matched in tbrManager_ToolClick; the filter-row tools are added in
        /// InitializeEx, and the view tools in CreateViewsMenu.
        /// </summary>
        private const string TOOL_FILTER = "Filter";
        private const string TOOL_FILTER_LOESCHEN = "FilterLoeschen";
        private const string TOOL_ANSICHTEN = "Ansichten";
        private const string TOOL_ANSICHT_SPEICHERN = "AnsichtSpeichern";
        private const string TOOL_ANSICHT_UMBENENNEN = "AnsichtUmbenennen";
        private const string TOOL_ANSICHT_LOESCHEN = "AnsichtLoeschen";
        private const string TOOL_ANSICHT_OEFFENTLICH = "AnsichtOeffentlich";
        /// <summary>
        /// Prefix of the per-view menu entries, followed by the view's index, for example
        /// "Ansicht:3"; the trailing colon keeps keys such as "Ansichten" or "AnsichtSpeichern"
        /// from matching the StartsWith test in the default branch of tbrManager_ToolClick.
        /// </summary>
        private const string TOOL_ANSICHT = "Ansicht:";
        private const string TOOL_SEITE_EINRICHTEN = "SeiteEinrichten";
        private const string TOOL_DRUCKVORSCHAU = "Druckvorschau";
        private const string TOOL_SPALTE = "Spalte";                // Kontextmenü eines Spaltenkopfs
        private const string TOOL_BEDINGTE_FORMATIERUNG = "BedingteFormatierung";
        private const string TOOL_ZUSAMMENFASSUNG = "Zusammenfassung";
        /// <summary>
        /// Keys of the two status bar panels added in InitializeComponent: the row count goes into
        /// PANEL_ZEILEN, and filter errors or the not-found message of a search go into
        /// PANEL_FILTER.
        /// </summary>
        private const string PANEL_ZEILEN = "Zeilen";
        private const string PANEL_FILTER = "Filter";
        /// <summary>
        /// Each export type becomes a pop-up entry "Export:" plus the type name;
        /// tbrManager_ToolClick strips the prefix again before calling ExportData.
        /// </summary>
        private const string TOOL_EXPORT = "Export";                // Menü Export, darunter je Art ein Eintrag "Export:CSV" ...
        private const string TOOL_SUCHEN = "Suchen";
        private const string TOOL_GEHE_ZU_ZEILE = "GeheZuZeile";
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Default Konstruktor
        /// </summary>
        public DataGrid()
        {
            // Must run first, because InitializeEventHandler and InitializeEx dereference
            // gridData, gridFilter, tbrManager and panelFilter, which are created here.
            this.InitializeComponent();

            // Adding, removing and adding again leaves each handler attached once, provided
            // DestroyEventHandler removes everything InitializeEventHandler adds; removing a
            // handler that is not attached does nothing.
            this.InitializeEventHandler();
            this.DestroyEventHandler();
            this.InitializeEventHandler();

            // Runs after the handlers are attached, so events raised during the extra setup
            // already reach them.
            this.InitializeEx();
        }
        #endregion

        #region Properties

        #region Public
        /// <summary>
        /// Both counts are written only by UpdateInfoTexts: CountTotal is every top-level row of
        /// gridData, Count only the visible ones; ShowNoDataLayer reads CountTotal.
        /// </summary>
        public int Count { get; private set; }
        public int CountTotal { get; private set; }

        public void MoveNext()
        {
        }

        public void MovePrevious()
        {
        }

        public void MoveLast()
        {
        }

        public void MoveFirst()
        {
        }

        public int GetIndexOf(string columnKey, object value)
        {
            return 0;
        }

        public object ListObjectFromIndex(int index)
        {
            return null;
        }

        public bool ExtendLastColumn { get; set; }
        public bool ExtendAllColumns { get; set; }
        public GridColumnCollection GridColumns { get; private set; }
        /// <summary>
        /// Builds a new wrapper on every read over all non-group-by rows, including rows the filter
        /// hides; VisibleRows below uses only the rows filtered in.
        /// </summary>
        public GridRowCollection GridRows { get { return new GridRowCollection(this.gridData.Rows.GetAllNonGroupByRows()); } }
        public GridRowCollection SelectedGridRows { get; }
        public GridRowCollection VisibleRows { get { return new GridRowCollection(this.gridData.Rows.GetFilteredInNonGroupByRows()); } }
        /// <summary>
        /// Reads the print settings of the current view, so the result changes with each view
        /// switch and is null before the first InitializeData.
        /// </summary>
        public PrintView PrintSettings { get { return this._views == null ? null : this._views.CurrentView.PrintView; } }
        public bool ViewsEnabled { get; set; }
        public bool ViewsConfigEnabled { get; set; }
        public bool AllowDefineColumns { get; set; }
        [Browsable(true)]
        public ViewStyles Style { get; set; }
        public bool Sortable { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WordWrap { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseWordWrapAtFirstTime { get; set; }
        public bool FullRowSelect { get; set; }
        /// <summary>
        /// The setter also shows or hides panelFilter, which hosts gridFilter; hiding it does not
        /// clear filter texts, so an active filter keeps narrowing the rows.
        /// </summary>
        public bool FilterVisible
        {
            get { return this._filterVisible; }
            set { this._filterVisible = value; this.panelFilter.Visible = value; }
        }
        public bool HighlightSelectedRow { get; set; }
        public bool HighlightSelectedCell { get; set; }
        /// <summary>
        /// The setter stores the value and, once loaded, rebinds through InitDataView, which also
        /// rebuilds the filter table and a fresh Views object and reruns FilterData; it does not
        /// call LoadAndSetCurrentView, so no saved view is loaded for the new source.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get { return this._dataSource; }
            set { this._dataSource = value; if (this._loaded) this.InitDataView(this._dataHandler); }
        }
        public ExternColumns Columns { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string DataMember
        {
            get { return this._dataMember; }
            set { this._dataMember = value; if (this._loaded) this.InitDataView(this._dataHandler); }
        }
        public Hashtable CurrentRow { get; }
        public ViewPortInfo ViewPortInfo { get; }
		public DataRow CurrentRowObject { get; }
        public GridColumn CurrentCol { get; }
        public object ListObject { get; }
        /// <summary>
        /// Counts the filter cells with non-empty text among visible columns; for example three
        /// visible filter cells holding "", "abc" and "5" give 2.
        /// </summary>
        public int GetFilterCount(bool withPreFilter) { return this.GetCurrentFilterSet.Count(filter => filter.Value.Length > 0); }
        public bool ColumnHeadersVisible { get; set; }
        [Browsable(true)]
        public bool NextControlOnTab
        {
            get { return this._nextControlOnTab; }
            set { this._nextControlOnTab = value; }
        }
        /// <summary>
        /// Returns the expression FilterData built, its conditions joined with " AND "; it is an
        /// empty string after a FilterData run with no valid filters, and null before the first
        /// run.
        /// </summary>
        public string GetFilterText() { return this._filterCondition; }
        public bool MultiSelect { get; set; }
        [Browsable(true)]
        public bool ScrollBars { get; set; }
        [Browsable(true)]
        public int VisibleRowsCount { get { return this.gridData.Rows.VisibleRowCount; } }
        [Browsable(true)]
        public bool ContextMenuEnabled { get; set; }
        public string ContextMenuToolName { get; }
        public ToolBarBuilder ToolbarBuilder { get { return this._builder; } }
        public bool StatusBarVisible { get { return this.statusBar.Visible; } set { this.statusBar.Visible = value; } }
        public UltraStatusPanelsCollection StatusPanels { get { return this.statusBar.Panels; } }
        public bool ToolTipEnabled { get; set; }
        public bool ToolTipOnFilterEnabled { get; set; }
        public ToolTipHH ToolTipManager { get; }
        public bool ExportEnabled { get; set; }
        public bool SearchEnabled { get; set; }
        [DefaultValue("")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ExportFilePathDefault { get; set; }
        [DefaultValue(false)]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ExportFilePathIsFixed { get; set; }

        public void RestorePersistedFilters()
        {
        }

        public void PersistViewChanges()
        {
        }

        public bool ExtendedInfoHidden { get; set; }
        public bool ExtendedInfoPinned { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Hashtable ColHeaderPlaceholders { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public List<string> HiddenTOViews { get; set; }

        /// <summary>
        /// Builds a new dictionary on every read, so changes to the result do not affect the grid;
        /// with no matching columns the result is empty, never null.
        /// </summary>
        public Dictionary<string, string> GetCurrentFilterSet
        {
            get
            {
                Dictionary<string, string> filterSet = new Dictionary<string, string>();
                foreach (GridColumn col in this.GridColumns)
                {
                    // Only visible columns that also exist in band 0 of the filter grid are
                    // included; hidden columns and columns without a filter cell are skipped.
                    if (col.Visible && this.gridFilter.DisplayLayout.Bands[0].Columns.Exists(col.Key))
                    {
                        // The value is the operand editor's displayed text, which may be empty.
                        // Dictionary.Add throws ArgumentException if GridColumns holds two visible
                        // columns with the same key.
                        filterSet.Add(col.Key, this.gridFilter.DisplayLayout.Bands[0].Columns[col.Key].FilterOperandEditor.Text);
                    }
                }
                return filterSet;
            }
        }

        public string ListTitle { get; set; }
        public string ViewTitle { get; }
        public bool IsVerticalScrollBarVisible { get; }
        public bool IsHorizontalScrollBarVisible { get; }
        public bool IsListLoaded { get; private set; }
        public int HeaderRowHeight { get; }
        public bool IsSummaryVisible { get; }
        public int SummaryRowHeight { get; }

        /// <summary>
        /// Returns the shared static instance described at its field.
        /// </summary>
        public static TextTrimmingAndMultilineSettings TextTrimmingAndMultilineSettings { get { return DataGrid._trimmingSettings; } }
        /// <summary>
        /// True from the end of the first successful InitializeData; the same flag decides whether
        /// the DataSource and DataMember setters rebind immediately.
        /// </summary>
        public bool IsLoaded { get { return this._loaded; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool ShowNoDateLayer { get; set; }
        private BraraRio.Shared.HelpProvider HelpProvider { get { return this._helpProvider; } }



        /// <summary>
        /// The setter replaces the list for every DataGrid in the process, and a null value is
        /// stored as it is.
        /// </summary>
        public static List<PermLevelTranslation> PermissionLevelTranslation
        {
            get { return DataGrid._plt; }
            set { DataGrid._plt = value; }
        }
        #endregion
        #endregion

        #region Methoden
        /// <summary>
        /// Suspends painting of gridData only; the filter grid and the status bar keep updating,
        /// and each call should be paired with EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            this.gridData.BeginUpdate();
        }

        public void EndUpdate()
        {
            this.gridData.EndUpdate();
        }

        #region InitializeData Methods
        #region Initialize
		/// <summary>
		/// Initialise the Grid with the data from the data gandler.
		/// </summary>
		/// <param name="dataHandler">The ViewDataHandlerBase from which to take the data.</param>
		/// <param name="showPleaseWait">Determines whether the 'Please wait' form will be displayed during initialisation.</param>
		public void InitializeData(BraraRio.Browser.ViewDataHandlerBase dataHandler, bool showPleaseWait = true)
        {
		    // Raised before anything changes, so subscribers still see the previous data bound and
		    // the previous counts.
		    this.BeforeInitializeData?.Invoke(this, EventArgs.Empty);
		    // With showPleaseWait false the private overload returns at once and no overlay
		    // appears.
		    this.ShowPleaseWait(showPleaseWait);
		    this._onLoading = true;
		    try
		    {
		        // Stored before InitDataView, since later DataSource or DataMember changes rebind
		        // with this handler.
		        this._dataHandler = dataHandler;
		        this.InitDataView(dataHandler);
		        this.LoadAndSetCurrentView();
		    }
		    finally
		    {
		        // The finally block hides the overlay and clears the loading flag even on an
		        // exception; the lines after it are then skipped, so _loaded, IsListLoaded and
		        // ListLoaded are not set or raised for a failed load.
		        this._onLoading = false;
		        this.HidePleaseWait();
		    }
		    this._loaded = true;
		    this.IsListLoaded = true;
		    // Counts and InfoChanged come before ListLoaded, so ListLoaded subscribers already see
		    // the new Count and CountTotal.
		    this.UpdateInfoTexts();
		    this.ListLoaded?.Invoke(this, EventArgs.Empty);
		}

        public PerformAction PerformActionHelper { get; }

        public void SetGridForPrinting(bool isPrinting)
        {
        }

        public void SetGridForExporting(bool isExporting)
        {
        }

        public void HidePleaseWait()
        {
            // Only hides the overlay; text, bar style and progress values stay as they were for
            // the next ShowPleaseWait.
            this.progressLoading1.Visible = false;
        }

        public void ShowPleaseWait(bool showPleaseWait = true)
        {
            this.ShowPleaseWait(null, showPleaseWait, false);
        }

        public void ShowPleaseWait(string message, bool showPleaseWait = true)
        {
            this.ShowPleaseWait(message, showPleaseWait, false);
        }

        private void ShowPleaseWait(string message, bool showPleaseWait = true, bool showProgress = false)
        {
            // Die Bitte-warten-Anzeige liegt über dem Grid, bis HidePleaseWait sie wegnimmt.
            if (!showPleaseWait)
                return;
            // A null message falls back to the default waiting text, so both parameterless
            // overloads show it.
            this.progressLoading1.ProgressText = message ?? "Bitte warten ...";
            // When showProgress is false the style stays as it was, so a bar style set by an
            // earlier progress call remains for later text-only calls.
            this.progressLoading1.ProgressBarStyle = showProgress ? ProgressLoading.ProgressStyle.ProgressBar : this.progressLoading1.ProgressBarStyle;
            this.progressLoading1.Visible = true;
            this.progressLoading1.BringToFront();
            this.progressLoading1.Refresh();
        }

        public void ShowPleaseWait(int progressCurrent, int progressTotal, bool showPleaseWait = true)
        {
            this.ShowPleaseWait(null, progressCurrent, progressTotal, showPleaseWait);
        }

        public void ShowPleaseWait(string message, int progressCurrent, int progressTotal, bool showPleaseWait = true)
        {
            // The maximum is set before the value, and the value is capped at the total, so for
            // example progressCurrent 12 with progressTotal 10 shows a full bar at 10.
            this.progressLoading1.ProgressBarMaximum = progressTotal;
            this.progressLoading1.ProgressBarValue = Math.Min(progressCurrent, progressTotal);
            this.ShowPleaseWait(message, showPleaseWait, true);
        }

        private void ShowNoDataLayer()
        {
            // Ohne Zeilen in der Datenquelle zeigt die Ebene "Keine Daten vorhanden" statt des leeren Grids.
            this.noDataLayer1.Visible = this.ShowNoDateLayer && this.CountTotal == 0;
            if (this.noDataLayer1.Visible)
                this.noDataLayer1.BringToFront();
        }
        #endregion

        #region Views
        public void SetDefaultView()
        {

        }

        public bool SetConditionalFormat(string columnKey, ConditionalFormats formatCollection)
        {
            // Returns false only when GridColumns is null or has no column for the key; otherwise
            // the formats are stored and applied and the result is true.
            bool success = true;
            // Die Regeln gelten im Grid (erste zutreffende Regel färbt die Zelle) und bleiben bei der Spalte,
            // bis die Ansicht gespeichert wird.
            GridColumn col = this.GridColumns == null ? null : this.GridColumns[columnKey];
            if (col == null)
                return false;
            // Stored before UpdateControl, so UpdateViewForSave and SetCurrentGridView with
            // keepGrid can read these formats back even if applying them throws.
            this._conditionalFormats[columnKey] = formatCollection;
            // The view column is rebuilt from the key, caption and the type mapping of
            // GetDataTypes, so for example a long column is passed as DataTypes.Int.
            formatCollection.UpdateControl(this.gridData, new Column(columnKey, col.Caption, GetDataTypes(col.DataType)));
            // Repaints the grid so cells pick up the new colouring at once.
            this.gridData.Refresh();
            return success;
        }

        public void SetUserEditableDetails(string columnKey, bool allowEditDetails)
        {
        }
        #endregion

        #region Text-Zoom
        /// <summary>
        /// Vergrößert die Schrift in allen Controls des Grids.
        /// </summary>
        public void TextZoomIn()
        {
        }

        /// <summary>
        /// Verkleinert die Schrift in allen Controls des Grids.
        /// </summary>
        public void TextZoomOut()
        {
        }

        /// <summary>
        /// Setzt die Schriftgröße auf den ursprünglich eingestellten Wert.
        /// </summary>
        public void TextZoomStandard()
        {
        }
        #endregion

        #region Controls
        public void AddControl(Control ctrl, ExtendInfo extInfo)
        {
            // Die Zusatzinfo: angeheftet rechts neben dem Grid, sonst schwebend in einem eigenen Fenster; Größe und Ort
            // kommen aus extInfo, Änderungen des Benutzers gehen dorthin zurück (ExtendControlInfos.XMLSave).
            this.ExtendControlInfos = extInfo ?? new ExtendInfo();
            this._extend = ctrl;
            // The pane is created with the control, but the code below places the control in its
            // own form or in pnlExtend.
            this._extPane = new DockableControlPane("Extend", ctrl.Text, ctrl);
            ctrl.Dock = DockStyle.Fill;
            // A stored width of 0 or less means no size was saved, so the control's own size is
            // used; otherwise the stored size wins.
            Size size = this.ExtendControlInfos.Size.Width > 0 ? this.ExtendControlInfos.Size : ctrl.Size;
            Control host;
            // A floated extension gets its own tool window owned by the grid's form, so it closes
            // and minimises with that form; StartPosition Manual makes the stored Location take
            // effect.
            if (this.ExtendControlInfos.Floated)
            {
                Form form = new Form { Text = ctrl.Text, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false,
                    StartPosition = FormStartPosition.Manual, Location = this.ExtendControlInfos.Location, Size = size };
                form.Controls.Add(ctrl);
                form.Show(this.FindForm());
                host = form;
            }
            else
            {
                // Docked on the right inside the grid with the chosen width; each call assigns a
                // new panel to pnlExtend and adds it to the grid's controls.
                this.pnlExtend = new System.Windows.Forms.Panel { Dock = DockStyle.Right, Width = size.Width };
                this.pnlExtend.Controls.Add(ctrl);
                this.Controls.Add(this.pnlExtend);
                host = this.pnlExtend;
            }
            this.ExtendedInfoPinned = this.ExtendControlInfos.Pinned;
            // Size and location changes of the host both go to Extend_SizeChanged, which writes
            // them back into ExtendControlInfos so they can be saved.
            host.SizeChanged += this.Extend_SizeChanged;
            host.LocationChanged += this.Extend_SizeChanged;
        }

        public ExtendInfo ExtendControlInfos { get; private set; }
        #endregion

        private void LoadAndSetCurrentView()
        {
            // Die Ansichten des Bandes über den Handler; ohne gespeicherte Ansicht bleiben die beiden festen Reiter.
            try
            {
                // A NotSupportedException from Load is swallowed, so the views already present
                // stay and the view choice below still runs.
                this._views.Load();
            }
            catch (NotSupportedException)
            {
            }
            // With more than two views the entry at index 2, the first after the two fixed ones,
            // becomes current; otherwise the view with the TabFirst caption is used, for example
            // Count 2 gives TabFirst and Count 5 gives _views[2].
            this._views.CurrentView = this._views.Count > 2 ? this._views[2] : this._views[BraraRio.Browser.Properties.Resources.TabFirst];
            // The layout is applied before the menu is built, so the menu marks the view that is
            // actually shown with "> ".
            this.SetCurrentGridView();
            this.CreateViewsMenu();
        }

        private void MergeViews(Views views, View view)
        {
        }

        private void SetCurrentGridView(bool keepGrid = false)
        {
            // keepGrid: die Spalten im Grid behalten ihre bedingten Formatierungen und Zusammenfassungen.
            Dictionary<string, string> summaries = keepGrid ? this.GridColumns.Cast<GridColumn>().ToDictionary(c => c.Key, c => SummaryFooter.GetSummarytext(c.originalColumn.Band, c.originalColumn)) : new Dictionary<string, string>();
            this.CreateUserDataColumns();
            // Applies the view's layout to both grids, using the column header placeholders.
            this._views.CurrentView.UpdateControl(this.gridData, this.gridFilter, this.ColHeaderPlaceholders);
            // Realigns the filter columns with the data columns after the view has changed
            // positions, widths and visibility.
            this.SetColumnWidths();
            // Die bedingten Formatierungen und Zusammenfassungen der Ansicht; Spalten ohne eigene verlieren die bisherigen.
            UltraGridBand band = this.gridData.DisplayLayout.Bands[0];
            foreach (GridColumn col in this.GridColumns)
            {
                Column column = this._views.CurrentView.Columns == null ? null : this._views.CurrentView.Columns.AllColumns.Find(c => c.Key == col.Key);
                ConditionalFormats formats;
                string summary;
                // Order of choice: with keepGrid and a stored entry the current formats stay;
                // otherwise the view column's formats are used; a column the view does not know
                // gets an empty ConditionalFormats, which replaces any earlier colouring.
                this.SetConditionalFormat(col.Key, keepGrid && this._conditionalFormats.TryGetValue(col.Key, out formats) ? formats : column == null ? new ConditionalFormats() : column.ConditionalFormats);
                // Same order for summaries: the text read before the switch, otherwise the view
                // column's summaries, otherwise null for a column the view does not know.
                SummaryFooter.SetSummaries(band, col.originalColumn, summaries.TryGetValue(col.Key, out summary) ? summary : column == null ? null : column.Summaries);
            }
        }

        private void ChangeExportMainTool()
        {
        }

        private void UpdateViewForSave()
        {
            // Das Layout des Grids in die aktuelle Ansicht: Reihenfolge, Breite, Sichtbarkeit, Filter, Sortierung, Format.
            UltraGridBand band = this.gridData.DisplayLayout.Bands[0];
            // A snapshot of the visible filter texts; hidden columns or columns without a filter
            // cell get an empty Filter below.
            Dictionary<string, string> filters = this.GetCurrentFilterSet;
            // The order of SortedColumns becomes SortIndex; for example sorting by Name and then
            // Date gives Name 0 and Date 1, and IndexOf gives -1 for every unsorted column.
            List<UltraGridColumn> sorted = band.SortedColumns.ToList();
            Columns columns = new Columns();
            foreach (UltraGridColumn col in band.Columns)
            {
                string filter;
                ConditionalFormats formats;
                // Each band column is written, hidden ones included, with DataTypes.NotSet instead
                // of the type mapping used elsewhere.
                columns.Add(new Column(col.Key, col.Header.Caption, DataTypes.NotSet)
                {
                    Position = col.Header.VisiblePosition, Width = col.Width, Hidden = col.Hidden, Format = col.Format,
                    Filter = filters.TryGetValue(col.Key, out filter) ? filter : "",
                    ConditionalFormats = this._conditionalFormats.TryGetValue(col.Key, out formats) ? formats : new ConditionalFormats(),
                    SortIndicator = (SortIndicator)col.SortIndicator, SortIndex = sorted.IndexOf(col),
                    Summaries = SummaryFooter.GetSummarytext(band, col)
                });
            }
            // Replaces the whole column list of the current view before KeepUserColumnFormulas
            // receives it; nothing is saved here, SaveViews calls Save afterwards.
            this._views.CurrentView.Columns = columns;
            this.KeepUserColumnFormulas(columns);
        }

        private void LoadView(string viewKey, bool showMsgOnDefaulView = true)
        {
            // Die Ansicht mit der Überschrift viewKey wird die aktuelle; ihre Filter ersetzen die der Filterzeile.
            View view = this._views[viewKey];
            if (view == null)
                return;
            // Filters are cleared and FilterData runs before the view changes, so the old filter
            // texts do not narrow the rows of the new view.
            this.ClearAllFilter();
            this._views.CurrentView = view;
            this.SetCurrentGridView();
            this.CreateViewsMenu();
        }

        private void SaveViews()
        {
            // Das Layout unter einem Namen speichern: der Name einer gespeicherten Ansicht überschreibt sie,
            // ein neuer legt eine eigene Ansicht an.
            using (ViewRename dialog = new ViewRename())
            {
                // Id 0 marks a view that was never saved, such as the fixed tabs, so the name box
                // starts empty for those and shows the caption only for saved views.
                dialog.NewCaption = this._views.CurrentView.Id != 0 ? this._views.CurrentView.Caption : "";
                // Cancelling returns inside the using block, so the dialog is disposed and neither
                // the views nor the menu change.
                if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
                    return;
                // A caption that matches a saved view overwrites that view; a new caption, or the
                // caption of an unsaved view, creates a new View with the current key, the user id
                // and a copy of the print settings.
                View view = this._views[dialog.NewCaption];
                if (view == null || view.Id == 0)
                {
                    view = new View(this._dataHandler, dialog.NewCaption, this._views.CurrentUserId, false) { Key = this._views.CurrentViewKey };
                    view.PrintView = this._views.CurrentView.PrintView.Copy(view);
                    this._views.Add(view);
                }
                // The view becomes current before UpdateViewForSave, because that method writes
                // the grid layout into CurrentView, and only then is it saved.
                this._views.CurrentView = view;
                this.UpdateViewForSave();
                view.Save(this.ColHeaderPlaceholders);
            }
            this.CreateViewsMenu();
        }

        private void FilterDerAktuellerViewMerken()
        {
        }
        #endregion

        #region Menus
        private static Bitmap GetColorIcon(Color backColor)
        {
            return null;
        }

        private void CreateContextMenu()
        {
        }

        private void ShowSummaryContextMenu(string colKey)
        {
        }

        private void ShowHeaderContextMenu(string colKey)
        {
            // Kontextmenü des Spaltenkopfs: bedingte Formatierung und Zusammenfassung dieser Spalte.
            this._headerColumnKey = colKey;
            ((PopupMenuTool)this.tbrManager.Tools[TOOL_SPALTE]).ShowPopup();
        }

        private void CreateViewsMenu()
        {
            // Menü "Ansichten": speichern, umbenennen, löschen, freigeben; darunter je Ansicht ein Eintrag, der sie lädt.
            if (this._builder == null || this._views == null)
                return;
            // The fixed tools are added only on the first call; later calls just update the
            // per-view entries and the enabled states.
            if (!this._builder.IsToolExist(TOOL_ANSICHTEN))
            {
                this._builder.AddToolbarTool(this.Name, TOOL_ANSICHTEN, "Ansichten", ToolBarBuilder.ToolType.PopUpMenu);
                this._builder.AddPopUpTool(TOOL_ANSICHTEN, TOOL_ANSICHT_SPEICHERN, "Ansicht speichern ...");
                this._builder.AddPopUpTool(TOOL_ANSICHTEN, TOOL_ANSICHT_UMBENENNEN, "Umbenennen ...");
                this._builder.AddPopUpTool(TOOL_ANSICHTEN, TOOL_ANSICHT_LOESCHEN, "Löschen");
                this._builder.AddPopUpTool(TOOL_ANSICHTEN, TOOL_ANSICHT_OEFFENTLICH, "Öffentlich ein/aus");
                this._builder.AddToolbarTool(this.Name, TOOL_SEITE_EINRICHTEN, "Seite einrichten");
                this._builder.AddToolbarTool(this.Name, TOOL_DRUCKVORSCHAU, "Druckvorschau");
                this._builder.AddToolbarTool(this.Name, TOOL_SPALTE_BERECHNET, "Berechnete Spalte ...");
            }
            PopupMenuTool menu = (PopupMenuTool)this.tbrManager.Tools[TOOL_ANSICHTEN];
            // Runs to the larger of the view count and the number of entries already present, so
            // leftover entries are hidden instead of removed; for example with entries 0 to 4 and
            // three views, 0 to 2 show, 3 and 4 are hidden, and the loop stops at 5.
            for (int i = 0; i < this._views.Count || menu.Tools.Exists(TOOL_ANSICHT + i); i++)
            {
                if (!menu.Tools.Exists(TOOL_ANSICHT + i))
                    this._builder.AddPopUpTool(TOOL_ANSICHTEN, TOOL_ANSICHT + i, "");
                ToolBase tool = menu.Tools[TOOL_ANSICHT + i];
                tool.InstanceProps.Visible = i < this._views.Count;
                // Only the first view entry starts a group, which puts a separator between the
                // fixed commands and the list of views.
                tool.InstanceProps.IsFirstInGroup = i == 0;
                if (i < this._views.Count)
                    tool.SharedProps.Caption = (this._views[i] == this._views.CurrentView ? "> " : "") + this._views[i].Caption
                        + (this._views[i].Id != 0 && this._views[i].IsPublic ? " (öffentlich)" : "");
            }
            // Renaming, deleting and publishing need a saved view, so these three tools are
            // disabled while an unsaved view with Id 0 is current.
            bool gespeichert = this._views.CurrentView.Id != 0;
            foreach (string key in new[] { TOOL_ANSICHT_UMBENENNEN, TOOL_ANSICHT_LOESCHEN, TOOL_ANSICHT_OEFFENTLICH })
                this.tbrManager.Tools[key].SharedProps.Enabled = gespeichert;
        }
        #endregion

        #region Tasks
        private void CheckMenuItemStates(Control focusedControl)
        {
        }

        private void HinweisAlleSpaltenAusgeblendet()
        {
        }

        internal void SelectRow(string columnKey, object value, int visiblePosition)
        {
        }

        internal void SetExternalFilter(string filter, bool allCols)
        {
        }

        internal void ClearAllFilter(bool onlyVisible = false)
        {
            // With onlyVisible, hidden columns keep their filter text, but GetCurrentFilterSet
            // reads only visible columns, so that text does not affect FilterData while the column
            // stays hidden.
            foreach (UltraGridColumn col in this.gridFilter.DisplayLayout.Bands[0].Columns)
                if (!onlyVisible || !col.Hidden)
                    col.FilterOperandEditor.Text = "";
            // Reruns the filter immediately, which also refreshes the counts and the status bar.
            this.FilterData();
        }

        private void InitDataView(ViewDataHandlerBase dataHandler)
        {
            // Datengrid an die Datenquelle; das Filtergrid bekommt je Spalte eine Textspalte gleichen Schlüssels,
            // in deren Filterzeile der Benutzer den Filter tippt.
            this.gridData.SetDataBinding(this._dataSource, this._dataMember);
            UltraGridBand band = this.gridData.DisplayLayout.Bands.Count > 0 ? this.gridData.DisplayLayout.Bands[0] : null;
            // Property and field are given the same collection instance.
            this.GridColumns = this._gridColumns = new GridColumnCollection(band == null ? null : band.Columns);
            this._filterTable = new DataTable(band == null ? "" : band.Key);
            if (band != null)
                foreach (UltraGridColumn col in band.Columns)
                    this._filterTable.Columns.Add(col.Key, typeof(string));
            // Rebinding gridFilter to the new table drops the previous filter cells, so filter
            // texts do not carry over to a new binding.
            this.gridFilter.SetDataBinding(this._filterTable, "");
            // A fresh Views object drops the previous views; only InitializeData loads them,
            // through LoadAndSetCurrentView.
            this._views = new Views(band == null ? "" : band.Key, dataHandler);
            // Applies the now empty filter set to the new binding, which resets _filterRows and
            // updates the counts.
            this.FilterData();
        }

        internal void UpdateInfoTexts()
        {
            // For example 25 rows with 10 visible give "10 von 25 Zeilen"; when all 25 are visible
            // the panel shows "25 Zeilen".
            this.CountTotal = this.gridData.Rows.Count;
            this.Count = this.gridData.Rows.VisibleRowCount;
            this.statusBar.Panels[PANEL_ZEILEN].Text = this.Count == this.CountTotal ? string.Format("{0} Zeilen", this.CountTotal)
                : string.Format("{0} von {1} Zeilen", this.Count, this.CountTotal);
            // Both column counts fall back to 0 before the first binding, when GridColumns is
            // still null.
            int columns = this.GridColumns == null ? 0 : this.GridColumns.Count;
            int visibleColumns = this.GridColumns == null ? 0 : this.GridColumns.GetVisibleColumns.Length;
            // The event carries all columns, visible columns, total rows, visible rows and the
            // number of non-empty filters, in that order.
            this.InfoChanged?.Invoke(this, new GridInformationEventArgs(columns, visibleColumns, this.CountTotal, this.Count, this.GetFilterCount(true)));
            // Runs last, so the no-data layer is decided on the CountTotal just written.
            this.ShowNoDataLayer();
        }

        internal void AddBlindSort(string colKey, SortIndicator sortIndicator)
        {
        }

        internal void HideColumn(string colKey)
        {
        }

        internal void ShowColumn(string colKey)
        {
        }

        private void ShowUserDefinedColumns()
        {
            // Der Dialog der berechneten Spalten über der aktuellen Ansicht. Aktuelle Spalte ist die berechnete
            // Spalte der Tabelle, sonst ein neuer interner Name; gesetzt wird sie, wenn der Dialog bereit ist.
            View view = this._views.CurrentView;
            // Called before the dialog opens, and the calculated columns of the view's key are
            // read right after it.
            this.CreateUserDataColumns();
            // The first calculated column of the view's key becomes the starting entry; with none,
            // the dialog gets the string "Berechnung" instead.
            object aktuelle = ExternColumns.GetInstance(view.Key).Cast<ExternColumn>().FirstOrDefault(c => c.Calc);
            using (UserColumn dialog = new UserColumn { View = view })
            {
                // Assigning through BeginInvoke from Shown delays the choice until the dialog has
                // finished showing; the lambdas capture dialog and aktuelle.
                dialog.Shown += (s, e) => dialog.BeginInvoke(new Action(() => dialog.CurrentDataRow = aktuelle ?? "Berechnung"));
                if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
                    return;
            }
            // Only after OK: the layout is applied again with keepGrid true, so existing
            // conditional formats and summaries survive the column change.
            this.SetCurrentGridView(true);
        }

        private void dialog_UserColumnAdded(GlobalColumnSettings column)
        {
        }

        private void dialog_UserColumnRemoved(GlobalColumnSettings column)
        {
        }

        internal void ShowViewConfigDialog()
        {
        }

        private void dialog_ViewChanged(View view)
        {
        }

        private void ShowViewManageDialog()
        {
            // Die aktuelle gespeicherte Ansicht umbenennen.
            View view = this._views.CurrentView;
            using (ViewRename dialog = new ViewRename())
            {
                dialog.NewCaption = view.Caption;
                // An unsaved view (Id 0) returns before the dialog is shown, and Cancel returns
                // without renaming; in both cases the menu is not rebuilt.
                if (view.Id == 0 || dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
                    return;
                view.Caption = dialog.NewCaption;
                view.Save(this.ColHeaderPlaceholders);
            }
            this.CreateViewsMenu();
        }

        /// <summary>
        /// Bearbeitet die bedingten Formatierungen der Spalte; mit OK färben sie die Zellen und kommen beim
        /// Speichern in die Ansicht.
        /// </summary>
        internal void ShowConditionalFormatDialog(string colKey)
        {
            // The key comes from the last header context menu, stored in _headerColumnKey.
            GridColumn col = this.GridColumns[colKey];
            ConditionalFormats formats;
            Column column = new Column(colKey, col.Caption, GetDataTypes(col.DataType))
            {
                ConditionalFormats = this._conditionalFormats.TryGetValue(colKey, out formats) ? formats.Copy() : new ConditionalFormats()
            };
            using (ConditionalFormatForm dialog = new ConditionalFormatForm { Column = column, DataTypeHandler = GetDataTypeHandler(col.DataType) })
                if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
                    this.SetConditionalFormat(colKey, column.ConditionalFormats);
        }

        /// <summary>
        /// Wählt die Zusammenfassungen der Spalte; die Fußzeile zeigt sie über die Zeilen, die der Filter durchlässt.
        /// </summary>
        internal void ShowSummaryDialog(string colKey)
        {
            UltraGridBand band = this.gridData.DisplayLayout.Bands[0];
            GridColumn col = this.GridColumns[colKey];
            using (SummaryForm dialog = new SummaryForm { DataTypeHandler = GetDataTypeHandler(col.DataType), SpalteName = col.Caption })
            {
                // The footer's current summaries prefill the dialog; OK writes the chosen ones
                // back to the footer, and they reach the view only through UpdateViewForSave when
                // it is saved.
                dialog.Summarytext = SummaryFooter.GetSummarytext(band, band.Columns[colKey]);
                if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
                    SummaryFooter.SetSummaries(band, band.Columns[colKey], dialog.Summarytext);
            }
        }

        private void LoadViewManagerDialog()
        {

        }

        private void ViewManager_OnLoadRequested(object sender, View viewToLoad)
        {
        }

        /// <summary>
        /// Exportiert die angezeigten Zeilen über den Exportdialog in die dort gewählte Datei;
        /// exportType ist die Art: CSV, HTML, Excel, XML oder Text (Einstellungen der aktuellen Ansicht).
        /// </summary>
        internal void ExportData(string exportType)
        {
            // A subscriber that sets Cancel stops the export before any exporter or dialog is
            // created.
            CancelEventArgs before = new CancelEventArgs();
            this.BeforeExport?.Invoke(this, before);
            if (before.Cancel)
                return;
            View view = this._views.CurrentView;
            IExportHandler exporter;
            ExportSettings settings;
            // Any other type falls to the default branch, so an unknown name such as "PDF" exports
            // as text with the view's TextExport settings.
            switch (exportType)
            {
                case "CSV": exporter = new ExportCSV(); settings = view.CSVExport; break;
                case "HTML": exporter = new ExportHTML(); settings = view.HTMLExport; break;
                case "Excel": exporter = new ExportExcel(); settings = view.ExcelExport; break;
                case "XML": exporter = new ExportXML(); settings = view.XMLExport; break;
                default: exporter = new ExportText(); settings = view.TextExport; break;
            }
            // Null settings become a new default object; otherwise the view's own settings object
            // is used, so the AllResults flag set next stays on the view.
            exporter.ExportSettings = settings ?? new ExportSettings();
            // Die Zeilen der Ansicht, die das Grid zeigt (nach Filter); ihre Spalten sind die des Grids.
            exporter.ExportSettings.AllResults = true;
            if (view.Columns == null)
                view.Columns = new Columns();
            // The export reads the live band-0 columns of gridData, so it follows the columns as
            // they are currently shown.
            view.Columns.GridColumns = this.gridData.DisplayLayout.Bands[0].Columns;
            using (frmExport dialog = new frmExport())
            {
                dialog.ExportHandler = exporter;
                dialog.ExportGrid = this.gridData;
                dialog.BandKey = this.gridData.DisplayLayout.Bands[0].Key;
                dialog.CurrentView = view;
                dialog.ShowDialog(this.FindForm());
            }
            // Recorded after the dialog closes, whatever its result, and AfterExport is raised in
            // the same way.
            view.LastExport = exportType;
            this.AfterExport?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Erzeugt die Suchmaske und zeigt sie an
        /// </summary>
        /// <param name="colKey"></param>
        internal void ShowSearchDialog(string colKey)
        {
            // The search dialog is modeless and not disposed here; dialog_CancelRequested detaches
            // its handlers and disposes it.
            frmSearch dialog = new frmSearch();
            dialog.GridColumns = this.gridData.DisplayLayout.Bands[0].Columns;
            // A null colKey falls back to the column of the previous search, and to null when
            // there has been none.
            dialog.CurrentColumn = colKey ?? (this._searchSafe == null ? null : this._searchSafe.ColumnKey);
            if (this._searchSafe != null)
                dialog.Needle = this._searchSafe.Needle;
            dialog.SearchRequested += this.dialog_SearchRequested;
            dialog.CancelRequested += this.dialog_CancelRequested;
            dialog.Show(this.FindForm());
        }

        /// <summary>
        /// Sucht ab der Zeile nach (rückwärts: vor) der aktiven Zeile bis zum Ende, dann vom anderen Ende
        /// bis zur aktiven Zeile, und wählt die gefundene Zeile aus.
        /// </summary>
        private void dialog_SearchRequested(object sender, EventArgs e)
        {
            frmSearch dialog = (frmSearch)sender;
            // Ignores an empty needle and any request that arrives while another search is still
            // running.
            if (this._inSearchRequest || dialog.Needle.Length == 0)
                return;
            this._inSearchRequest = true;
            try
            {
                this._searchSafe = new SearchSafe { Needle = dialog.Needle, ColumnKey = dialog.CurrentColumn, Backward = dialog.SearchBackward, ExactMatch = dialog.ExactMatch };
                int last = this.gridData.Rows.VisibleRowCount - 1;
                // Without an active row, start is -1 going forward or one past the last row going
                // backward, so the first pass covers every row and the second pass is empty.
                int start = this.gridData.ActiveRow == null ? (dialog.SearchBackward ? last + 1 : -1) : this.gridData.ActiveRow.VisibleIndex;
                string foundCol = null;
                // Two passes wrap round past the end and reach the active row last; for example
                // with 10 rows and active row 4, forward checks 5 to 9 then 0 to 4, backward
                // checks 3 to 0 then 9 to 4.
                UltraGridRow row = dialog.SearchBackward
                    ? this.CheckRowForSearch(start - 1, 0, true, dialog.CurrentColumn, dialog.Needle, dialog.ExactMatch, ref foundCol)
                        ?? this.CheckRowForSearch(last, start, true, dialog.CurrentColumn, dialog.Needle, dialog.ExactMatch, ref foundCol)
                    : this.CheckRowForSearch(start + 1, last, false, dialog.CurrentColumn, dialog.Needle, dialog.ExactMatch, ref foundCol)
                        ?? this.CheckRowForSearch(0, start, false, dialog.CurrentColumn, dialog.Needle, dialog.ExactMatch, ref foundCol);
                // The status panel shows the not-found message and is cleared on a hit, which also
                // overwrites any filter error text in that panel.
                this.statusBar.Panels[PANEL_FILTER].Text = row == null ? string.Format("\"{0}\" nicht gefunden", dialog.Needle) : "";
                if (row == null)
                    return;
                // foundCol was set by CheckRowForSearch, so the cell activated is the matching one
                // and not merely the first cell of the row.
                this.SetSearchPosition(row.Cells[foundCol], dialog);
                // Without an anchored window the dialog closes after a hit; with one it stays open
                // for the next search.
                if (!dialog.AnchorWindow)
                    this.dialog_CancelRequested(dialog, EventArgs.Empty);
            }
            finally
            {
                // Cleared in finally, so the not-found return and any exception also release the
                // guard.
                this._inSearchRequest = false;
            }
        }

        private void dialog_CancelRequested(object sender, EventArgs e)
        {
            frmSearch dialog = (frmSearch)sender;
            // Handlers are detached before Dispose, so a disposed dialog cannot call back into the
            // grid.
            dialog.SearchRequested -= this.dialog_SearchRequested;
            dialog.CancelRequested -= this.dialog_CancelRequested;
            dialog.Dispose();
        }

        /// <summary>
        /// Die erste Zeile von startVisibleIndex bis endVisibleIndex (rückwärts: abwärts), in der eine sichtbare
        /// Spalte (colKey, oder alle Spalten) den Text enthält (exactMatch: genau ist, ohne Groß-/Kleinschreibung);
        /// foundCol ist dann der Schlüssel der Spalte.
        /// </summary>
		private UltraGridRow CheckRowForSearch(int startVisibleIndex, int endVisibleIndex, bool backWard, string colKey, string needle, bool exactMatch, ref string foundCol)
		{
			for (int i = startVisibleIndex; backWard ? i >= endVisibleIndex : i <= endVisibleIndex; i += backWard ? -1 : 1)
			{
				// An index outside the visible rows, such as -1, returns null and is skipped, so
				// the loop bounds need not be checked beforehand.
				UltraGridRow row = this.gridData.Rows.GetRowAtVisibleIndex(i);
				if (row == null)
					continue;
				// Visible columns are checked in display order, so the leftmost matching column of
				// a row wins.
				foreach (UltraGridColumn col in row.Band.Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition))
				{
					// A colKey that does not exist in the band is ignored and every visible column
					// is searched.
					if (colKey != null && row.Band.Columns.Exists(colKey) && col.Key != colKey)
						continue;
					string text = row.Cells[col].Text ?? "";
					// Case is ignored using the current culture; for example needle "mül" matches
					// "Müller" by containment, while exact match needs the whole text "müller".
					if (exactMatch ? string.Equals(text, needle, StringComparison.CurrentCultureIgnoreCase)
						: text.IndexOf(needle, StringComparison.CurrentCultureIgnoreCase) >= 0)
					{
						foundCol = col.Key;
						return row;
					}
				}
			}
			return null;
		}

        /// <summary>Wählt die Zeile der Zelle aus und macht die Zelle aktiv; der Suchdialog bleibt davor.</summary>
        private void SetSearchPosition(UltraGridCell cell, Form dialog)
        {
            // Clears every other selection, so after a hit exactly one row is selected.
            this.gridData.Selected.Rows.Clear();
            cell.Row.Selected = true;
            cell.Activate();
            if (dialog.Visible)
                dialog.BringToFront();
        }

        /// <summary>Fragt nach einer Zeilennummer (1 bis Anzahl der angezeigten Zeilen) und geht dorthin.</summary>
        internal void ShowGoToRowDialog()
        {
            using (frmGoToRow dialog = new frmGoToRow())
            {
                // The maximum is at least 1, so the dialog gets a valid range even with no visible
                // rows.
                dialog.MaxValue = Math.Max(1, this.gridData.Rows.VisibleRowCount);
                dialog.MinValue = 1;
                if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
                    return;
                // Ohne Zeilen gibt es keine Zeile 1: die aktive Zeile bleibt.
                UltraGridRow row = this.gridData.Rows.GetRowAtVisibleIndex(dialog.UserInput - 1);
                if (row == null)
                    return;
                this.gridData.Selected.Rows.Clear();
                row.Selected = true;
                row.Activate();
            }
        }

        /// <summary>
        /// Shows the filter panel and moves the focus into the filter grid.
        /// </summary>
        public void ShowFilter()
        {
            this.FilterVisible = true;
            this.gridFilter.Focus();
        }

        private void FilterData()
        {
            // Jeder Filtertext geht durch den Datentyp-Handler seiner Spalte: abgewiesene Texte werden gemeldet,
            // die übrigen Bedingungen mit AND verbunden und auf die Zeilen der Datenquelle angewendet.
            List<string> conditions = new List<string>();
            List<string> errors = new List<string>();
            foreach (KeyValuePair<string, string> filter in this.GetCurrentFilterSet)
            {
                // Empty filter cells add no condition and no error.
                if (filter.Value.Length == 0)
                    continue;
                GridColumn col = this.GridColumns[filter.Key];
                // The handler follows the column's .NET type; bool and any type not listed get
                // DataTypeUnkown here.
                IDataTypeHandler handler = GetDataTypeHandler(col.DataType);
                // An error message from the handler is reported with the column caption and no
                // condition is built for that column.
                string error = handler.FilterValidate(filter.Value, col.Format);
                // The column name is wrapped in brackets, so names with spaces or special
                // characters are valid in a DataTable expression.
                string condition = string.IsNullOrEmpty(error) ? handler.FilterCondition("[" + col.Key + "]", col.Format) : null;
                if (!string.IsNullOrEmpty(error))
                    errors.Add(col.Caption + ": " + error);
                else if (!string.IsNullOrEmpty(condition))
                    conditions.Add(condition);
            }
            // Joining an empty list gives an empty string, which is what GetFilterText returns
            // when no filter is set.
            this._filterCondition = string.Join(" AND ", conditions);
            // Reset before evaluation, so with no valid conditions, or on a failing expression,
            // gridData_FilterRow lets every row through.
            this._filterRows = null;
            // The source table is taken from the first row's DataRowView; a source whose rows are
            // not DataRowView gets no filter set, and every row stays visible.
            DataRowView first = this.gridData.Rows.Count > 0 ? this.gridData.Rows[0].ListObject as DataRowView : null;
            if (conditions.Count > 0 && first != null)
            {
                // Die Bedingung ist SQL: ihre Zahlen haben den Punkt als Dezimalzeichen, wie auf dem Server. Sie wird
                // auf einer Kopie mit der invarianten Kultur ausgewertet (die Kultur der Daten bleibt).
                DataTable table = first.Row.Table, copy = table.Copy();
                // Table.Copy keeps the row order, so the index of a row in the copy equals its
                // index in the original, which the mapping below relies on.
                copy.Locale = System.Globalization.CultureInfo.InvariantCulture;
                try
                {
                    // Each row the copy selects is mapped back by index to the original row, so
                    // the set holds the rows that gridData's DataRowViews refer to.
                    this._filterRows = new HashSet<DataRow>(copy.Select(this._filterCondition).Select(r => table.Rows[copy.Rows.IndexOf(r)]));
                }
                catch (InvalidExpressionException ex)
                {
                    errors.Add(ex.Message);
                }
            }
            // Errors are joined with "; ", and an empty list clears the panel.
            this.statusBar.Panels[PANEL_FILTER].Text = string.Join("; ", errors);
            if (this.gridData.DisplayLayout.Bands.Count > 0)
                this.gridData.DisplayLayout.Bands[0].ColumnFilters.RefreshFilters();
            // Das Datengrid zeigt danach wieder ab der ersten Spalte.
            this.SetScrollPositions(InternalGrids.Data, 0, 0);
            // Counts are updated after the grid has refiltered, so the status bar shows the new
            // visible count.
            this.UpdateInfoTexts();
        }

        private bool SelectNextRowForCriteria(string colKey, string needle, bool backward)
        {
            return true;
        }

        private bool SelectNextRowWithDifferentValue(string colKey, bool backward)
        {
            return true;
        }

        private void ExportColumnWidths()
        {
        }

        private void SetViewStyle()
        {
        }

        private void RefreshAllFilterSets()
        {
        }
        #endregion

        #region Reaktion auf Forms-Events
        internal void ViewPortChange()
        {
        }

        internal void ViewPortChange(bool forced)
        {
        }
        /// <summary>
        /// Stellt fest, ob die angegebene Premiumfunktion verwendet werden kann
        /// </summary>
        /// <param name="featureName"></param>
        /// <returns>True, wenn das Feature verwendbar ist</returns>
        private bool TestCanUsePremiumFeature(string featureName)
        {
            bool result = true;
            return result;
        }

        /// <summary>
        /// Der Datentyp-Handler, der den Filtertext einer Spalte ihres .NET-Typs in eine SQL-Bedingung fasst.
        /// </summary>
        private static DataTypes GetDataTypes(Type type)
        {
            // Der Datentyp der Ansichtsspalte zum .NET-Typ, wie GetDataTypeHandler ihn einteilt.
            if (type == typeof(string))
                return DataTypes.String;
            if (type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte))
                return DataTypes.Int;
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
                return DataTypes.Double;
            if (type == typeof(DateTime))
                return DataTypes.Date;
            return type == typeof(bool) ? DataTypes.Boolean : DataTypes.NotSet;
        }

        private static IDataTypeHandler GetDataTypeHandler(Type type)
        {
            // Same grouping as GetDataTypes except that bool, nullable types and a null type all
            // fall through to DataTypeUnkown.
            if (type == typeof(string))
                return new DataTypeString(null);
            if (type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte))
                return new DataTypeInt(null);
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
                return new DataTypeDouble(null);
            if (type == typeof(DateTime))
                return new DataTypeDate(null);
            return new DataTypeUnkown(null);
        }

        private void SetColumnWidths()
        {
            // Die Spalten des Filtergrids stehen wie die des Datengrids: Reihenfolge, Sichtbarkeit, Breite.
            if (this._setColumnWidthIsActive || this.gridData.DisplayLayout.Bands.Count == 0 || this.gridFilter.DisplayLayout.Bands.Count == 0)
                return;
            this._setColumnWidthIsActive = true;
            this.gridFilter.BeginUpdate();
            foreach (UltraGridColumn col in this.gridData.DisplayLayout.Bands[0].Columns)
            {
                // Filter columns are matched by key, which works because InitDataView creates one
                // filter column per data column under the same key.
                UltraGridColumn filterCol = this.gridFilter.DisplayLayout.Bands[0].Columns[col.Key];
                if (filterCol == null)
                    continue;
                // Position, visibility and width are copied so each filter cell stands exactly
                // above its data column.
                filterCol.Header.VisiblePosition = col.Header.VisiblePosition;
                filterCol.Hidden = col.Hidden;
                filterCol.Width = col.Width;
            }
            // The flag is cleared only after EndUpdate, so filter events raised while the update
            // ends are still treated as alignment.
            this.gridFilter.EndUpdate();
            this._setColumnWidthIsActive = false;
        }

        private void SetScrollPositions(InternalGrids source, int position, int range)
        {
            if (this._setScrollPositionIsActive)
                return;
            this._setScrollPositionIsActive = true;
            // Das andere Grid zeigt ab derselben Spalte: erst ganz nach rechts, dann zurück bis zu der
            // Spalte, die an der Bildlaufposition beginnt (die Zelle, die CurrentCell wird, rückt ins Bild).
            DataGridView target = (source == InternalGrids.Data ? this.gridFilter : this.gridData).View;
            List<DataGridViewColumn> columns = target.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
            // Setting CurrentCell needs a row and a column, so an empty target grid is not
            // scrolled.
            if (target.RowCount > 0 && columns.Count > 0)
            {
                int left = 0;
                // Finds the first column whose right edge passes the scroll position; for example
                // with widths 100, 80 and 120 and position 150 the running sums are 100 and 180,
                // so the second column is chosen, and a position past the total falls back to the
                // first column.
                DataGridViewColumn first = columns.FirstOrDefault(c => (left += c.Width) > position) ?? columns[0];
                // DataGridView scrolls a new CurrentCell into view, so jumping to the last column
                // first and then back leaves the chosen column at the left edge instead of
                // somewhere inside the view.
                target.CurrentCell = target.Rows[0].Cells[columns[columns.Count - 1].Index];
                target.CurrentCell = target.Rows[0].Cells[first.Index];
            }
            // Released here so the next scroll of the source grid can align again.
            this._setScrollPositionIsActive = false;
        }
        #endregion

        #region Events
        #region *** GENERALS ****************************************************
        private void all_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void gridFilter_BeforeColRegionScroll(object sender, BeforeColRegionScrollEventArgs e)
        {
        }

        private void gridFilter_MouseEnterElement(object sender, UIElementEventArgs e)
        {
        }

        private void gridFilter_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
        }

        private void gridFilter_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void gridFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        internal void gridFilter_CellChange(object sender, CellEventArgs e)
        {
            // Every committed change in a filter cell reruns the whole filter at once.
            this.FilterData();
        }

        private void gridFilter_AfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            // Ein Text in der Filterzeile wurde übernommen (nicht: die Spalten wurden nur angeglichen).
            if (!this._setColumnWidthIsActive)
                this.gridFilter_CellChange(sender, null);
        }

        private void gridFilter_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void gridFilter_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
        }

        private void gridData_AfterColPosChanged2(object sender, AfterColPosChangedEventArgs e)
        {
        }

        private void gridData_AfterColRegionScroll(object sender, ColScrollRegionEventArgs e)
        {
            // Horizontal scrolling of the data grid is passed to the filter grid, keeping filter
            // cells above their columns.
            this.SetScrollPositions(InternalGrids.Data, e.ColScrollRegion.Position, e.ColScrollRegion.Width);
        }

        private void gridData_AfterColRegionSize(object sender, ColScrollRegionEventArgs e)
        {
            // A changed column scroll region realigns the filter columns.
            this.SetColumnWidths();
        }

        private void gridData_AfterRowActivate2(object sender, System.EventArgs e)
        {
        }

        private void gridData_AfterRowCollapsed(object sender, RowEventArgs e)
        {
        }

        private void gridData_AfterRowsDeleted(object sender, System.EventArgs e)
        {
        }

        private void gridData_AfterRowExpanded(object sender, RowEventArgs e)
        {
        }

        private void gridData_AfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            // Row filter changes on the data grid only refresh the counts and status text.
            this.UpdateInfoTexts();
        }

        private void gridData_AfterRowInsert(object sender, RowEventArgs e)
        {
        }

        private void gridData_AfterRowLayoutItemResized(object sender, AfterRowLayoutItemResizedEventArgs e)
        {
        }

        private void gridData_AfterRowRegionScroll(object sender, RowScrollRegionEventArgs e)
        {
        }

        private void gridData_AfterRowRegionSize(object sender, RowScrollRegionEventArgs e)
        {
        }

        private void gridData_AfterRowResize(object sender, RowEventArgs e)
        {
        }

        private void gridData_AfterSortChange2(object sender, BandEventArgs e)
        {
        }

        private void gridData_Error(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
        {
        }

        private void gridData_FilterRow(object sender, FilterRowEventArgs e)
        {
            // Die Zeile bleibt nur, wenn auch der Filter der Filterzeile sie durchlässt.
            if (this._filterRows != null && !e.RowFilteredOut)
            {
                // While a filter set exists, a row that is not a DataRowView is filtered out, and
                // a row another filter already hid stays hidden.
                DataRowView item = e.Row.ListObject as DataRowView;
                e.RowFilteredOut = item == null || !this._filterRows.Contains(item.Row);
            }
        }

        private void gridData_MouseEnterElement(object sender, UIElementEventArgs e)
        {
        }

        private void gridData_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
        }

        private void gridData_AfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            // Realigns the filter columns first, then raises the public event with the GridColumn
            // wrapper of the moved column.
            this.SetColumnWidths();
            this.AfterColPosChanged?.Invoke(this, this.GridColumns[e.Column.Key]);
        }

        private void gridData_BeforeColRegionScroll(object sender, BeforeColRegionScrollEventArgs e)
        {
        }

        private void gridData_Paint(object sender, PaintEventArgs e)
        {
        }

        private void gridData_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
        }

        private void gridData_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
        }

        private void gridData_CellChange(object sender, CellEventArgs e)
        {
        }

        private void gridData_AfterCellUpdate(object sender, CellEventArgs e)
        {
        }

        private void gridData_MouseUp(object sender, MouseEventArgs e)
        {
            // Rechtsklick auf einen Spaltenkopf öffnet dessen Kontextmenü.
            DataGridView.HitTestInfo hit = this.gridData.View.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Right && hit.Type == DataGridViewHitTestType.ColumnHeader)
                this.ShowHeaderContextMenu(((UltraGridColumn)this.gridData.View.Columns[hit.ColumnIndex].Tag).Key);
        }

        private void gridData_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void gridData_ClickCell(object sender, ClickCellEventArgs e)
        {
        }

        private void gridData_KeyDown(object sender, KeyEventArgs e)
        {
            // Strg+F: Suchen, Strg+G: Gehe zu Zeile.
            if (e.Control && e.KeyCode == Keys.F)
                this.ShowSearchDialog(this.gridData.ActiveCell == null ? null : this.gridData.ActiveCell.Column.Key);
            else if (e.Control && e.KeyCode == Keys.G)
                this.ShowGoToRowDialog();

        }

        private void gridData_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void gridData_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void gridData_MouseUp2(object sender, MouseEventArgs e)
        {
        }

        private void gridData_MouseDown2(object sender, MouseEventArgs e)
        {
        }

        private void gridData_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            // Die Zelle des Doppelklicks wird aktiv; der Doppelklick geht an die Abonnenten des Grids.
            this.gridData.ActiveCell = e.Cell;
            this.DoubleClick?.Invoke(this, EventArgs.Empty);
        }

        private void gridData_Enter(object sender, System.EventArgs e)
        {
        }

        internal void gridData_AfterSortChange(object sender, BandEventArgs e)
        {
            // Forwards sort changes of the data grid as the grid's own AfterSortChanged event.
            this.AfterSortChanged?.Invoke(this, EventArgs.Empty);
        }

        private void gridData_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
        }

        private void gridData_AfterCellActivate(object sender, System.EventArgs e)
        {
        }

        private void gridData_AfterRowActivate(object sender, System.EventArgs e)
        {
        }

        private void gridData_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
        }

        private void gridData_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Each row gets its corner markers whenever the grid initialises it.
            this.SetEcken(e.Row);
        }

        private void Row_SubObjectDisposed(SubObjectBase notifier)
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Also detaches from the static trimming settings, whose event would otherwise
                // keep this grid reachable and keep calling RefreshTextTrimmingAndMultilineCorner
                // on it after disposal.
                this.DestroyEventHandler();
                // Disposes the components container, which owns tbrManager because it was created
                // with this container.
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
        }

        private void tbrManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Named tools are handled by their key; export entries and view entries carry a suffix
            // and are handled in the default branch.
            switch (e.Tool.Key)
            {
                case TOOL_FILTER:
                    this.FilterVisible = !this.FilterVisible;
                    break;
                case TOOL_FILTER_LOESCHEN:
                    this.ClearAllFilter();
                    break;
                case TOOL_ANSICHT_SPEICHERN:
                    this.SaveViews();
                    break;
                case TOOL_ANSICHT_UMBENENNEN:
                    this.ShowViewManageDialog();
                    break;
                case TOOL_ANSICHT_LOESCHEN:
                    // The view's own Remove runs first, then it leaves the collection, and the
                    // TabFirst view is loaded, which also clears filters and rebuilds the menu.
                    this._views.CurrentView.Remove();
                    this._views.Remove(this._views.CurrentView);
                    this.LoadView(BraraRio.Browser.Properties.Resources.TabFirst);
                    break;
                case TOOL_SEITE_EINRICHTEN:
                    // Drucker, Papier, Ausrichtung und Ränder der Ansicht; mit "immer speichern" gleich in der gespeicherten Ansicht.
                    using (BraraRio.ApplicationBasics.PageSetupDialog.PageSetupDialogHH seite = new BraraRio.ApplicationBasics.PageSetupDialog.PageSetupDialogHH { PageSettings = this.PrintSettings.GetPageSettings(this), AlwaysPersist = this.PrintSettings.AlwaysPersist })
                        if (seite.ShowDialog(this.FindForm()) == DialogResult.OK)
                        {
                            this.PrintSettings.SetPageSettings(seite.PageSettings, seite.AlwaysPersist);
                            // Saved at once only when "always save" is checked and the current
                            // view is already saved; otherwise the page settings stay on the view
                            // until it is saved.
                            if (seite.AlwaysPersist && this._views.CurrentView.Id != 0)
                                this._views.CurrentView.Save(this.ColHeaderPlaceholders);
                        }
                    break;
                case TOOL_BEDINGTE_FORMATIERUNG:
                    // Uses the column whose header context menu was opened last.
                    this.ShowConditionalFormatDialog(this._headerColumnKey);
                    break;
                case TOOL_ZUSAMMENFASSUNG:
                    this.ShowSummaryDialog(this._headerColumnKey);
                    break;
                case TOOL_SPALTE_BERECHNET:
                    this.ShowUserDefinedColumns();
                    break;
                case TOOL_DRUCKVORSCHAU:
                    // The preview document is created from the current view's print settings each
                    // time, and the using block disposes the dialog.
                    using (PrintPreviewDialog vorschau = new PrintPreviewDialog { Document = this.PrintSettings.CreateDocument(this) })
                        vorschau.ShowDialog(this.FindForm());
                    break;
                case TOOL_ANSICHT_OEFFENTLICH:
                    // Toggles the flag, saves the view at once and rebuilds the menu so the
                    // "(öffentlich)" suffix follows.
                    this._views.CurrentView.IsPublic = !this._views.CurrentView.IsPublic;
                    this._views.CurrentView.Save(this.ColHeaderPlaceholders);
                    this.CreateViewsMenu();
                    break;
                case TOOL_SUCHEN:
                    this.ShowSearchDialog(this.gridData.ActiveCell == null ? null : this.gridData.ActiveCell.Column.Key);
                    break;
                case TOOL_GEHE_ZU_ZEILE:
                    this.ShowGoToRowDialog();
                    break;
                default:
                    // "Export:CSV" has the prefix length 6 plus the colon, so Substring(7) yields
                    // "CSV" for ExportData.
                    if (e.Tool.Key.StartsWith(TOOL_EXPORT + ":"))
                        this.ExportData(e.Tool.Key.Substring(TOOL_EXPORT.Length + 1));
                    // "Ansicht:2" yields index 2; the view at that index is loaded through its
                    // caption, because LoadView looks views up by caption.
                    if (e.Tool.Key.StartsWith(TOOL_ANSICHT))
                        this.LoadView(this._views[int.Parse(e.Tool.Key.Substring(TOOL_ANSICHT.Length))].Caption);
                    break;
            }
            // Raised after the switch for every tool key, with the key, the tool and the current
            // list object.
            this.ItemClicked?.Invoke(e.Tool.Key, e.Tool, this.ListObject);
        }

        private void tbrManager_ToolValueChanged(object sender, ToolEventArgs e)
        {
        }

        private void tbrManager_AfterToolDropdown(object sender, ToolDropdownEventArgs e)
        {
        }

        private void statusBar_MouseEnterElement(object sender, UIElementEventArgs e)
        {
        }

        private void statusBar_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
        }

        private void statusBar_PanelClick(object sender, PanelClickEventArgs e)
        {
        }

        private void statusBar_PanelDoubleClick(object sender, PanelClickEventArgs e)
        {
        }

        private void _timerFilter_Tick(object sender, EventArgs e)
        {
        }

        private void _timerExternFilter_Tick(object sender, EventArgs e)
        {
        }
        #endregion

        #region *** EXTEND TOOL BOX ****************************************************
        private void dckManager_AfterToggleDockState(object sender, Infragistics.Win.UltraWinDock.PaneEventArgs e)
        {
        }

        private void dckManager_AfterPaneButtonClick(object sender, PaneButtonEventArgs e)
        {
        }

        private void dckManager_PaneDisplayed(object sender, PaneDisplayedEventArgs e)
        {
        }

        private void dckManager_AfterHideFlyout(object sender, Infragistics.Win.UltraWinDock.ControlPaneEventArgs e)
        {
        }

        private void Extend_SizeChanged(object sender, System.EventArgs e)
        {
            // Size is stored for both hosts; location only for a floating form, because the docked
            // panel's location is relative to the grid.
            Control host = (Control)sender;
            this.ExtendControlInfos.Size = host.Size;
            if (host is Form)
                this.ExtendControlInfos.Location = host.Location;
        }
        #endregion

        #region *** HELP PROVIDER ****************************************************
        internal void HelpRequest(HelpRequestEventArgs e)
        {
        }
        #endregion

        #region *** TOOLTIP MAGEMENT ***
        private void timerToolTip_Tick(object sender, EventArgs e)
        {

        }

        private void timerToolTipAutoAus_Tick(object sender, EventArgs e)
        {

        }

        public void ToolTipCellHide()
        {
        }

        public void ToolTipCellShow(string textHTML)
        {
        }
        #endregion

        #region *** TextTrimming and Multiline ***
        private readonly Dictionary<string, Infragistics.Win.Appearance> _appearances = new Dictionary<string, Infragistics.Win.Appearance>();

        /// <summary>Wendet die (globalen) Einstellungen zu Textkürzung und Ecken-Markierung auf alle Zeilen an.</summary>
        public void RefreshTextTrimmingAndMultilineCorner()
        {
            TextTrimmingAndMultilineSettings s = DataGrid._trimmingSettings;
            // Ellipsis is set on the grid-wide cell appearance, so it applies to every cell at
            // once.
            this.gridData.DisplayLayout.Override.CellAppearance.TextTrimming = s.UseEllipsis ? TextTrimming.EllipsisCharacter : TextTrimming.None;
            // Each call builds new corner bitmaps and puts them on shared appearances; a null
            // image removes that marker.
            this.GetAppearance("EckeUeberlauf").Image = s.UseCornerOnTextOverflow ? GetEcke(s.CornerColorOnTextOverflow) : null;
            this.GetAppearance("EckeMehrzeilig").Image = s.UseCornerOnMultilineText ? GetEcke(s.CornerColorOnMultilineText) : null;
            // SetEcken copies the new images into each cell's appearance, because cells keep the
            // image they were given earlier.
            foreach (UltraGridRow row in this.gridData.Rows)
                this.SetEcken(row);
            // Repaints so the new trimming and markers show without waiting for the next paint.
            this.gridData.Refresh();
        }

        private const string TRIMMING_SECTION = "TextTrimmingAndMultiline";

        /// <summary>Die Einstellungen aus dem Profil des Programms; jede Änderung wird dort gespeichert.</summary>
        private static TextTrimmingAndMultilineSettings LoadTrimmingSettings()
        {
            var profil = new BraraRio.Shared.Profile.ProfileManager(BraraRio.Shared.Profile.ProfileTypes.XMLFile, "");
            var s = new TextTrimmingAndMultilineSettings
            {
                UseEllipsis = profil.GetValue(TRIMMING_SECTION, "UseEllipsis", false),
                UseCornerOnTextOverflow = profil.GetValue(TRIMMING_SECTION, "UseCornerOnTextOverflow", false),
                CornerColorOnTextOverflow = Color.FromArgb(profil.GetValue(TRIMMING_SECTION, "CornerColorOnTextOverflow", Color.Empty.ToArgb())),
                UseCornerOnMultilineText = profil.GetValue(TRIMMING_SECTION, "UseCornerOnMultilineText", false),
                CornerColorOnMultilineText = Color.FromArgb(profil.GetValue(TRIMMING_SECTION, "CornerColorOnMultilineText", Color.Empty.ToArgb()))
            };
            // Every property change is written straight back to the profile; colours are stored as
            // ARGB integers, which FromArgb turns back into colours on the next load.
            s.PropertyChanged += (sender, e) =>
            {
                // Looks the property up by the reported name, so PropertyName must be the name of
                // a public property of the settings class.
                object wert = typeof(TextTrimmingAndMultilineSettings).GetProperty(e.PropertyName).GetValue(s);
                profil.SetValue(TRIMMING_SECTION, e.PropertyName, wert is Color ? ((Color)wert).ToArgb() : wert);
            };
            return s;
        }

        /// <summary>Markiert die Zellen einer Zeile mit mehrzeiligem oder zu breitem Text mit der Ecke.</summary>
        private void SetEcken(UltraGridRow row)
        {
            foreach (UltraGridCell cell in row.Cells)
            {
                // A null cell text counts as empty, which gets no marker.
                string text = cell.Text ?? string.Empty;
                object ecke = null;
                // A line break takes precedence over overflow, so a cell gets at most one marker.
                if (text.IndexOf('\n') >= 0)
                    ecke = this.GetAppearance("EckeMehrzeilig").Image;
                else if (cell.Column.Width > 0 && TextRenderer.MeasureText(text, this.gridData.Font).Width > cell.Column.Width)
                    ecke = this.GetAppearance("EckeUeberlauf").Image;
                // Assigning null clears a marker from a cell whose text no longer qualifies.
                cell.Appearance.Image = ecke;
            }
        }

        public Infragistics.Win.Appearance GetAppearance(string name)
        {
            Infragistics.Win.Appearance appearance;
            // Appearances are created on first request and kept per grid instance under their
            // name, so later calls get the same object.
            if (!this._appearances.TryGetValue(name, out appearance))
                this._appearances[name] = appearance = new Infragistics.Win.Appearance();
            return appearance;
        }

        /// <summary>Kleines Dreieck für die rechte obere Ecke einer Zelle in der angegebenen Farbe.</summary>
        public static Bitmap GetEcke(Color backColor)
        {
            // A 6 by 6 bitmap filled with a triangle from the top-left over the top-right to the
            // bottom-right corner; the caller owns the bitmap.
            Bitmap bmp = new Bitmap(6, 6);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush brush = new SolidBrush(backColor))
                g.FillPolygon(brush, new[] { new Point(0, 0), new Point(6, 0), new Point(6, 6) });
            return bmp;
        }

        private void _trimmingSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Every grid subscribed to the shared settings refreshes here, so one change updates
            // all open grids.
            this.RefreshTextTrimmingAndMultilineCorner();
        }
        #endregion

        #region *** NoData-Layer ***
        private void noDataLayer1_Click(object sender, EventArgs e)
        {
        }

        private void noDataLayer1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void noDataLayer1_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void noDataLayer1_VisibleChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region *** Time Management ***
        private void TimeSpanHH_DefaultChanged()
        {
        }
        #endregion

        #region *** InfragisticsColor ***
        /// <summary>
        /// Browsable(false) hides this from the property grid and Hidden keeps the designer from
        /// writing it into InitializeComponent code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image BackgroundImage { get { return base.BackgroundImage; } set { base.BackgroundImage = value; } }

        /// <summary>
        /// Declared with new, so a call through a Control reference reaches Control.Cursor instead
        /// of this property.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Cursor Cursor { get { return base.Cursor; } set { base.Cursor = value; } }

        /// <summary>
        /// Overridden only to carry the designer attributes; the behaviour is the base property's.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Font Font { get { return base.Font; } set { base.Font = value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override RightToLeft RightToLeft { get { return base.RightToLeft; } set { base.RightToLeft = value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AllowDrop { get { return base.AllowDrop; } set { base.AllowDrop = value; } }

        /// <summary>
        /// Declared with new, so setting Enabled through a Control or UserControl reference
        /// bypasses this property.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }

        /// <summary>
        /// Declared with new, with the same effect for calls through a base reference.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ImeMode ImeMode { get { return base.ImeMode; } set { base.ImeMode = value; } }
        #endregion
        #endregion
        #endregion

        #region Komponenten-Designer generierter Code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel content;
        /// <summary>
        /// Internal, so other classes in this assembly can reach the data grid directly.
        /// </summary>
        internal Infragistics.Win.UltraWinGrid.UltraGrid gridData;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbrManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DataGrid_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DataGrid_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DataGrid_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DataGrid_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _DataGridAutoHideControl;
        private Infragistics.Win.UltraWinDock.UltraDockManager dckManager;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _DataGridUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _DataGridUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _DataGridUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _DataGridUnpinnedTabAreaRight;
        private System.Windows.Forms.Panel pnlExtend;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        /// <summary>
        /// Internal like gridData; its filter row is the source of every filter text FilterData
        /// reads.
        /// </summary>
        internal Infragistics.Win.UltraWinGrid.UltraGrid gridFilter;
        private BraraRio.CtrlLib.ProgressLoading progressLoading1;
        private System.Windows.Forms.Label lblDummy;
        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.Panel panelData;
        private NoDataLayer noDataLayer1;

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.content = new System.Windows.Forms.Panel();
            this.panelData = new System.Windows.Forms.Panel();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.gridData = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gridFilter = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.tbrManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.progressLoading1 = new BraraRio.CtrlLib.ProgressLoading();
            this.noDataLayer1 = new NoDataLayer();
            this.SuspendLayout();
            //
            // gridData: die Zeilen der Datenquelle, nur zum Lesen
            //
            this.gridData.Name = "gridData";
            this.gridData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridData.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.gridData.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            //
            // gridFilter: nur die Filterzeile über den Spalten des Datengrids
            //
            this.gridFilter.Name = "gridFilter";
            this.gridFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFilter.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.gridFilter.View.ColumnHeadersVisible = false;
            this.gridFilter.View.ScrollBars = System.Windows.Forms.ScrollBars.None;
            //
            // panelFilter, panelData, content
            //
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFilter.Height = this.gridFilter.View.RowTemplate.Height + 3;
            this.panelFilter.Controls.Add(this.gridFilter);
            this.progressLoading1.Name = "progressLoading1";
            this.progressLoading1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressLoading1.Visible = false;
            this.noDataLayer1.Name = "noDataLayer1";
            this.noDataLayer1.Visible = false;
            this.panelData.Name = "panelData";
            this.panelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelData.Controls.Add(this.gridData);
            this.panelData.Controls.Add(this.noDataLayer1);
            this.panelData.Controls.Add(this.progressLoading1);
            this.content.Name = "content";
            this.content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.content.Controls.Add(this.panelData);
            this.content.Controls.Add(this.panelFilter);
            //
            // statusBar: Anzahl der Zeilen und Meldungen des Filters
            //
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.Add(PANEL_ZEILEN);
            this.statusBar.Panels.Add(PANEL_FILTER).Spring = true;
            //
            // DataGrid: die Werkzeugleiste des tbrManager kommt oben dazu (InitializeEx)
            //
            this.Controls.Add(this.content);
            this.Controls.Add(this.statusBar);
            this.tbrManager.DockWithinContainer = this;
            this.Name = "DataGrid";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }
        #endregion

        #region Intern
        /// <summary>
        /// Starts at 1, so default(InternalGrids), which is 0, matches neither named grid.
        /// </summary>
        private enum InternalGrids { Data = 1, Filter = 2};
        #endregion
    }
}
