using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BraraRio.CtrlLib.EditableGrid
{
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  [ComVisible(true)]
  public class DataGridViewTextBoxColumn : DataGridViewColumn
  {
    private DataGridViewTextBoxCell _CellTemplate;

    public AutoCompleteMode AutoCompleteMode
    {
      get
      {
        return default(AutoCompleteMode);
      }
      set
      {
      }
    }

    public AutoCompleteSource AutoCompleteSource
    {
      get
      {
        return default(AutoCompleteSource);
      }
      set
      {
      }
    }

    public AutoCompleteStringCollection AutoCompleteData
    {
      get
      {
        return null;
      }
      set
      {
      }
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

    public System.Windows.Forms.DataGridView EditingControlDataGridView { get; set; }

    public object EditingControlFormattedValue { get; set; }

    public int EditingControlRowIndex { get; set; }

    public bool EditingControlValueChanged { get; set; }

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
    {}

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {}

    public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
    {
      // Claims every key while editing, so the grid does not act on arrows or Enter itself.
      return true;
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
      return null;
    }

    public void PrepareEditingControlForEdit(bool selectAll)
    {}

    protected override void OnTextChanged(EventArgs e)
    {}
  }
}
