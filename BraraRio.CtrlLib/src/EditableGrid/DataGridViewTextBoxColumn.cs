/*
 * Defines the text column of the editable grid and its editing control. The column uses this
 * library's DataGridViewTextBoxCell as its template and forwards the three autocomplete settings
 * to it. A cell with any of these settings, or a format string, edits through
 * DataGridViewTextBoxControl, and the cell copies the settings onto that control when it
 * initializes it. The control follows the grid's editing protocol: the grid sets the grid and row,
 * the style gives the font and colour, and the first text change marks the current cell dirty.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BraraRio.CtrlLib.EditableGrid
{
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComVisible(true)]
  public class DataGridViewTextBoxColumn : DataGridViewColumn
  {
    /// <summary>
    /// This is a typed alias of CellTemplate; Clone points it again at the copy's own template.
    /// </summary>
    private DataGridViewTextBoxCell _CellTemplate;

    public DataGridViewTextBoxColumn()
      : base(new DataGridViewTextBoxCell())
    {
      this._CellTemplate = (DataGridViewTextBoxCell) this.CellTemplate;
    }

    /// <summary>
    /// These setters change only the template, so rows already in the grid keep their earlier
    /// autocomplete settings and only rows created afterwards take the new ones.
    /// </summary>
    public AutoCompleteMode AutoCompleteMode
    {
      get
      {
        return this._CellTemplate.AutoCompleteMode;
      }
      set
      {
        this._CellTemplate.AutoCompleteMode = value;
      }
    }

    public AutoCompleteSource AutoCompleteSource
    {
      get
      {
        return this._CellTemplate.AutoCompleteSource;
      }
      set
      {
        this._CellTemplate.AutoCompleteSource = value;
      }
    }

    public AutoCompleteStringCollection AutoCompleteData
    {
      get
      {
        return this._CellTemplate.AutoCompleteData;
      }
      set
      {
        this._CellTemplate.AutoCompleteData = value;
      }
    }

    public override object Clone()
    {
      DataGridViewTextBoxColumn column = (DataGridViewTextBoxColumn) base.Clone();
      column._CellTemplate = (DataGridViewTextBoxCell) column.CellTemplate;
      return column;
    }
  }

  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComVisible(true)]
  public class DataGridViewTextBoxControl : Textbox, IDataGridViewEditingControl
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
      // A value that is not a string is passed on as null.
      set { this.Text = value as string; }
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
        // Asks the grid to reposition the text box after each value change.
        return true;
      }
    }

    public Cursor EditingPanelCursor { get; }

    private void NotifyDataGridViewOfValueChange()
    {
      // Only the first change is reported; later changes return early until
      // EditingControlValueChanged is set back to false. Nothing is sent while no grid is set.
      if (this._EditingControlValueChanged || this._DataGridView == null)
        return;
      this._EditingControlValueChanged = true;
      this._DataGridView.NotifyCurrentCellDirty(true);
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {
      // Text alignment is left unchanged; unlike the numeric control, only the font and fore
      // colour come from the style.
      this.Font = dataGridViewCellStyle.Font;
      this.ForeColor = dataGridViewCellStyle.ForeColor;
    }

    public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
    {
      // Claims every key while editing, so the grid does not act on arrows or Enter itself.
      return true;
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
      // The context is ignored and the raw text is returned unchanged.
      return this.Text;
    }

    public void PrepareEditingControlForEdit(bool selectAll)
    {
      // When selectAll is true all text is selected; when false the caret goes after the last
      // character.
      if (selectAll)
        this.SelectAll();
      else
        this.SelectionStart = base.TextLength;
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      // Base runs first, so TextChanged subscribers run before the grid is told the cell is dirty.
      this.NotifyDataGridViewOfValueChange();
    }
  }
}
