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
    private EditDataBase _EditData;
    private Timer _CellEnterTimer;
    private int _CellLeaveIndex;
    private int _RowLeaveIndex;
    private KeyEventArgs _LastKeyEvent;
    private List<Control> _EventHandlers;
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

    public EditableGrid() : base()
    {
      this.InitializeComponent();
    }

    public void SetCellFocus(int rowIndex, int columnIndex)
    {
      // The grid indexer takes column first, then row, the reverse of this method's parameters.
      this.dgvData.CurrentCell = this.dgvData[columnIndex, rowIndex];
    }

    private void Initialize()
    {}

    private void ResetData(EditDataBase value)
    {}

    private void WireEvents()
    {}

    private void UnwireEvents()
    {}

    private void CellEnterTimer_Tick(object sender, EventArgs e)
    {}

    private void Control_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
    {}

    private void Control_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
    {}

    private void Control_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {}

    private void Control_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {}

    private void Control_KeyDown(object sender, KeyEventArgs e)
    {}

    private void Control_CellEnter(object sender, DataGridViewCellEventArgs e)
    {}

    private void Control_CellLeave(object sender, DataGridViewCellEventArgs e)
    {}

    private void Column_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {}

    private void Control_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {}

    /// <summary>
    /// Invalidating alone only repaints; UpdateCellValue also makes the grid fetch the value again,
    /// which virtual mode needs to show new data.
    /// </summary>
    private void EditData_CellValueInvalidated(object sender, RowColumnIndexEventArgs e)
    {
      this.dgvData.InvalidateCell(e.ColumnIndex, e.RowIndex);
      this.dgvData.UpdateCellValue(e.ColumnIndex, e.RowIndex);
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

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
      this.ResumeLayout(false);
    }
  }
}
