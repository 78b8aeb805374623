using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BraraRio.CtrlLib.EditableGrid
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  public class DataGridViewNumericColumn : DataGridViewColumn
  {
    private DataGridViewNumericCell _CellTemplate;

    public int DecimalPlaces
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    public int MaxValue
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    public int MinValue
    {
      get
      {
        return 0;
      }
      set
      {
      }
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

    public System.Windows.Forms.DataGridView EditingControlDataGridView { get; set; }

    public object EditingControlFormattedValue { get; set; }

    public int EditingControlRowIndex { get; set; }

    public bool EditingControlValueChanged { get; set; }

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
    {}

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {}

    public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
    {
      // Claims every key, so the grid gets no navigation key while this control edits.
      return true;
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
      return null;
    }

    public void PrepareEditingControlForEdit(bool selectAll)
    {}

    protected override void OnKeyDown(KeyEventArgs e)
    {}

    protected override void OnTextChanged(EventArgs e)
    {}
  }
}
