/*
 * Event data for CellValueInvalidated: a row and column index, set once in the constructor and
 * read-only afterwards.
 */
using System;

namespace BraraRio.CtrlLib.EditableGrid
{
  public class RowColumnIndexEventArgs : EventArgs
  {
    private int _ColumnIndex;
    private int _RowIndex;

    public RowColumnIndexEventArgs(int rowIndex, int columnIndex)
      : base()
    {
      this._RowIndex = rowIndex;
      this._ColumnIndex = columnIndex;
    }

    public int RowIndex
    {
      get
      {
        return this._RowIndex;
      }
    }

    public int ColumnIndex
    {
      get
      {
        return this._ColumnIndex;
      }
    }
  }
}
