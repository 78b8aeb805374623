using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using ListControl = Infragistics.Win.UltraWinGrid.UltraCombo;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using BraraRio.Shared;
using BraraRio.CtrlLib;
using BraraRio.ApplicationBasics;
using BraraRio.ApplicationBasics.Layout;
using Size = System.Drawing.Size;
using HorizontalAlign = Infragistics.Win.HAlign;

namespace BraraRio.Browser {
    /// <summary>The possible summary types for a summary column.</summary>
    public enum SummaryTypes {
        /// <summary>
        /// None is the first member and so the default value of an unset SummaryTypes field.
        /// </summary>
        None,
        Anzahl,
        Summe,
        Durchschnitt,
        Minimum,
        Maximum,
        AnzahlEindeutig
    }

    /// <summary>Position of an image in the cell.</summary>
    public enum Alignment {
        /// <summary>No image is displayed in the cell.</summary>
        None,
        /// <summary>Left of the text.</summary>
        Left,
        /// <summary>Centered within the text.</summary>
        Center,
        /// <summary>Right of the text.</summary>
        Right
    };

    /// <summary>Origin of a column's content.</summary>
    public enum ContentOriginType {
        /// <summary>
        /// Database is the first member and therefore the default when no origin is set explicitly.
        /// </summary>
        Database,
        Formula
    }

    /// <summary>Supported datatypes.</summary>
    public enum DataTypes {
        /// <summary>
        /// NotSet is the default value, so a column whose type was never assigned reads as NotSet
        /// rather than as a real type.
        /// </summary>
        NotSet,
        Boolean,
        Currency,
        Date,
        Double,
        Int,
        String,
        TimeSpan,
        /// <summary>new: 24.06.2009, wie TimeSpan, aber einzelner Spitzenwert</summary>
        SingleTimeSpan,
        /// <summary>Bild; ohne Formel und Ausgabeformat.</summary>
        Image
    }

    /// <summary>Modus of grid view synchronisation in Multiview (see UV Browser).</summary>
    public enum ViewSynchMode {
        /// <summary>View synch switched off</summary>
        ohneSynch,
        /// <summary>View synch with Question, if view is not available in new list</summary>
        SynchMitMeldung,
        /// <summary>View synch without question, if view is not available in new list (default view is selected)</summary>
        SynchOhneMeldung
    };

    /// <summary>View Sort Indicator.</summary>
    public enum SortIndicator {
        /// <summary>No sort is performed.</summary>
        None,
        /// <summary>The data in the column is sorted in ascending order.</summary>
        Ascending,
        /// <summary>The data in the column is sorted in descending order.</summary>
        Descending
    }

    /// <summary>Layout des Ausdrucks</summary>
    public enum PageLayouts {
        /// <summary>
        /// Automatic is the only layout that does not fix the orientation; the choice is left to
        /// whoever reads these settings.
        /// </summary>
        Portrait,
        Landscape,
        Automatic
    }

    /// <summary>borders of table used for printing</summary>
    public enum PrintTableBorders {
        /// <summary>
        /// None is the default value of this enum, so unset print settings mean no table borders.
        /// </summary>
        None,
        All,
        BelowHeader,
        Bottom,
        Box,
        BoxedColumns,
        BoxedRows,
        ColTopBottom,
        Columns,
        Rows,
        Top,
        TopBottom
    }

    /// <summary>
    /// Shape of System.ComponentModel.PropertyDescriptor, plus GetDepedencies for dynamic row
    /// columns.
    /// </summary>
    internal interface IBrowserDataRowDynamicColPropertyDescriptor {
        Type ComponentType { get; }
        Type PropertyType { get; }
        string Name { get; }
        void SetValue(object component, object value);
        object GetValue(object component);
        void ResetValue(object component);
        bool CanResetValue(object component);
        bool IsReadOnly { get; }
        bool ShouldSerializeValue(object component);
        /// <summary>
        /// Returns the names of what this column depends on; the list may be empty, so callers
        /// should not rely on it holding entries.
        /// </summary>
        List<string> GetDepedencies();
    }

    /// <summary>Specialized datagrid for use by BrowserComponent.</summary>
    public interface IDataGrid {

        /// <summary>
        /// The events are declared without a shared base type, so each consumer subscribes to
        /// exactly the delegate it needs.
        /// </summary>
        event EventHandler OptionsRequest;
        event CellMouseOverEventHandler AfterCellMouseLeave;
        event CellMouseOverEventHandler AfterCellMouseOver;
        event CellChangeEventHandler AfterCellValueChanged;
        event BeforeEnterEditModeEventHandler BeforeEnterEditMode;
        event BeforeExitEditModeEventHandler BeforeExitEditMode;
        event EventHandler AfterSortChanged;
        event SummaryMouseOverEventHandler AfterSummaryMouseLeave;
        event SummaryMouseOverEventHandler AfterSummaryMouseOver;
        event EventHandler<CellKeyPressEventArgs> CellKeyDown;
        event ViewsContextMenuRefresh ViewContextMenuRefresh;
        /// <summary>
        /// DoubleClick and DoubleClick2 are separate events with different handler types;
        /// subscribing to one does not deliver the other.
        /// </summary>
        event EventHandler DoubleClick;
        event GridDoubleClickEventHandler DoubleClick2;
        event GridClickEventHandler CellClick;
        event InfoChangedHandler InfoChanged;
        event ItemClickEventHandler ItemClicked;
        event KeyEventHandler KeyDown;
        event RowInitializedEventHandler RowInitialized;
        event EventHandler RowSelected;
        event ToolEventHandler ToolValueChanged;
        event EventHandler AfterViewSwitch;
        event EventHandler ListLoaded;
        event AfterScrollHandler AfterScroll;
        event AfterColPosChangedHandler AfterColPosChanged;
        event EventHandler ExtendedInfoVisibilityChanged;
        event EventHandler ExtendedInfoFlowedIn;
        event EventHandler ExtendedInfoFlowedOut;
        event HeaderTooltipExtInfoRequestDelegate HeaderTooltipExtInfoRequest;
        event EventHandler BeforeInitializeData;
        bool ColumnHeadersVisible { get; set; }
        ExternColumns Columns { get; set; }
        string ContextMenuToolName { get; }
        bool ContextMenuEnabled { get; set; }
        /// <summary>
        /// Count and CountTotal are separate values; only the implementation decides whether
        /// filtering makes them differ.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// CurrentRow returns a Hashtable, so values are looked up by key and cast by the caller.
        /// </summary>
        Hashtable CurrentRow { get; }
        GridColumn CurrentCol { get; }
        int CountTotal { get; }
        DataRow CurrentRowObject { get; }
        Cursor Cursor { get; set; }
        string DataMember { get; set; }
        object DataSource { get; set; }
        bool ExtendAllColumns { get; set; }
        bool ExtendLastColumn { get; set; }
        bool FilterVisible { get; set; }
        bool FullRowSelect { get; set; }
        /// <summary>
        /// withPreFilter chooses whether pre-filters are included in the count.
        /// </summary>
        int GetFilterCount(bool withPreFilter);
        string GetFilterText();
        /// <summary>
        /// Looks up the index of the row whose value in columnKey matches value; what is returned
        /// when nothing matches is left to the implementation.
        /// </summary>
        int GetIndexOf(string columnKey, object value);
        GridColumnCollection GridColumns { get; }
        GridRowCollection GridRows { get; }
        /// <summary>disable ListLockMode, to enable header menu to unlock listview</summary>
        void HidePleaseWait();
        bool HighlightSelectedRow { get; set; }
        bool HighlightSelectedCell { get; set; }
        /// <summary>
        /// showPleaseWait defaults to true, so callers get the wait overlay unless they pass false.
        /// </summary>
        void InitializeData(ViewDataHandlerBase dataHandler, bool showPleaseWait=true);
        object ListObject { get; }
        /// <summary>
        /// Indexes follow the grid's row order, so after sorting or filtering the same index can
        /// refer to a different object.
        /// </summary>
        object ListObjectFromIndex(int index);
        void MoveFirst();
        void MoveLast();
        void MoveNext();
        void MovePrevious();
        bool MultiSelect { get; set; }
        /// <summary>Settings used for printing.</summary>
        PrintView PrintSettings { get; }
        bool ScrollBars { get; set; }
        GridRowCollection SelectedGridRows { get; }
        /// <summary>Set the grid layout for printing.</summary>
        /// <param name="isPrinting">True if printing, false if not.</param>
        void SetGridForPrinting(bool isPrinting);
        /// <summary>Set the grid layout for exporting.</summary>
        /// <param name="isExporting">True if exporting, false if not.</param>
        void SetGridForExporting(bool isExporting);
        /// <summary>enable ListLockMode</summary>
        void ShowPleaseWait(bool showPleaseWait=true);
        /// <summary>enable ListLockMode</summary>
        /// <param name="message">message in please wait message</param>
        void ShowPleaseWait(string message, bool showPleaseWait=true);
        /// <summary>enable ListLockMode with progress</summary>
        void ShowPleaseWait(int progressCurrent, int progressTotal, bool showPleaseWait=true);
        /// <summary>enable ListLockMode with progress</summary>
        /// <param name="message">message in please wait message</param>
        void ShowPleaseWait(string message, int progressCurrent, int progressTotal, bool showPleaseWait=true);
        bool Sortable { get; set; }
        bool StatusBarVisible { get; set; }
        UltraStatusPanelsCollection StatusPanels { get; }
        ViewStyles Style { get; set; }
        ToolBarBuilder ToolbarBuilder { get; }
        bool ViewsEnabled { get; set; }
        bool ViewsConfigEnabled { get; set; }
        bool AllowDefineColumns { get; set; }
        GridRowCollection VisibleRows { get; }
        int VisibleRowsCount { get; }
        bool WordWrap { get; set; }
        /// <summary>Common property for all grids.</summary>
        bool UseWordWrapAtFirstTime { get; set; }
        /// <summary>
        /// RestorePersistedFilters and PersistViewChanges are counterparts: one reapplies stored
        /// filter state and the other stores the current view state.
        /// </summary>
        void RestorePersistedFilters();
        void PersistViewChanges();
        bool ExportEnabled { get; set; }
        string ExportFilePathDefault { get; set; }
        bool ExportFilePathIsFixed { get; set; }
        bool ToolTipEnabled { get; set; }
        bool ToolTipOnFilterEnabled { get; set; }
        ToolTipHH ToolTipManager { get; }
        void AddControl(Control ctrl, ExtendInfo extInfo);
        ExtendInfo ExtendControlInfos { get; }
        bool ExtendedInfoHidden { get; set; }
        bool ExtendedInfoPinned { get; set; }
        Font Font { get; set; }
        Hashtable ColHeaderPlaceholders { get; set; }
        /// <summary>
        /// Although named like a method, this is a read-only property returning a dictionary from
        /// string to string.
        /// </summary>
        Dictionary<string, string> GetCurrentFilterSet { get; }
        string ListTitle { get; set; }
        string ViewTitle { get; }
        void SetDefaultView();
        /// <summary>
        /// The bool result reports whether the format was applied to columnKey.
        /// </summary>
        bool SetConditionalFormat(string columnKey, ConditionalFormats formatCollection);
        void SetUserEditableDetails(string columnKey, bool allowEditDetails);
        bool IsVerticalScrollBarVisible { get; }
        bool IsHorizontalScrollBarVisible { get; }
        PerformAction PerformActionHelper { get; }
        bool IsListLoaded { get; }
        void ToolTipCellShow(string textHTML);
        void ToolTipCellHide();
        bool IsSummaryVisible { get; }
        int SummaryRowHeight { get; }
        int HeaderRowHeight { get; }
        void TextZoomIn();
        void TextZoomOut();
        void TextZoomStandard();
        ViewPortInfo ViewPortInfo { get; }
        /// <summary>
        /// BeginUpdate and EndUpdate should be called in pairs so that grid updates are resumed.
        /// </summary>
        void BeginUpdate();
        void EndUpdate();
    }

    /// <summary>Methods expected by BrowserComponent with explicit options for all Datatypes.</summary>
    internal interface IDataTypeHandler {
        /// <summary>Default horizontal alignment.</summary>
        BraraRio.Browser.Column.Alignments DefaultAlignment { get; }

        /// <summary>Default format Definition of datatype (as string).</summary>
        string DefaultFormat { get; }

        /// <summary>Flag if filtering is available for this type.</summary>
        bool FilterAvailable { get; }

        /// <summary>Flag if filtering was changed.</summary>
        bool FilterChanged { get;}

        /// <summary>Called if filtering is resetted.</summary>
        void FilterClear();

        /// <summary>Condition to check a datarow with the filter.</summary>
        /// <param name="field">Column key of value to check.</param>
        /// <param name="curFormat">Current Format String of column.</param>
        /// <returns>Format string to be used by GridColumn.</returns>
        string FilterCondition(string field, string curFormat);

        /// <summary>Description of the filter condition or empty.</summary>
        string FilterTooltip { get; }

        /// <summary>Check the value of the inputted text. Returns empty if ok, otherwise error message.</summary>
        /// <param name="inputText">Text to be checked.</param>
        /// <param name="curFormat">Current Format String of column.</param>
        /// <returns>Empty or error message.</returns>
        string FilterValidate(string inputText, string curFormat);

        /// <summary>Flag if formatting is available for this type.</summary>
        bool FormatAvailable { get; }

        /// <summary>Name of the data type, shown in dialog titles.</summary>
        string Caption { get; }

        /// <summary>The text shown in the formatting column displaystyle field.</summary>
        string FormatText { get; }

        /// <summary>The string, that describes this formatting settings.</summary>
        string FormatTooltip { get; }

        /// <summary>The value shown in the grid's cell displaystyle field.</summary>
        object FormatValue { get; }

        /// <summary>A list of choosable format values.</summary>
        ArrayList FormatValues { get; }

        /// <summary>Get the formatting text to display by control.</summary>
        /// <param name="formatText">Input Format</param>
        /// <param name="error">return error message if available.</param>
        /// <returns>Formatting String to be passed to control in PrintForm.</returns>
        string GetFormatDisplayText(string formatText, ref string error);

        /// <summary>Flag if sorting is available for this type.</summary>
        /// <remarks>Usually all types return true.</remarks>
        bool SortAvailable { get; }

        /// <summary>Flag, if a filter is set (by condition).</summary>
        bool FilterSet { get; }

        /// <summary>Flag, if summary is available for this type.</summary>
        bool SummaryAvailable { get; }

        /// <summary>Get the summary text to display by control.</summary>
        /// <param name="summaryText">Input Summary</param>
        /// <returns>Summary text to be passed to control in PrintForm.</returns>
        string GetSummaryDisplayText(string summaryText);

        /// <summary>The formatting string to display the summary result.</summary>
        /// <param name="summaryText">Input Summary Setting</param>
        /// <param name="curFormat">The current cell format string</param>
        /// <returns>Formating String to be passed to control in PrintForm.</returns>
        string GetSummaryFormatString(string summaryText, string curFormat);

        /// <summary>The selected summary type in Summary Menu Item.</summary>
        string SummaryText { get; }

#region ---   SUMMARY LISTS   ---

        /// <summary>List of possible summary texts to display in context menu.</summary>
        ArrayList SummaryExamples { get; }

        /// <summary>List of possible summary values to map into summary texts in context menu.</summary>
        ArrayList SummaryValues { get; }

#endregion
        /// <summary>
        /// Identifies the help topic requested for this data type.
        /// </summary>
        HelpRequestEventArgs.HelpRequests HelpRequestID { get; }
    }

    /// <summary>
    /// Export reports progress through StatusHandler, and Cancel may be set while Export runs.
    /// </summary>
    internal interface IExportHandler {
        /// <summary>Receiver of the export progress.</summary>
        IExportStatus StatusHandler { set; }

        /// <summary>Export the current view to an Excel file.</summary>
        /// <param name="gridData">The file source.</param>
        bool Export(UltraGrid gridData, string bandKey, View view);

        /// <summary>Flag if a file has been saved.</summary>
        bool FileAvailable { get; }

        /// <summary>File filter for FileOpen dialog.</summary>
        /// <param name="delimiter">the delimiter between name and extension in file filter</param>
        string FileFilter(string delimiter);

        /// <summary>Settings used for export.</summary>
        ExportSettings ExportSettings { get; set; }

        /// <summary>
        /// Path of the most recently written file; read it together with FileAvailable.
        /// </summary>
        string CurrentFilePath { get; }

        /// <summary>Error message on last save.</summary>
        string ErrMessage { get; }

        /// <summary>Caption of filter</summary>
        string Caption { get; }

        /// <summary>
        /// Settable from outside so that a running export can be asked to stop.
        /// </summary>
        bool Cancel { get; set; }
    }

    /// <summary>Callback methods for real time check of export performance.</summary>
    internal interface IExportStatus {
        /// <summary>
        /// Both members are write-only: the export handler sets MaximumRows first and then sets
        /// CurrentRow repeatedly as it progresses.
        /// </summary>
        int MaximumRows { set; }
        int CurrentRow { set; }
    }
}
