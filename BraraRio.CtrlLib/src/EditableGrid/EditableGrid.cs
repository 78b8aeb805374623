/*
 * Shows an EditDataBase as an editable grid, with a bold, read-only row of totals below it and a
 * docked multi-line pane for text cells. ResetData rebuilds everything from the data, tagging each
 * grid column with its Column, and wires handlers only after the values are in. Grid edits reach
 * the data through SetRowData, while changes made by the data return through CellValueInvalidated.
 * Both paths end in RefreshSum, which totals from the data. Cell entry is handled by a timer tick
 * shortly after the grid enters the cell, and keys reach the data before the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace BraraRio.CtrlLib.EditableGrid
{
  public class EditableGrid : UserControl
  {
    /// <summary>
    /// This is the data currently shown, or null when there is none; only ResetData replaces it.
    /// </summary>
    private EditDataBase _EditData;
    /// <summary>
    /// A one-shot delay for cell entry: Control_CellEnter restarts it, and CellEnterTimer_Tick
    /// stops it and does the work.
    /// </summary>
    private Timer _CellEnterTimer;
    private int _CellLeaveIndex;
    /// <summary>
    /// The row of the last entered cell, or -1 before any; Control_CellEnter uses it to report
    /// OnRowLeave when a different row is entered.
    /// </summary>
    private int _RowLeaveIndex;
    private KeyEventArgs _LastKeyEvent;
    /// <summary>
    /// Holds each control that got Control_KeyDown on its KeyDown (the data grid and each editing
    /// control shown), so UnwireEvents can detach them all.
    /// </summary>
    private List<Control> _EventHandlers;
    /// <summary>
    /// Owns the timer and the dock manager, and is disposed in Dispose.
    /// </summary>
    private IContainer components;
    private DataGridView dgvData;
    private Infragistics.Win.UltraWinDock.UltraDockManager ctlDockManager;
    private Textbox txtMultiLine;
    private Infragistics.Win.UltraWinDock.AutoHideControl _InputGridAutoHideControl;
    private Infragistics.Win.UltraWinDock.UnpinnedTabArea _InputGridUnpinnedTabAreaTop;
    private Infragistics.Win.UltraWinDock.UnpinnedTabArea _InputGridUnpinnedTabAreaBottom;
    private Infragistics.Win.UltraWinDock.UnpinnedTabArea _InputGridUnpinnedTabAreaLeft;
    private Infragistics.Win.UltraWinDock.UnpinnedTabArea _InputGridUnpinnedTabAreaRight;
    private Panel panel1;
    private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
    private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
    private Splitter splDistanz;
    private System.Windows.Forms.DataGridView dgvSum;

    public EditDataBase Data
    {
      get
      {
        return this._EditData;
      }
      set
      {
        // Setting Data passes through ResetData rather than storing the value directly.
        ResetData(value);
      }
    }

    public bool AutoRowHeight
    {
      get
      {
        // Only AllCells counts as true; any other sizing mode set on the grid reads as false.
        return this.dgvData.AutoSizeRowsMode == DataGridViewAutoSizeRowsMode.AllCells;
      }
      set
      {
        if (value)
        {
          this.dgvData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        }
        else
        {
          this.dgvData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
        }
      }
    }

    public bool ReadOnly
    {
      get
      {
        return this.dgvData.ReadOnly;
      }
      set
      {
        this.dgvData.ReadOnly = value;
      }
    }

    internal DataGridViewRowCollection Rows
    {
      get
      {
        return this.dgvData.Rows;
      }
    }

    internal DataGridViewColumnCollection Columns
    {
      get
      {
        return this.dgvData.Columns;
      }
    }

    internal bool VirtualMode
    {
      get
      {
        return this.dgvData.VirtualMode;
      }
      set
      {
        this.dgvData.VirtualMode = value;
      }
    }

    internal Textbox Multiline
    {
      get
      {
        return this.txtMultiLine;
      }
    }

    internal System.Windows.Forms.DataGridView SumField
    {
      get
      {
        return this.dgvSum;
      }
    }

    /// <summary>
    /// This is the extra title text of the multi-line pane; CellEnterTimer_Tick sets it to the
    /// caption of the entered column.
    /// </summary>
    internal string AdditionalInfoHeader
    {
      get
      {
        return this.dockableWindow1.AdditionalTitleBarText;
      }
      set
      {
        this.dockableWindow1.AdditionalTitleBarText = value;
      }
    }

    /// <summary>
    /// InitializeComponent must run first, because Initialize configures the controls it creates.
    /// </summary>
    public EditableGrid() : base()
    {
      this.InitializeComponent();
      this.Initialize();
    }

    public void SetCellFocus(int rowIndex, int columnIndex)
    {
      // The grid indexer takes column first, then row, the reverse of this method's parameters.
      this.dgvData.CurrentCell = this.dgvData[columnIndex, rowIndex];
    }

    /// <summary>
    /// Grid holding the values of the EditDataBase (rows come with AddGridViewRow), sum row below it, timer for the cell entry.
    /// </summary>
    private void Initialize()
    {
      this._EventHandlers = new List<Control>();
      this._CellLeaveIndex = -1;
      this._RowLeaveIndex = -1;
      // Interval is in milliseconds. Because the timer is created on components, it is disposed
      // along with them.
      this._CellEnterTimer = new Timer(this.components) { Interval = 10 };
      this._CellEnterTimer.Tick += new EventHandler(this.CellEnterTimer_Tick);
      this.dgvData.AllowUserToDeleteRows = false;
      this.dgvData.RowHeadersVisible = false;
      this.dgvData.Dock = DockStyle.Fill;
      this.dgvSum.ReadOnly = true;
      this.dgvSum.AllowUserToAddRows = false;
      this.dgvSum.RowHeadersVisible = false;
      this.dgvSum.ColumnHeadersVisible = false;
      this.dgvSum.ScrollBars = ScrollBars.None;
      this.dgvSum.Dock = DockStyle.Bottom;
      // The height is one row plus 3 pixels, enough for the single sum row with no headers or
      // scroll bars.
      this.dgvSum.Height = this.dgvSum.RowTemplate.Height + 3;
      // Totals use the data grid's cell font in bold.
      this.dgvSum.DefaultCellStyle.Font = new Font(this.dgvData.DefaultCellStyle.Font, FontStyle.Bold);
      // The selection colours match the window colours, so a selected sum cell does not look
      // highlighted.
      this.dgvSum.DefaultCellStyle.SelectionBackColor = SystemColors.Window;
      this.dgvSum.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
      this.splDistanz.Dock = DockStyle.Bottom;
      this.splDistanz.Height = 3;
      this.txtMultiLine.Multiline = true;
      this.txtMultiLine.TextChanged += new EventHandler(this.txtMultiLine_TextChanged);
    }

    /// <summary>
    /// Takes the new data: one grid column and one sum column per Column, as many rows as CurrentRowCount with their values.
    /// </summary>
    private void ResetData(EditDataBase value)
    {
      // This must run while _EditData still holds the old data, because UnwireEvents detaches from
      // that object.
      this.UnwireEvents();
      // The old data no longer points back to this grid.
      if (this._EditData != null)
        this._EditData.Grid = null;
      this._EditData = value;
      // Empties both grids, so the rebuild below starts with no rows and no columns.
      this.dgvData.RowCount = 0;
      this.dgvData.Columns.Clear();
      this.dgvSum.Columns.Clear();
      this.dockableWindow1.Visible = false;
      // With null data the grid stays empty and no events are wired, which Dispose relies on.
      if (value == null)
        return;
      value.Grid = this;
      foreach (Column column in value.Columns.Values)
      {
        DataGridViewColumn gridColumn;
        switch (column.Type)
        {
          case ColumnTypes.Numeric:
            // Uses the full int range, so the cells impose no narrower limit.
            gridColumn = new DataGridViewNumericColumn { MinValue = int.MinValue, MaxValue = int.MaxValue };
            gridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            break;
          case ColumnTypes.DropDown:
            gridColumn = new DataGridViewComboBoxColumn();
            break;
          case ColumnTypes.CheckBox:
            gridColumn = new DataGridViewCheckBoxColumn();
            break;
          default:
            gridColumn = new DataGridViewTextBoxColumn();
            break;
        }
        // The Column in Tag is how DataColumnIndex, RefreshSum and Column_PropertyChanged map a
        // grid column back to the data.
        gridColumn.Name = column.Key;
        gridColumn.Tag = column;
        this.dgvData.Columns.Add(gridColumn);
        // Sum columns are added in the same order, so grid column c and sum column c belong to the
        // same Column; ApplyColumn relies on that.
        this.dgvSum.Columns.Add(column.Key, column.Caption);
        // Copies the style, such as right alignment for numeric columns, so later changes to one
        // column's style do not reach the other.
        this.dgvSum.Columns[column.Key].DefaultCellStyle = gridColumn.DefaultCellStyle.Clone();
        // Runs after the sum column exists, so ApplyColumn finds the sum column at the same index
        // and updates it.
        this.ApplyColumn(gridColumn, column);
      }
      // Rows and values are filled before WireEvents, so neither RowsAdded nor CellValueChanged
      // runs and nothing is written back to the data.
      this.dgvData.RowCount = value.CurrentRowCount;
      for (int r = 0; r < value.CurrentRowCount; r++)
      {
        for (int c = 0; c < this.dgvData.Columns.Count; c++)
          this.dgvData[c, r].Value = value.GetRowData(r, this.DataColumnIndex(c));
      }
      this.dgvSum.RowCount = 1;
      this.WireEvents();
      this.RefreshSum();
    }

    /// <summary>
    /// Caption, width, lock, visibility, fill, decimal places and list values of column go to the grid column
    /// (and the sum column below it).
    /// </summary>
    private void ApplyColumn(DataGridViewColumn gridColumn, Column column)
    {
      gridColumn.HeaderText = column.Caption;
      gridColumn.ReadOnly = column.Locked;
      gridColumn.Visible = !column.Hidden;
      gridColumn.AutoSizeMode = column.Filled ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
      // A width of 0 or less keeps the column's current width.
      if (column.Width > 0)
        gridColumn.Width = column.Width;
      // Set through DecimalPlaces, which also sets the format and updates existing cells.
      if (gridColumn is DataGridViewNumericColumn numeric)
        numeric.DecimalPlaces = column.DecimalPlaces;
      // A null list leaves the current items in place, while a non-null list replaces them.
      if (gridColumn is DataGridViewComboBoxColumn list && column.DropDownValues != null)
      {
        list.Items.Clear();
        list.Items.AddRange(column.DropDownValues.ToArray());
      }
      // The sum column at the same index follows the grid column's visibility, sizing and width;
      // this is skipped when no such sum column exists.
      int index = this.dgvData.Columns.IndexOf(gridColumn);
      if (index > -1 && index < this.dgvSum.Columns.Count)
      {
        this.dgvSum.Columns[index].Visible = gridColumn.Visible;
        this.dgvSum.Columns[index].AutoSizeMode = gridColumn.AutoSizeMode;
        this.dgvSum.Columns[index].Width = gridColumn.Width;
      }
    }

    /// <summary>
    /// Sum row: the total of every numeric column over all rows.
    /// </summary>
    private void RefreshSum()
    {
      // There is nothing to total without data or before the sum row exists.
      if (this._EditData == null || this.dgvSum.RowCount == 0)
        return;
      for (int c = 0; c < this.dgvData.Columns.Count; c++)
      {
        Column column = (Column) this.dgvData.Columns[c].Tag;
        // Only Numeric columns are totalled; other sum cells are not touched.
        if (column.Type != ColumnTypes.Numeric)
          continue;
        decimal sum = 0m;
        // Totals come from the data over CurrentRowCount rows, not from the grid cells.
        for (int r = 0; r < this._EditData.CurrentRowCount; r++)
        {
          object value = this._EditData.GetRowData(r, column.Index);
          // Null and DBNull values are skipped. For example, the values 2, null and 1.5 give 3.5.
          if (value != null && value != DBNull.Value)
            sum += Convert.ToDecimal(value);
        }
        this.dgvSum[c, 0].Value = sum;
      }
    }

    /// <summary>
    /// Index of the data column shown in grid column gridColumnIndex.
    /// </summary>
    private int DataColumnIndex(int gridColumnIndex)
    {
      // Relies on each grid column's Tag holding its Column, as ResetData sets it.
      return ((Column) this.dgvData.Columns[gridColumnIndex].Tag).Index;
    }

    private void WireEvents()
    {
      this.dgvData.CellValueChanged += new DataGridViewCellEventHandler(this.Control_CellValueChanged);
      this.dgvData.RowsAdded += new DataGridViewRowsAddedEventHandler(this.Control_RowsAdded);
      this.dgvData.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.Control_RowsRemoved);
      this.dgvData.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.Control_CellBeginEdit);
      this.dgvData.CellEnter += new DataGridViewCellEventHandler(this.Control_CellEnter);
      this.dgvData.CellLeave += new DataGridViewCellEventHandler(this.Control_CellLeave);
      this.dgvData.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.Control_RowPrePaint);
      this.dgvData.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.Control_EditingControlShowing);
      this.dgvData.KeyDown += new KeyEventHandler(this.Control_KeyDown);
      // The grid's KeyDown handler is removed through this list in UnwireEvents, together with the
      // editing controls.
      this._EventHandlers.Add(this.dgvData);
      this._EditData.CellValueInvalidated += new EventHandler<RowColumnIndexEventArgs>(this.EditData_CellValueInvalidated);
      foreach (Column column in this._EditData.Columns.Values)
        column.PropertyChanged += new PropertyChangedEventHandler(this.Column_PropertyChanged);
    }

    private void UnwireEvents()
    {
      // Stops a pending tick, so CellEnterTimer_Tick does not run for data that has been replaced.
      this._CellEnterTimer.Stop();
      // Removing a handler that is not attached has no effect, so this also works before the first
      // WireEvents.
      this.dgvData.CellValueChanged -= new DataGridViewCellEventHandler(this.Control_CellValueChanged);
      this.dgvData.RowsAdded -= new DataGridViewRowsAddedEventHandler(this.Control_RowsAdded);
      this.dgvData.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(this.Control_RowsRemoved);
      this.dgvData.CellBeginEdit -= new DataGridViewCellCancelEventHandler(this.Control_CellBeginEdit);
      this.dgvData.CellEnter -= new DataGridViewCellEventHandler(this.Control_CellEnter);
      this.dgvData.CellLeave -= new DataGridViewCellEventHandler(this.Control_CellLeave);
      this.dgvData.RowPrePaint -= new DataGridViewRowPrePaintEventHandler(this.Control_RowPrePaint);
      this.dgvData.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(this.Control_EditingControlShowing);
      foreach (Control control in this._EventHandlers)
        control.KeyDown -= new KeyEventHandler(this.Control_KeyDown);
      this._EventHandlers.Clear();
      if (this._EditData == null)
        return;
      this._EditData.CellValueInvalidated -= new EventHandler<RowColumnIndexEventArgs>(this.EditData_CellValueInvalidated);
      foreach (Column column in this._EditData.Columns.Values)
        column.PropertyChanged -= new PropertyChangedEventHandler(this.Column_PropertyChanged);
    }

    /// <summary>
    /// Runs after the grid has finished entering the cell: a text cell shows its text in the multi-line pane,
    /// then the data hears of the entry.
    /// </summary>
    private void CellEnterTimer_Tick(object sender, EventArgs e)
    {
      // Stopped first, so each restart gives exactly one tick.
      this._CellEnterTimer.Stop();
      DataGridViewCell cell = this.dgvData.CurrentCell;
      if (cell == null || this._EditData == null)
        return;
      Column column = (Column) this.dgvData.Columns[cell.ColumnIndex].Tag;
      bool text = column.Type == ColumnTypes.String;
      if (text)
      {
        // The Tag is cleared before Text is set, so txtMultiLine_TextChanged finds no cell and
        // does not write the loaded text back. The cell is attached again once the text is in.
        this.txtMultiLine.Tag = null;
        this.txtMultiLine.Text = Convert.ToString(this._EditData.GetRowData(cell.RowIndex, column.Index));
        this.txtMultiLine.ReadOnly = !this._EditData.IsCellEditable(cell.RowIndex, column.Index);
        this.txtMultiLine.Tag = cell;
        this.AdditionalInfoHeader = column.Caption;
      }
      // The pane is shown only for String columns and is hidden for every other type.
      this.dockableWindow1.Visible = text;
      // The data is told about every entered cell, whatever its type.
      this._EditData.OnCellEnter(cell.RowIndex, column.Index);
    }

    /// <summary>
    /// Text typed in the multi-line pane goes to the cell it was opened for.
    /// </summary>
    private void txtMultiLine_TextChanged(object sender, EventArgs e)
    {
      DataGridViewCell cell = this.txtMultiLine.Tag as DataGridViewCell;
      // If there is no target cell (while loading or after a cell is left) or the pane is
      // read-only, nothing is written.
      if (cell == null || this._EditData == null || this.txtMultiLine.ReadOnly)
        return;
      // Setting Value raises CellValueChanged, so the text goes on to SetRowData and the sum
      // through Control_CellValueChanged.
      cell.Value = this.txtMultiLine.Text;
    }

    /// <summary>
    /// Cells that cannot be edited are drawn in the control colour.
    /// </summary>
    private void Control_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
    {
      DataGridViewRow row = this.dgvData.Rows[e.RowIndex];
      for (int c = 0; c < row.Cells.Count; c++)
      {
        // The colour is chosen per cell on each row paint, from IsCellEditable with the data
        // column index.
        Color color = this._EditData.IsCellEditable(e.RowIndex, this.DataColumnIndex(c)) ? SystemColors.Window : SystemColors.Control;
        // Only a differing colour is written, so repeated paints leave unchanged styles alone.
        if (row.Cells[c].Style.BackColor != color)
          row.Cells[c].Style.BackColor = color;
      }
    }

    private void Control_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // The grid column is turned into a data column through the Tag, while the row index passes
      // through unchanged.
      this._EditData.SetRowData(e.RowIndex, this.DataColumnIndex(e.ColumnIndex), this.dgvData[e.ColumnIndex, e.RowIndex].Value);
      this.RefreshSum();
    }

    /// <summary>
    /// A row added (AddGridViewRow) or removed (GridRows) by the data: the sum follows.
    /// </summary>
    private void Control_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      this.RefreshSum();
    }

    private void Control_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
    {
      this.RefreshSum();
    }

    private void Control_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
      int column = this.DataColumnIndex(e.ColumnIndex);
      // A cell the data marks as not editable is cancelled without calling OnCellBeginEdit;
      // otherwise the data may still cancel through the ref flag.
      bool cancel = !this._EditData.IsCellEditable(e.RowIndex, column);
      if (!cancel)
        this._EditData.OnCellBeginEdit(e.RowIndex, column, ref cancel);
      e.Cancel = cancel;
    }

    /// <summary>
    /// The data sees every key first; keys it leaves unhandled get the grid's own handling.
    /// </summary>
    private void Control_KeyDown(object sender, KeyEventArgs e)
    {
      this._LastKeyEvent = e;
      DataGridViewCell cell = this.dgvData.CurrentCell;
      // The data receives the data column index and may set e.Handled.
      if (cell != null)
        this._EditData.OnCellKeyDown(cell.RowIndex, this.DataColumnIndex(cell.ColumnIndex), e);
      // Only keys raised on the grid itself go to ProcessKey; keys from an editing control are not
      // passed on.
      if (!e.Handled && sender == this.dgvData)
        this.dgvData.ProcessKey(e);
    }

    private void Control_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
      // Entering another row first closes the row left.
      if (this._RowLeaveIndex > -1 && this._RowLeaveIndex != e.RowIndex && this._RowLeaveIndex < this._EditData.CurrentRowCount)
        this._EditData.OnRowLeave(this._RowLeaveIndex);
      // The entered row becomes the one to close on the next change of row.
      this._RowLeaveIndex = e.RowIndex;
      // Restarting moves the tick to 10 ms after the last entry, so quick moves across cells give
      // a single tick for the cell reached last.
      this._CellEnterTimer.Stop();
      this._CellEnterTimer.Start();
    }

    private void Control_CellLeave(object sender, DataGridViewCellEventArgs e)
    {
      this._CellLeaveIndex = e.ColumnIndex;
      // Detaches the pane from the cell being left, so text typed afterwards does not reach that
      // cell before the next tick attaches a new one.
      this.txtMultiLine.Tag = null;
      this._EditData.OnCellLeave(e.RowIndex, this.DataColumnIndex(e.ColumnIndex));
    }

    private void Column_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Finds the grid column whose Tag is the changed Column and reapplies all of its settings,
      // not only the property that changed.
      foreach (DataGridViewColumn gridColumn in this.dgvData.Columns)
      {
        if (gridColumn.Tag == sender)
          this.ApplyColumn(gridColumn, (Column) sender);
      }
    }

    /// <summary>
    /// The editing control's keys go through Control_KeyDown as well.
    /// </summary>
    private void Control_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      // Removing the handler first keeps a single subscription when the grid shows the same
      // editing control again.
      e.Control.KeyDown -= new KeyEventHandler(this.Control_KeyDown);
      e.Control.KeyDown += new KeyEventHandler(this.Control_KeyDown);
      if (!this._EventHandlers.Contains(e.Control))
        this._EventHandlers.Add(e.Control);
    }

    /// <summary>
    /// The cell takes the data's new value, which the data already holds (so it doesn't go back through
    /// CellValueChanged to SetRowData), and the sum follows.
    /// </summary>
    private void EditData_CellValueInvalidated(object sender, RowColumnIndexEventArgs e)
    {
      // The event's ColumnIndex is used here as a grid column index and is turned into a data
      // index through DataColumnIndex.
      this.dgvData.CellValueChanged -= new DataGridViewCellEventHandler(this.Control_CellValueChanged);
      this.dgvData[e.ColumnIndex, e.RowIndex].Value = this._EditData.GetRowData(e.RowIndex, this.DataColumnIndex(e.ColumnIndex));
      this.dgvData.CellValueChanged += new DataGridViewCellEventHandler(this.Control_CellValueChanged);
      this.RefreshSum();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // ResetData(null) detaches every handler and releases the data before the timer is
        // disposed with components.
        this.ResetData(null);
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// panel1 receives dgvData, splDistanz and dgvSum in that order. With the Bottom docking set in
    /// Initialize, dgvSum sits at the very bottom, the splitter sits above it, and dgvData fills
    /// the rest, all inside a dock area whose pane holds txtMultiLine.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
      this.dgvData = new DataGridView();
      this.ctlDockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
      this.panel1 = new Panel();
      this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
      this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
      this.txtMultiLine = new Textbox();
      this._InputGridAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
      this._InputGridUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
      this._InputGridUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
      this._InputGridUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
      this._InputGridUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
      this.splDistanz = new Splitter();
      this.dgvSum = new System.Windows.Forms.DataGridView();
      ((ISupportInitialize) this.dgvData).BeginInit();
      ((ISupportInitialize) this.ctlDockManager).BeginInit();
      this.panel1.SuspendLayout();
      this.windowDockingArea1.SuspendLayout();
      this.dockableWindow1.SuspendLayout();
      this.txtMultiLine.SuspendLayout();
      this._InputGridAutoHideControl.SuspendLayout();
      ((ISupportInitialize) this.dgvSum).BeginInit();
      this.SuspendLayout();
      this.dgvData.AllowUserToAddRows = false;
      dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = SystemColors.Control;
      dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
      this.dgvData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dgvData.Location = new Point(0, 0);
      this.dgvData.ReadOnly = false;
      dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = SystemColors.Window;
      dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
      this.dgvData.DefaultCellStyle = dataGridViewCellStyle2;
      this._InputGridUnpinnedTabAreaLeft.Owner = this.ctlDockManager;
      this._InputGridUnpinnedTabAreaRight.Owner = this.ctlDockManager;
      this._InputGridUnpinnedTabAreaTop.Owner = this.ctlDockManager;
      this._InputGridUnpinnedTabAreaBottom.Owner = this.ctlDockManager;
      this.panel1.AutoScroll = true;
      this.panel1.BackColor = Color.White;
      this.panel1.Controls.Add(this.dgvData);
      this.panel1.Controls.Add(this.splDistanz);
      this.panel1.Controls.Add(this.dgvSum);
      this.panel1.Dock = DockStyle.Fill;
      this.windowDockingArea1.AccessibleRole = AccessibleRole.Grouping;
      this.windowDockingArea1.BackColor = Color.FromArgb(202, 206, 236);
      this.windowDockingArea1.Controls.Add(this.panel1);
      this.windowDockingArea1.Dock = DockStyle.Fill;
      this.windowDockingArea1.Location = new Point(0, 176);
      this.windowDockingArea1.Name = "_EditableGridUnpinnedTabAreaTop";
      this.windowDockingArea1.Owner = this.ctlDockManager;
      this.windowDockingArea1.Size = new Size(287, 191);
      this.windowDockingArea1.TabIndex = 0;
      this.dockableWindow1.Caption = "EditDefaults...";
      this.windowDockingArea1.Controls.Add(this.dockableWindow1);
      this.dockableWindow1.Location = new Point(4, 22);
      this.dockableWindow1.Name = "dw_GridEditDefaults";
      this.dockableWindow1.Owner = this.ctlDockManager;
      this.dockableWindow1.Text = "EditDefaults...";
      this.dockableWindow1.Visible = false;
      this.dockableWindow1.Dock = DockStyle.Bottom;
      this.dockableWindow1.Height = 134;
      this.dockableWindow1.Controls.Add(this.txtMultiLine);
      this.txtMultiLine.Dock = DockStyle.Right;
      this.txtMultiLine.Location = new Point(279, 0);
      this.txtMultiLine.ReadOnly = false;
      this.txtMultiLine.Size = new Size(280, 116);
      this.txtMultiLine.TabIndex = 7;
      this.txtMultiLine.WordWrap = false;
      this._InputGridAutoHideControl.Controls.Add(this.windowDockingArea1);
      this._InputGridAutoHideControl.Dock = DockStyle.Fill;
      this._InputGridAutoHideControl.Owner = this.ctlDockManager;
      ((ISupportInitialize) this.dgvData).EndInit();
      ((ISupportInitialize) this.ctlDockManager).EndInit();
      this.panel1.ResumeLayout(false);
      this.windowDockingArea1.ResumeLayout(false);
      this.dockableWindow1.ResumeLayout(false);
      this.txtMultiLine.ResumeLayout(false);
      this.txtMultiLine.PerformLayout();
      this._InputGridAutoHideControl.ResumeLayout(false);
      ((ISupportInitialize) this.dgvSum).EndInit();
      this.Controls.Add(this._InputGridAutoHideControl);
      this.ResumeLayout(false);
    }
  }
}
