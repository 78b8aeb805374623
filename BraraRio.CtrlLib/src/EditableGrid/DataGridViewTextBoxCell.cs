/*
 * A grid text cell that acts like the stock one until any auto-completion setting, custom word
 * list or display format is set, and then reports a string value type and the library's
 * DataGridViewTextBoxControl as its editor. The grid creates the editor from EditType.
 * InitializeEditingControl then copies the cell's auto-completion settings onto it and hooks Enter
 * to end the edit. PositionEditingControl places the editor one pixel inside the editing panel.
 * Clone carries the three auto-completion fields to each copy.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BraraRio.CtrlLib.EditableGrid
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  public class DataGridViewTextBoxCell : System.Windows.Forms.DataGridViewTextBoxCell
  {
    private static Type _DefaultEditType;
    private static Type _DefaultValueType;
    private AutoCompleteMode _AutoCompleteMode;
    private AutoCompleteSource _AutoCompleteSource;
    private AutoCompleteStringCollection _AutoCompleteData;

    /// <summary>
    /// The static constructor runs once, before any cell is used, so every cell shares these two
    /// types.
    /// </summary>
    static DataGridViewTextBoxCell()
    {
      _DefaultEditType = typeof(DataGridViewTextBoxControl);
      _DefaultValueType = typeof(string);
    }

    public DataGridViewTextBoxCell()
    {}

    public override Type ValueType
    {
      get
      {
        // The stock type is kept only when all four settings are off. For example, Style.Format
        // "N2" with no auto-completion still switches the cell to string.
        if (this.AutoCompleteMode == AutoCompleteMode.None && this.AutoCompleteSource == AutoCompleteSource.None && (this.AutoCompleteData == null && string.IsNullOrEmpty(this.Style.Format)))
          return base.ValueType;
        return DataGridViewTextBoxCell._DefaultValueType;
      }
    }

    public override Type EditType
    {
      get
      {
        // Must use the same test as ValueType, so that the editor and the value type switch
        // together.
        if (this.AutoCompleteMode == AutoCompleteMode.None && this.AutoCompleteSource == AutoCompleteSource.None && (this.AutoCompleteData == null && string.IsNullOrEmpty(this.Style.Format)))
          return base.EditType;
        return DataGridViewTextBoxCell._DefaultEditType;
      }
    }

    public AutoCompleteMode AutoCompleteMode
    {
      get
      {
        return this._AutoCompleteMode;
      }
      set
      {
        this._AutoCompleteMode = value;
      }
    }

    public AutoCompleteSource AutoCompleteSource
    {
      get
      {
        // An unset field holds the enum's zero default, which is reported as None here, so
        // ValueType and EditType treat a new cell as plain.
        return this._AutoCompleteSource == default(AutoCompleteSource) ? AutoCompleteSource.None : this._AutoCompleteSource;
      }
      set
      {
        this._AutoCompleteSource = value;
      }
    }

    public AutoCompleteStringCollection AutoCompleteData
    {
      get
      {
        return this._AutoCompleteData;
      }
      set
      {
        this._AutoCompleteData = value;
      }
    }

    public override object Clone()
    {
      // The base copies the standard cell state. The auto-completion fields are copied below, and
      // the copy shares the same AutoCompleteStringCollection object with this cell.
      DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell) base.Clone();
      cell.AutoCompleteMode = this._AutoCompleteMode;
      cell.AutoCompleteSource = this._AutoCompleteSource;
      cell.AutoCompleteData = this._AutoCompleteData;
      return cell;
    }

    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
    {
      // The grid's own text box goes through the base; an editing control of this library (numeric, text with
      // auto-completion) is set up here, so that the grid keeps it.
      IDataGridViewEditingControl control = this.DataGridView.EditingControl as IDataGridViewEditingControl;
      if (control == null || control is DataGridViewTextBoxEditingControl)
      {
        base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        return;
      }
      control.EditingControlDataGridView = this.DataGridView;
      control.EditingControlRowIndex = rowIndex;
      // A formatted value that is not a string reaches the control as null.
      control.EditingControlFormattedValue = initialFormattedValue as string;
      control.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
      // Only the auto-completing text box takes the settings below; other editors of this library
      // stop after the cell style.
      DataGridViewTextBoxControl tb = control as DataGridViewTextBoxControl;
      if (tb == null)
        return;
      tb.AutoCompleteMode = this.AutoCompleteMode;
      tb.AutoCompleteSource = this.AutoCompleteSource;
      // With no word list, the control keeps whatever custom source it already has.
      if (this.AutoCompleteData != null)
        tb.AutoCompleteCustomSource = this.AutoCompleteData;
      // Removing the handler before adding it leaves exactly one handler when the same control is
      // set up again, so Enter does not call EndEdit more than once.
      tb.KeyDown -= this.tb_KeyDown;
      tb.KeyDown += this.tb_KeyDown;
    }

    public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
    {
      Rectangle editingControlBounds = this.EditingPanelBounds(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
      // Example: a panel at (10,10) of 100x20 becomes (11,11) of 98x18.
      editingControlBounds = this.GetAdjustedEditingControlBounds(editingControlBounds, cellStyle);
      this.DataGridView.EditingControl.Location = editingControlBounds.Location;
      this.DataGridView.EditingControl.Size = editingControlBounds.Size;
    }

    /// <summary>
    /// PositionEditingPanel, or the cell bounds where the runtime has no editing panel (Mono).
    /// </summary>
    protected Rectangle EditingPanelBounds(Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
    {
      try
      {
        return this.PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
      }
      catch (NotImplementedException)
      {
        // Where the base does not implement the panel, the whole cell rectangle is used and the
        // clip is ignored.
        return cellBounds;
      }
    }

    /// <summary>
    /// The text box fills the cell, one pixel inside its border.
    /// </summary>
    private Rectangle GetAdjustedEditingControlBounds(Rectangle editingControlBounds, DataGridViewCellStyle cellStyle)
    {
      editingControlBounds.Inflate(-1, -1);
      return editingControlBounds;
    }

    /// <summary>
    /// Enter in the text box ends the edit and keeps the text.
    /// </summary>
    private void tb_KeyDown(object sender, KeyEventArgs e)
    {
      // The cell may no longer belong to a grid when the key arrives, so the grid is checked
      // first.
      if (e.KeyCode == Keys.Enter && this.DataGridView != null)
        this.DataGridView.EndEdit();
    }
  }
}
