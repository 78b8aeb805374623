/*
 * Defines a grid column whose cells edit numbers, and the NumericUpDown control that does the
 * editing. The column keeps a typed reference to its cell template and forwards DecimalPlaces,
 * MinValue and MaxValue to it. DecimalPlaces also sets the column's "N" display format and is
 * copied onto cells already in the grid. During an edit the grid drives the control through
 * IDataGridViewEditingControl, and each text change marks the current cell dirty only while
 * EditingControlValueChanged is false.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BraraRio.CtrlLib.EditableGrid
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  public class DataGridViewNumericColumn : DataGridViewColumn
  {
    /// <summary>
    /// This is the same object as CellTemplate, held typed so the accessors need no cast. The
    /// constructor and Clone set it.
    /// </summary>
    private DataGridViewNumericCell _CellTemplate;

    public DataGridViewNumericColumn()
      : base(new DataGridViewNumericCell())
    {
      this._CellTemplate = (DataGridViewNumericCell) this.CellTemplate;
    }

    /// <summary>
    /// The settings go to the template and to the cells already in the grid.
    /// </summary>
    public int DecimalPlaces
    {
      get
      {
        return this._CellTemplate.DecimalPlaces;
      }
      set
      {
        this._CellTemplate.DecimalPlaces = value;
        // This is the display format for the column. For example, a value of 2 gives "N2", which
        // shows 1234.5 as "1,234.50" under an English culture.
        this.DefaultCellStyle.Format = "N" + value;
        // Without a grid, only the template and the format change. In virtual mode the loop is
        // skipped, so existing cells keep their earlier setting.
        if (this.DataGridView != null && !this.DataGridView.VirtualMode)
        {
          for (int i = 0; i < this.DataGridView.RowCount; i++)
            ((DataGridViewNumericCell)this.DataGridView[this.Index, i]).DecimalPlaces = value;
        }
      }
    }

    /// <summary>
    /// Unlike DecimalPlaces, the limits change only the template, and cells already in the grid
    /// keep theirs.
    /// </summary>
    public int MaxValue
    {
      get
      {
        return this._CellTemplate.MaxValue;
      }
      set
      {
        this._CellTemplate.MaxValue = value;
      }
    }

    public int MinValue
    {
      get
      {
        return this._CellTemplate.MinValue;
      }
      set
      {
        this._CellTemplate.MinValue = value;
      }
    }

    public override object Clone()
    {
      DataGridViewNumericColumn column = (DataGridViewNumericColumn) base.Clone();
      // Reads the template back from the copy, so the copy's field and its CellTemplate property
      // refer to the same cell.
      column._CellTemplate = (DataGridViewNumericCell) column.CellTemplate;
      return column;
    }
  }

  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComVisible(true)]
  public class DataGridViewNumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
  {
    private System.Windows.Forms.DataGridView _DataGridView;
    private object _EditingControlFormattedValue;
    private int _EditingControlRowIndex;
    private bool _EditingControlValueChanged;

    public System.Windows.Forms.DataGridView EditingControlDataGridView
    {
      get { return this._DataGridView; }
      set { this._DataGridView = value; }
    }

    public object EditingControlFormattedValue
    {
      get { return this.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting); }
      set { if (value is string) ((Textbox) this).Text = (string) value; }
    }

    public int EditingControlRowIndex
    {
      get { return this._EditingControlRowIndex; }
      set { this._EditingControlRowIndex = value; }
    }

    public bool EditingControlValueChanged
    {
      get { return this._EditingControlValueChanged; }
      set { this._EditingControlValueChanged = value; }
    }

    public bool RepositionEditingControlOnValueChange
    {
      get
      {
        // Returning true asks the grid to move the editing control again after each value change.
        return true;
      }
    }

    public Cursor EditingPanelCursor { get; }

    private void NotifyDataGridViewOfValueChange()
    {
      // Returns early once a change has been reported, so NotifyCurrentCellDirty runs only until
      // EditingControlValueChanged is set back to false. With no grid set, there is nothing to
      // notify.
      if (this._EditingControlValueChanged || this._DataGridView == null)
        return;
      this._EditingControlValueChanged = true;
      this._DataGridView.NotifyCurrentCellDirty(true);
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {
      this.Font = dataGridViewCellStyle.Font;
      this.ForeColor = dataGridViewCellStyle.ForeColor;
      // Text is right-aligned whatever alignment the style carries; only the font and fore colour
      // come from the style.
      this.TextAlign = HorizontalAlignment.Right;
    }

    public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
    {
      // Claims every key, so the grid gets no navigation key while this control edits.
      return true;
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
      // The context is ignored and Value is turned into text with ToString. For example, 1234.5
      // comes back as "1234.5", without the group separator that the "N" format shows.
      return this.Value.ToString();
    }

    public void PrepareEditingControlForEdit(bool selectAll)
    {
      // When selectAll is true the whole text is selected; when false the caret goes after the
      // last character.
      if (selectAll)
        this.SelectAll();
      else
        this.SelectionStart = base.TextLength;
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      // Base runs first, so TextChanged subscribers run before the grid hears that the cell is
      // dirty.
      this.NotifyDataGridViewOfValueChange();
    }
  }
}
