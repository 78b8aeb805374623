/*
 * Abstract data source behind an EditableGrid. Subclasses supply the columns, the row count, and
 * per-cell values and editability, and they react to cell enter, leave, key and begin-edit
 * notifications. The internal Grid reference gives them the grid's rows, columns and helper views,
 * and must be set before any grid-based helper is used. CellValueInvalidated tells listeners that
 * a cell's value has changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BraraRio.CtrlLib.EditableGrid
{
  public abstract class EditDataBase
  {
    private EditableGrid _EditableGrid;

    public abstract SortedList<int, Column> Columns { get; }

    public abstract int CurrentRowCount { get; }

    public event EventHandler<RowColumnIndexEventArgs> CellValueInvalidated;

    public abstract bool IsCellEditable(int rowIndex, int columnIndex);

    public abstract object GetRowData(int rowIndex, int columnIndex);

    public abstract void SetRowData(int rowIndex, int columnIndex, object value);

    public abstract void OnCellEnter(int rowIndex, int columnIndex);

    public abstract void OnCellLeave(int rowIndex, int columnIndex);

    public abstract void OnRowLeave(int rowIndex);

    public abstract void OnCellKeyDown(int rowIndex, int columnIndex, KeyEventArgs e);

    public abstract void OnCellBeginEdit(int rowIndex, int columnIndex, ref bool cancel);

    internal EditableGrid Grid
    {
      get
      {
        return this._EditableGrid;
      }
      set
      {
        this._EditableGrid = value;
      }
    }

    protected Textbox Multiline
    {
      get
      {
        return this.Grid.Multiline;
      }
    }

    protected string AdditionalInfoHeader
    {
      get
      {
        return this.Grid.AdditionalInfoHeader;
      }
      set
      {
        this.Grid.AdditionalInfoHeader = value;
      }
    }

    protected EditableGrid DataGrid
    {
      get
      {
        return this.Grid;
      }
    }

    protected System.Windows.Forms.DataGridView SumField
    {
      get
      {
        return this.Grid.SumField;
      }
    }

    protected virtual void OnCellValueInvalidate(int rowIndex, int columnIndex)
    {
      // Copying the handler first means a handler removed between the check and the call cannot
      // cause a null call.
      EventHandler<RowColumnIndexEventArgs> eventHandler = this.CellValueInvalidated;
      if (eventHandler == null)
        return;
      eventHandler(this, new RowColumnIndexEventArgs(rowIndex, columnIndex));
    }

    protected virtual DataGridViewRowCollection GridRows
    {
      get
      {
        return this.Grid.Rows;
      }
    }

    protected virtual DataGridViewColumnCollection GridColumns
    {
      get
      {
        return this.Grid.Columns;
      }
    }

    protected virtual void AddGridViewRow(params object[] values)
    {
      // In virtual mode the grid holds no rows of its own, so the values are dropped.
      if (this.Grid.VirtualMode)
        return;
      this.Grid.Rows.Add(values);
    }

    /// <summary>
    /// Moves focus on a later pass of the message loop, at least 10 ms on, rather than at once as
    /// SetCellFocusDirect does.
    /// </summary>
    protected void SetCellFocus(int rowIndex, int columnIndex)
    {
      Timer timer = new Timer();
      timer.Interval = 10;
      timer.Tick += new EventHandler(this.SetCellTimer_Tick);
      // The target cell travels with the timer as a two-element array of row and column.
      timer.Tag = new int[2]
      {
        rowIndex,
        columnIndex
      };
      timer.Start();
    }

    protected void SetCellFocusDirect(int rowIndex, int columnIndex)
    {
      this.DataGrid.SetCellFocus(rowIndex, columnIndex);
    }

    private void SetCellTimer_Tick(object sender, EventArgs e)
    {
      Timer timer = sender as Timer;
      // Stopping first makes the timer fire once, and it is disposed afterwards, so each call uses
      // its own one-shot timer.
      timer.Stop();
      int[] tag = timer.Tag as int[];
      this.SetCellFocusDirect(tag[0], tag[1]);
      timer.Dispose();
    }
  }
}
