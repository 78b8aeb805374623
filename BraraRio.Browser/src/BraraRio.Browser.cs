/*
 * Holds the settings of one grid view and stores them through a handler: colors, column layout,
 * export and print settings, owner and sharing. The database handler reads, writes and deletes
 * these records with the stored procedures ViewRetrieve, ViewPersist and ViewDelete. Loading runs
 * View.LoadData, then the handler's SetFilter and LoadData, then XMLLoad on the first row's
 * Configuration string. Saving runs XMLSave, copies the values into the handler and calls
 * PersistData, then reads the id and timestamps back. UpdateControl applies the column layout to
 * an UltraGrid and its filter grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using BraraRio.CtrlLib;
using BraraRio.DataCrownCap;
using BraraRio.Shared;

using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
  /// <summary>
  /// One grid view: display colors, column layout, export settings and the metadata of its stored
  /// record. Copies made with Copy or Merge share the Columns, PrintView and DataHandler objects by
  /// reference.
  /// </summary>
  internal class View
  {
    /// <summary>
    /// The color fields are set by no constructor, so they start as default(Color), which is
    /// Color.Empty; ResetColors relies on that. Copy and Merge do not carry them over.
    /// </summary>
    public Color RowColorFore;
    public Color RowColorBack;
    public Color RowColorForeAlternate;
    public Color RowColorBackAlternate;
    public Color RowColorForeActive;
    public Color RowColorBackActive;
    public Color CellColorForeActive;
    public Color CellColorBackActive;
    public Color BorderColor;
    public Color SummaryColorBack;
    public Color SummaryCellColorForeActive;
    public Color SummaryCellColorBackActive;
    /// <summary>
    /// ResetColors does not touch the hottrack flag or the two hottrack colors.
    /// </summary>
    public bool UseHottrack;
    public Color HottrackCellForeColor;
    public Color HottrackCellBackColor;

    /// <summary>
    /// The handler is shared, not owned: Copy and Merge pass on the same instance, and LoadData and
    /// Save change its current-record properties.
    /// </summary>
    private ViewDataHandlerBase _dataHandler;
    private ExportSettings _csvExport;
    private ExportSettings _textExport;
    private ExportSettings _htmlExport;
    private ExportSettings _excelExport;
    private ExportSettings _xmlExport;
    private string _guid;
    private Columns _columns;
    private PrintView _printView;
    private string _caption;
    private string _key;
    private int _id;
    private int _filterTimer;
    private int _userIdCreated;
    private int _userIdUpdated;
    private DateTime _created;
    private DateTime _updated;
    private bool _showSummary;
    private bool _showSummarySymbols;
    private bool _showColFormatInTooltip;
    private bool _isPublic;
    private bool _isLocked;
    private string _description;
    private bool _useWordWrap;
    private string _lastExport;
    private string _copyFromName;
    private int _copyFromID;
    private ViewSynchMode _synchMode;
    private DataGrid.PermissionLevels _visibleLevel;
    private int _fontSize;
    private int _vAlign;

    /// <summary>
    /// Leaves the handler, the export settings, PrintView and Columns null, so Copy and Merge on
    /// such a view fail when they copy the export settings. XMLLoad's Merge replaces all of them.
    /// </summary>
    public View()
    {
      this._showSummary = false;
      this._showSummarySymbols = false;
      this._showColFormatInTooltip = false;
      this._isPublic = false;
      this._isLocked = false;
      this._description = "";
      this._useWordWrap = false;
      this._lastExport = "";
      this._copyFromName = "";
      this._synchMode = ViewSynchMode.ohneSynch;
      this._visibleLevel = DataGrid.PermissionLevels.Level0;
    }

    /// <summary>
    /// Only this constructor creates the five export settings and a PrintView bound to this view,
    /// which Copy, Merge and XMLSave need.
    /// </summary>
    public View(ViewDataHandlerBase dataHandler, string caption, int userIdCreated, bool isPublic) : this()
    {
      this._dataHandler = dataHandler;
      this._caption = caption;
      this._userIdCreated = userIdCreated;
      this._isPublic = isPublic;
      this._csvExport = new ExportSettings(true, true);
      this._textExport = new ExportSettings(true, true);
      this._htmlExport = new ExportSettings(true, false, true);
      this._excelExport = new ExportSettings(true, false, true, true);
      this._xmlExport = new ExportSettings();
      this._printView = new PrintView(this);
    }

    /// <summary>
    /// Liest die Ansicht über den Handler (nach ihrer Id) und übernimmt die gespeicherte Konfiguration.
    /// False ohne Handler oder wenn der Handler nichts liefert.
    /// </summary>
    public bool LoadData()
    {
      if (this.DataHandler == null)
        return false;
      ViewDataHandlerBase handler = this.DataHandler;
      // SetFilter clears the handler's cursor and sets the wanted view id before the query runs.
      handler.SetFilter(this.Id);
      // The count check is needed because the database handler's LoadData also returns true for an
      // empty result.
      if (!handler.LoadData() || handler.Count == 0)
        return false;
      // An empty configuration counts as loaded: XMLSave writes "" for a view without columns, so
      // nothing is merged. Otherwise XMLLoad's Merge overwrites nearly every property, including
      // DataHandler, Id, Caption and Key.
      bool geladen = string.IsNullOrEmpty(handler.Configuration) || this.XMLLoad(handler.Configuration);
      // Die gespeicherte Konfiguration kennt den Handler nicht; Kennung und Freigabe stehen in der Zeile.
      this.DataHandler = handler;
      this.Id = handler.Identifier;
      this.IsPublic = handler.IsPublic;
      this.UserIdCreated = handler.UserIdCreated;
      // Merge took the loaded view's PrintView by reference; this builds a copy from it with this
      // view as the argument.
      this.PrintView = this.PrintView.Copy(this);
      return geladen;
    }

    public ViewDataHandlerBase DataHandler
    {
      get
      {
        return this._dataHandler;
      }
      set
      {
        this._dataHandler = value;
      }
    }

    public ExportSettings CSVExport
    {
      get
      {
        return this._csvExport;
      }
      set
      {
        this._csvExport = value;
      }
    }

    public ExportSettings TextExport
    {
      get
      {
        return this._textExport;
      }
      set
      {
        this._textExport = value;
      }
    }

    public ExportSettings HTMLExport
    {
      get
      {
        return this._htmlExport;
      }
      set
      {
        this._htmlExport = value;
      }
    }

    public ExportSettings ExcelExport
    {
      get
      {
        return this._excelExport;
      }
      set
      {
        this._excelExport = value;
      }
    }

    public ExportSettings XMLExport
    {
      get
      {
        return this._xmlExport;
      }
      set
      {
        this._xmlExport = value;
      }
    }

    public string GUID
    {
      get
      {
        return this._guid;
      }
      set
      {
        this._guid = value;
      }
    }

    public Columns Columns
    {
      get
      {
        return this._columns;
      }
      set
      {
        this._columns = value;
      }
    }

    public PrintView PrintView
    {
      get
      {
        return this._printView;
      }
      set
      {
        this._printView = value;
      }
    }

    public string Caption
    {
      get
      {
        return this._caption;
      }
      set
      {
        this._caption = value;
      }
    }

    public string Key
    {
      get
      {
        return this._key;
      }
      set
      {
        this._key = value;
      }
    }

    public int Id
    {
      get
      {
        return this._id;
      }
      set
      {
        this._id = value;
      }
    }

    public int FilterTimer
    {
      get
      {
        return this._filterTimer;
      }
      set
      {
        this._filterTimer = value;
      }
    }

    public int UserIdCreated
    {
      get
      {
        return this._userIdCreated;
      }
      set
      {
        this._userIdCreated = value;
      }
    }

    public int UserIdUpdated
    {
      get
      {
        return this._userIdUpdated;
      }
      set
      {
        this._userIdUpdated = value;
      }
    }

    public DateTime Created
    {
      get
      {
        return this._created;
      }
      set
      {
        this._created = value;
      }
    }

    public DateTime Updated
    {
      get
      {
        return this._updated;
      }
      set
      {
        this._updated = value;
      }
    }

    public bool ShowSummary
    {
      get
      {
        return this._showSummary;
      }
      set
      {
        this._showSummary = value;
      }
    }

    public bool ShowSummarySymbols
    {
      get
      {
        return this._showSummarySymbols;
      }
      set
      {
        this._showSummarySymbols = value;
      }
    }

    public bool ShowColFormatInTooltip
    {
      get
      {
        return this._showColFormatInTooltip;
      }
      set
      {
        this._showColFormatInTooltip = value;
      }
    }

    public bool IsPublic
    {
      get
      {
        return this._isPublic;
      }
      set
      {
        this._isPublic = value;
      }
    }

    public bool IsLocked
    {
      get
      {
        return this._isLocked;
      }
      set
      {
        this._isLocked = value;
      }
    }

    public string Description
    {
      get
      {
        return this._description;
      }
      set
      {
        this._description = value;
      }
    }

    public bool UseWordWrap
    {
      get
      {
        return this._useWordWrap;
      }
      set
      {
        this._useWordWrap = value;
      }
    }

    public string LastExport
    {
      get
      {
        return this._lastExport;
      }
      set
      {
        this._lastExport = value;
      }
    }

    public string CopyFromName
    {
      get
      {
        return this._copyFromName;
      }
      set
      {
        this._copyFromName = value;
      }
    }

    public int CopyFromID
    {
      get
      {
        return this._copyFromID;
      }
      set
      {
        this._copyFromID = value;
      }
    }

    public ViewSynchMode SynchMode
    {
      get
      {
        return this._synchMode;
      }
      set
      {
        this._synchMode = value;
      }
    }

    public DataGrid.PermissionLevels VisibleLevel
    {
      get
      {
        return this._visibleLevel;
      }
      set
      {
        this._visibleLevel = value;
      }
    }

    public int FontSize
    {
      get
      {
        return this._fontSize;
      }
      set
      {
        this._fontSize = value;
      }
    }

    public int VAlign
    {
      get
      {
        return this._vAlign;
      }
      set
      {
        this._vAlign = value;
      }
    }

    /// <summary>
    /// Produces a new view with the same settings. The five export settings are copied with their
    /// own Copy. Columns, PrintView and DataHandler stay shared references, so a layout change on
    /// the copy also reaches the original. The color fields keep the parameterless constructor's
    /// defaults.
    /// </summary>
    public View Copy()
    {
      View view = new View();
      view.DataHandler = this.DataHandler;
      view.CSVExport = this.CSVExport.Copy();
      view.TextExport = this.TextExport.Copy();
      view.HTMLExport = this.HTMLExport.Copy();
      view.ExcelExport = this.ExcelExport.Copy();
      view.XMLExport = this.XMLExport.Copy();
      view.GUID = this.GUID;
      view.Columns = this.Columns;
      view.PrintView = this.PrintView;
      view.Caption = this.Caption;
      view.Key = this.Key;
      view.Id = this.Id;
      view.FilterTimer = this.FilterTimer;
      view.UserIdCreated = this.UserIdCreated;
      view.Created = this.Created;
      view.UserIdUpdated = this.UserIdUpdated;
      view.Updated = this.Updated;
      view.ShowSummary = this.ShowSummary;
      view.ShowSummarySymbols = this.ShowSummarySymbols;
      view.ShowColFormatInTooltip = this.ShowColFormatInTooltip;
      view.IsPublic = this.IsPublic;
      view.IsLocked = this.IsLocked;
      view.Description = this.Description;
      view.UseWordWrap = this.UseWordWrap;
      view.LastExport = this.LastExport;
      view.CopyFromName = this.CopyFromName;
      view.CopyFromID = this.CopyFromID;
      view.SynchMode = this.SynchMode;
      view.VisibleLevel = this.VisibleLevel;
      view.FontSize = this.FontSize;
      view.VAlign = this.VAlign;
      return view;
    }

    /// <summary>
    /// Overwrites every property of this view with the values of original, with the same sharing
    /// rules as Copy. The public color and hottrack fields stay unchanged. XMLLoad uses it to take
    /// in a deserialized view.
    /// </summary>
    public void Merge(View original)
    {
      this.DataHandler = original.DataHandler;
      this.CSVExport = original.CSVExport.Copy();
      this.TextExport = original.TextExport.Copy();
      this.HTMLExport = original.HTMLExport.Copy();
      this.ExcelExport = original.ExcelExport.Copy();
      this.XMLExport = original.XMLExport.Copy();
      this.GUID = original.GUID;
      this.Columns = original.Columns;
      this.PrintView = original.PrintView;
      this.Caption = original.Caption;
      this.Key = original.Key;
      this.Id = original.Id;
      this.FilterTimer = original.FilterTimer;
      this.UserIdCreated = original.UserIdCreated;
      this.Created = original.Created;
      this.UserIdUpdated = original.UserIdUpdated;
      this.Updated = original.Updated;
      this.ShowSummary = original.ShowSummary;
      this.ShowSummarySymbols = original.ShowSummarySymbols;
      this.ShowColFormatInTooltip = original.ShowColFormatInTooltip;
      this.IsPublic = original.IsPublic;
      this.IsLocked = original.IsLocked;
      this.Description = original.Description;
      this.UseWordWrap = original.UseWordWrap;
      this.LastExport = original.LastExport;
      this.CopyFromName = original.CopyFromName;
      this.CopyFromID = original.CopyFromID;
      this.SynchMode = original.SynchMode;
      this.VisibleLevel = original.VisibleLevel;
      this.FontSize = original.FontSize;
      this.VAlign = original.VAlign;
    }

    /// <summary>
    /// Deletes the stored record by Id through the handler. The in-memory view stays as it is, and
    /// without a handler nothing happens.
    /// </summary>
    public void Remove()
    {
      if (this.DataHandler != null)
        this.DataHandler.DeleteView(this.Id);
    }

    /// <summary>
    /// Resetting is left to Columns. A view without columns returns at once.
    /// </summary>
    public void Reset()
    {
      if (this.Columns == null)
        return;
      this.Columns.Reset();
    }

    /// <summary>
    /// A fresh View carries Color.Empty in every color field, so this sets the twelve row, cell,
    /// border and summary colors to Color.Empty.
    /// </summary>
    public void ResetColors()
    {
      View defaultValues = new View();
      this.RowColorFore = defaultValues.RowColorFore;
      this.RowColorBack = defaultValues.RowColorBack;
      this.RowColorForeAlternate = defaultValues.RowColorForeAlternate;
      this.RowColorBackAlternate = defaultValues.RowColorBackAlternate;
      this.RowColorForeActive = defaultValues.RowColorForeActive;
      this.RowColorBackActive = defaultValues.RowColorBackActive;
      this.CellColorForeActive = defaultValues.CellColorForeActive;
      this.CellColorBackActive = defaultValues.CellColorBackActive;
      this.BorderColor = defaultValues.BorderColor;
      this.SummaryColorBack = defaultValues.SummaryColorBack;
      this.SummaryCellColorForeActive = defaultValues.SummaryCellColorForeActive;
      this.SummaryCellColorBackActive = defaultValues.SummaryCellColorBackActive;
    }

    /// <summary>
    /// Writes Id, Caption, Key, IsPublic and Description into the handler, serializes the layout
    /// and persists it. IsLocked, SynchMode, VisibleLevel and the copy source are not assigned
    /// here, so PersistData sends whatever the handler already holds for them. Without a handler
    /// nothing is stored.
    /// </summary>
    public void Save(Hashtable placeHolders)
    {
      if (this.DataHandler != null)
      {
        this.DataHandler.Identifier = this.Id;
        this.DataHandler.Caption = this.Caption;
        this.DataHandler.Key = this.Key;
        this.DataHandler.IsPublic = this.IsPublic;
        this.DataHandler.Description = this.Description;
        // The stored name is always the caption.
        this.DataHandler.Name = this.Caption;
        this.DataHandler.Configuration = this.XMLSave(placeHolders);
        // The result of PersistData is not checked; the read-back below runs either way.
        this.DataHandler.PersistData();
        // A new record gets its id here: the database handler sends Identifier 0 and receives the
        // id from the procedure. The timestamps and user ids are not refreshed by the database
        // handler's PersistData, so they come from the row it read last.
        this.Id = this.DataHandler.Identifier;
        this.Created = this.DataHandler.Created;
        this.Updated = this.DataHandler.Updated;
        this.UserIdCreated = this.DataHandler.UserIdCreated;
        this.UserIdUpdated = this.DataHandler.UserIdUpdated;
      }
    }

    /// <summary>Die Zeilen des Grids, in dem die Ansicht zuletzt angezeigt wurde.</summary>
    internal RowsCollection GridRows { get; private set; }

    /// <summary>Anzahl der Zeilen der Ansicht.</summary>
    public int Rows
    {
      // Stays 0 until UpdateControl has recorded a grid.
      get { return this.GridRows == null ? 0 : this.GridRows.Count; }
    }

    /// <summary>
    /// Legt das Layout der Ansicht auf das Grid: Reihenfolge, Breite, Sichtbarkeit, Format und Sortierung der
    /// Spalten, die Filtertexte auf die Filterzeile. Eine Ansicht ohne Spalten (Default) lässt das Grid, wie es ist.
    /// </summary>
    public void UpdateControl(UltraGrid dataGrid, UltraGrid filterGrid, Hashtable placeHolders)
    {
      // The rows are recorded before the early return, so Rows also works for a default view.
      this.GridRows = dataGrid.Rows;
      // Default being false also guarantees that Columns is not null for the loop below.
      if (this.Default || dataGrid.DisplayLayout.Bands.Count == 0)
        return;
      UltraGridBand band = dataGrid.DisplayLayout.Bands[0];
      // If the filter grid has no band, filter texts are skipped.
      UltraGridBand filterBand = filterGrid.DisplayLayout.Bands.Count > 0 ? filterGrid.DisplayLayout.Bands[0] : null;
      // Clearing every indicator first leaves sort arrows only on columns that the view sorts.
      foreach (UltraGridColumn col in band.Columns)
        col.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.None;
      // Ordered by SortIndex, so the grid receives sort indicators in ascending sort order.
      // Columns with a negative SortIndex come first and get no indicator, for example SortIndex
      // -1, 0, 2 sets indicators on the second and third only.
      foreach (Column column in System.Linq.Enumerable.OrderBy(this.Columns.AllColumns, c => c.SortIndex))
      {
        UltraGridColumn col = band.Columns[column.Key];
        if (col == null)
          continue;
        col.Header.VisiblePosition = column.Position;
        // A stored width of 0 or less keeps the grid's current width.
        if (column.Width > 0)
          col.Width = column.Width;
        col.Hidden = column.Hidden;
        col.Format = column.Format;
        if (column.SortIndex >= 0)
          col.SortIndicator = (Infragistics.Win.UltraWinGrid.SortIndicator) column.SortIndicator;
        if (filterBand != null && filterBand.Columns.Exists(column.Key))
          filterBand.Columns[column.Key].FilterOperandEditor.Text = column.Filter;
      }
      // Keeps the grid's column collection on Columns, so later layout reads can refer to the live
      // grid.
      this.Columns.GridColumns = band.Columns;
    }

    /// <summary>
    /// Deserializes a stored configuration and merges the first view resource it contains into this
    /// one. Every later resource is passed to ViewManager.Instance.Create without being merged.
    /// With no resources nothing changes and the result is true. Any exception makes the result
    /// false. If the exception comes after the first merge, the merged values stay in place.
    /// </summary>
    public bool XMLLoad(string xml)
    {
      bool loaded = true;
      try
      {
        RM.common common = (RM.common) ViewSerializer.Default.loads(typeof (RM.common), xml);
        bool firstViewMerged = false;
        foreach (ResourceNode resourceNode in ViewSerializer.Default.getAll(typeof (RM.view), common))
        {
          if (!firstViewMerged)
            this.Merge(ViewManager.Instance.Create(resourceNode));
          else
            ViewManager.Instance.Create(resourceNode);
          firstViewMerged = true;
        }
      }
      catch (Exception)
      {
        loaded = false;
      }
      return loaded;
    }

    /// <summary>
    /// Serializes this view with ViewSerializer. A view without columns yields "", which LoadData
    /// later treats as a configuration with nothing to merge.
    /// </summary>
    public string XMLSave(Hashtable placeHolders)
    {
      if (this.Columns == null || this.Columns.AllColumns == null)
        return "";
      RM.common common = ViewSerializer.Default.createcommon(this);
      // Only the XML export settings are written into the first resource, by reference into its
      // exportSettings field; the other export formats are left to createcommon.
      if (common.manager.resource.Length > 0 && common.manager.resource[0] != null)
        this.XMLExport.PopulateResource(ref common.manager.resource[0].exportSettings);
      return ViewSerializer.Default.saves(common);
    }

    /// <summary>
    /// True when the view has no columns; UpdateControl then leaves the grid untouched.
    /// </summary>
    public bool Default
    {
      get
      {
        return this.Columns == null || this.Columns.Count == 0;
      }
    }

    /// <summary>
    /// Die Formeln der berechneten Spalten der Ansicht für DataTableDynamic, unter dem Tabellennamen (Key).
    /// </summary>
    public Dictionary<string, DataColumnDynamicList> DynamicSettings
    {
      get
      {
        DataColumnDynamicList spalten = new DataColumnDynamicList();
        if (this.Columns != null)
          foreach (Column column in this.Columns.AllColumns)
            if (column.Calc)
              spalten.Add(new DataColumnDynamic(column.Key, BraraRio.ApplicationBasics.Data.DataUtils.ToDynamicFormula(column.Formula)));
        // Always one entry, keyed by Key or by "" when Key is null. The list holds only the
        // columns flagged Calc and is empty if there are none.
        return new Dictionary<string, DataColumnDynamicList> { { this.Key ?? "", spalten } };
      }
    }

    /// <summary>
    /// The only rule applied here is that a locked view cannot be changed.
    /// </summary>
    public bool IsChangeable
    {
      get
      {
        return !this.IsLocked;
      }
    }

    /// <summary>
    /// Searches the handler's user list in order and returns the first user whose ID matches. With
    /// no handler or no match it returns a new, empty ViewUser, never null.
    /// </summary>
    public ViewUser GetViewUser(int id)
    {
      if (this.DataHandler != null)
      {
        IEnumerator<ViewUser> enumerator = ((IEnumerable<ViewUser>) this.DataHandler.UsersList).GetEnumerator();
        while (enumerator.MoveNext())
        {
          ViewUser current = enumerator.Current;
          if (current.ID == id)
            return current;
        }
      }
      return new ViewUser();
    }
  }

  /// <summary>
  /// Database-backed handler: the properties hold the current record of ViewRetrieve, and what
  /// View.Save assigns goes to the ViewPersist parameters.
  /// </summary>
  public class ViewDataHandlerDatabase : ViewDataHandlerBase
  {
    /// <summary>
    /// Database connection passed to every SqlBuilder this handler creates.
    /// </summary>
    private Main _dbo;
    /// <summary>
    /// Result of ViewRetrieve. It is null after ClearProperties until LoadData runs, so Count,
    /// MoveNext and MoveFirst need LoadData first.
    /// </summary>
    private DataTable _viewsTable;
    /// <summary>
    /// Row index of the current record, or -1 when the result is empty; ReadRow copies that row
    /// into the properties.
    /// </summary>
    private int _currentIndex;
    private int _id;
    private string SQL;
    private string _key;
    private bool _isPublic;
    private string _name;
    private string _configuration;
    private int _userIdCreated;
    private DateTime _created;
    private int _userIdUpdated;
    private DateTime _updated;
    private int _copyFromID;
    private string _copyFromName;
    private string _description;
    private bool _isLocked;
    private ViewSynchMode _synchMode;
    private DataGrid.PermissionLevels _visibleLevel;

    /// <summary>
    /// Handler über die Datenbank dbo (DataCrownCap.Main): die Ansichten des Bandes viewKey für den Benutzer user.
    /// </summary>
    public ViewDataHandlerDatabase(Main dbo, ViewUser user, string viewKey, List<ViewUser> usersList) : base(user, viewKey, usersList)
    {
      this._dbo = dbo;
    }

    public override int Identifier
    {
      get
      {
        return this._id;
      }
      set
      {
        this._id = value;
      }
    }

    public override int UserId
    {
      get
      {
        return this.CurrentUser.ID;
      }
    }

    /// <summary>
    /// Falls back to the base class's view key only while _key is null. ReadRow turns a DBNull
    /// ViewKey into "", so after a read the fallback no longer applies.
    /// </summary>
    public override string Key
    {
      get
      {
        return this._key ?? this.CurrentViewKey;
      }
      internal set
      {
        this._key = value;
      }
    }

    public override bool IsPublic
    {
      get
      {
        return this._isPublic;
      }
      set
      {
        this._isPublic = value;
      }
    }

    public override string Name
    {
      get
      {
        return this._name;
      }
      set
      {
        this._name = value;
      }
    }

    public override string Configuration
    {
      get
      {
        return this._configuration;
      }
      set
      {
        this._configuration = value;
      }
    }

    public override int UserIdCreated
    {
      get
      {
        return this._userIdCreated;
      }
      set
      {
        this._userIdCreated = value;
      }
    }

    public override DateTime Created
    {
      get
      {
        return this._created;
      }
      set
      {
        this._created = value;
      }
    }

    public override int UserIdUpdated
    {
      get
      {
        return this._userIdUpdated;
      }
      set
      {
        this._userIdUpdated = value;
      }
    }

    public override DateTime Updated
    {
      get
      {
        return this._updated;
      }
      set
      {
        this._updated = value;
      }
    }

    public override int CopyFromID
    {
      get
      {
        return this._copyFromID;
      }
      set
      {
        this._copyFromID = value;
      }
    }

    public override string CopyFromName
    {
      get
      {
        return this._copyFromName;
      }
      set
      {
        this._copyFromName = value;
      }
    }

    public override string Description
    {
      get
      {
        return this._description;
      }
      set
      {
        this._description = value;
      }
    }

    public override bool IsLocked
    {
      get
      {
        return this._isLocked;
      }
      set
      {
        this._isLocked = value;
      }
    }

    public override ViewSynchMode SynchMode
    {
      get
      {
        return this._synchMode;
      }
      set
      {
        this._synchMode = value;
      }
    }

    public override DataGrid.PermissionLevels VisibleLevel
    {
      get
      {
        return this._visibleLevel;
      }
      set
      {
        this._visibleLevel = value;
      }
    }

    /// <summary>
    /// Prepares for a new query by dropping the previous result and resetting the row index.
    /// </summary>
    public override void ClearProperties()
    {
      this.SQL = "EXEC ViewRetrieve";
      this._viewsTable = (DataTable) null;
      this._currentIndex = 0;
    }

    public override void SetFilter(int id)
    {
      this.ClearProperties();
      this._id = id;
    }

    /// <summary>
    /// Runs ViewRetrieve for the current user and the filtered id and loads the first row into the
    /// properties. The result is true whenever a table came back, even with no rows.
    /// </summary>
    public override bool LoadData()
    {
      SqlBuilder sqlBuilder = new SqlBuilder(this._dbo);
      sqlBuilder.SqlName = "ViewRetrieve";
      sqlBuilder.Parameters.Add((object) "@UserId", (object) this.UserId);
      sqlBuilder.Parameters.Add((object) "@ViewId", (object) this._id);
      this._viewsTable = sqlBuilder.SqlTable;
      // The index -1 makes ReadRow a no-op for an empty result, so the properties keep their
      // earlier values.
      this._currentIndex = -1;
      if (this._viewsTable.Rows.Count > 0)
        this._currentIndex = 0;
      this.ReadRow();
      return this._viewsTable != null;
    }

    /// <summary>Übernimmt die Werte der aktuellen Zeile in die Eigenschaften (ohne Zeile: nichts).</summary>
    private void ReadRow()
    {
      if (this._currentIndex < 0)
        return;
      DataRow row = this._viewsTable.Rows[this._currentIndex];
      // Null numeric columns read as 0; the flags below are true for any nonzero value, so an
      // IsPublic of 1 gives true.
      Func<string, int> zahl = name => row.IsNull(name) ? 0 : Convert.ToInt32(row[name]);
      // This overwrites the id, so after a filtered load Identifier holds the id of the row
      // actually read.
      this._id = zahl("ViewId");
      this._key = Convert.ToString(row["ViewKey"]);
      this._name = Convert.ToString(row["ViewName"]);
      this.Caption = Convert.ToString(row["ViewCaption"]);
      this._configuration = Convert.ToString(row["ViewConfiguration"]);
      this._description = Convert.ToString(row["ViewDescription"]);
      this._visibleLevel = (DataGrid.PermissionLevels) zahl("ViewVisibleLevel");
      this._synchMode = (ViewSynchMode) zahl("ViewSynchMode");
      this._isPublic = zahl("ViewIsPublic") != 0;
      this._isLocked = zahl("ViewIsLocked") != 0;
      this._copyFromID = zahl("ViewCopyFromID");
      this._copyFromName = Convert.ToString(row["ViewCopyFromName"]);
      this._userIdCreated = zahl("UserIdCreated");
      this._userIdUpdated = zahl("UserIdUpdated");
      // Null dates become DateTime.MinValue.
      this._created = row.IsNull("Created") ? DateTime.MinValue : Convert.ToDateTime(row["Created"]);
      this._updated = row.IsNull("Updated") ? DateTime.MinValue : Convert.ToDateTime(row["Updated"]);
    }

    /// <summary>
    /// Sends every current property to ViewPersist and returns whether the call ran.
    /// </summary>
    public override bool PersistData()
    {
      SqlBuilder sqlBuilder = new SqlBuilder(this._dbo);
      sqlBuilder.SqlName = "ViewPersist";
      sqlBuilder.Parameters.Add((object) "@UserId", (object) this.UserId);
      sqlBuilder.Parameters.Add((object) "@ViewName", (object) this.Name);
      sqlBuilder.Parameters.Add((object) "@ViewCaption", (object) this.Caption);
      sqlBuilder.Parameters.Add((object) "@ViewKey", (object) this.Key);
      sqlBuilder.Parameters.Add((object) "@ViewConfiguration", (object) this.Configuration);
      sqlBuilder.Parameters.Add((object) "@ViewDescription", (object) this.Description);
      sqlBuilder.Parameters.Add((object) "@ViewVisibleLevel", (object) this.VisibleLevel);
      sqlBuilder.Parameters.Add((object) "@ViewSynchMode", (object) this.SynchMode);
      sqlBuilder.Parameters.Add((object) "@ViewIsPublic", (object) this.IsPublic);
      sqlBuilder.Parameters.Add((object) "@ViewIsLocked", (object) this.IsLocked);
      sqlBuilder.Parameters.Add((object) "@ViewCopyFromID", (object) this.CopyFromID);
      sqlBuilder.Parameters.Add((object) "@ViewCopyFromName", (object) this.CopyFromName);
      // The id goes in and comes back through the same parameter. Sending 0, as set by AddNew,
      // returns the id the procedure assigns; an existing id is sent as is.
      SqlParameter parameter = new SqlParameter("@ViewId", SqlDbType.Int);
      parameter.Direction = ParameterDirection.InputOutput;
      parameter.Value = (object) this.Identifier;
      sqlBuilder.Parameters.Add((object) parameter);
      bool executed = sqlBuilder.Execute();
      this.Identifier = (int) parameter.Value;
      return executed;
    }

    /// <summary>
    /// Only sets the id to 0, so the next PersistData stores a new record; the other properties
    /// keep their values.
    /// </summary>
    public override bool AddNew()
    {
      this.Identifier = 0;
      return true;
    }

    /// <summary>
    /// Deletes the record with the current Identifier. If the procedure call fails, the error is
    /// shown as a message box and nothing is thrown or returned.
    /// </summary>
    public override void Delete()
    {
      SqlBuilder sqlBuilder = new SqlBuilder(this._dbo);
      sqlBuilder.SqlName = "ViewDelete";
      sqlBuilder.Parameters.Add((object) "@UserId", (object) this.UserId);
      sqlBuilder.Parameters.Add((object) "@ViewId", (object) this.Identifier);
      if (sqlBuilder.Execute())
        return;
      MessageBoxHH.Show(MessageBoxLibraries.View.GetString("UnableToDeleteMessage"), MessageBoxLibraries.View.GetString("UnableToDeleteTitle"), MsgBoxHH.MsgBoxButtons.OK, MsgBoxHH.MsgBoxIcon.Error);
    }

    /// <summary>
    /// Moves one row forward and reads it. On the last row it returns false and changes nothing:
    /// with 3 rows and index 2, 2 &lt; 2 fails.
    /// </summary>
    public override bool MoveNext()
    {
      if (this._currentIndex < this._viewsTable.Rows.Count - 1)
      {
        ++this._currentIndex;
        this.ReadRow();
        return true;
      }
      return false;
    }

    /// <summary>
    /// With no rows the index becomes -1 and ReadRow leaves the properties unchanged.
    /// </summary>
    public override void MoveFirst()
    {
      this._currentIndex = !this._viewsTable.Rows.Count.Equals(0) ? 0 : -1;
      this.ReadRow();
    }

    public override int Count
    {
      get
      {
        return this._viewsTable.Rows.Count;
      }
    }

    public Main DBO
    {
      get
      {
        return this._dbo;
      }
    }

    /// <summary>
    /// Builds a row filter for the current id, for example "ViewId = 42" for Identifier 42, or ""
    /// when the id is 0.
    /// </summary>
    private string GetFilter()
    {
      if (this.Identifier != 0)
        return "ViewId = " + this.Identifier;
      return "";
    }
  }
}
