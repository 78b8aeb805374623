/*
 * Shows the browser's view definitions in a grid, one row per view with whether an initial filter
 * is set and its text, and lets the user confirm or cancel. Each time the form is shown, OnShown
 * builds the table (InitViewData, then PrepareDataSource, then the grid load) and focuses the
 * first row's title cell. Enter, the OK button and the OK tool end in setting DialogResult to OK
 * after copying the save checkbox into FilterSpeichern. Escape, the close button and the Esc tool
 * hide the form without touching FilterSpeichern. Every help path raises HelpRequested with the
 * same topic arguments.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using BraraRio.Res;
using BraraRio.Shared;
using ResWinforms = BraraRio.Res.Winforms.Properties.Resources;
using ResStrings = BraraRio.Browser.Properties.Resources;
using Gl = BraraRio.Shared.GlobalShared;

namespace BraraRio.Browser
{
internal partial class FilterReset : BraraRio.ApplicationBasics.Layout.FormBase
{
  public event HelpRequestEventHandler HelpRequested;
  private DataTable _dtSource;
  private Appearance _appearanceGray;
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.TabControl tabControl;
  private System.Windows.Forms.TabPage tabViews;
  private System.Windows.Forms.Button cmdClose;
  private System.Windows.Forms.Button cmdOK;
  private System.Windows.Forms.Button cmdHelp;
  private DataGrid grid1;
  private Panel panelGrid;
  private BraraRio.CtrlLib.InfoBox infoBox1;
  private BraraRio.CtrlLib.Checkbox chkFilterSave;
  private View _oView;
  private Hashtable _colPlaceHolders;
  private string _sListTitle = "Spaltenversionen";
  private bool _bFilterSpeichern;

  public FilterReset()
  {
    // This call is required by the Windows Form Designer.
    InitializeComponent();
    // Default result, so that leaving the dialog without an explicit choice reports Cancel.
    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    // Lets OnKeyDown see Escape and Enter before the focused grid does.
    this.KeyPreview = true;

    // Routes toolbar clicks and grid item clicks into the shared key and tool dispatch below.
    _tbrManager.ToolClick += _tbrManager_ToolClick;
    grid1.ItemClicked += grid1_ItemClicked;

    grid1.AfterCellMouseOver += grid1_AfterCellMouseOver;
    grid1.AfterCellMouseLeave += grid1_AfterCellMouseLeave;
  }


  protected override void OnKeyDown(KeyEventArgs e)
  {
    switch (e.KeyCode)
    {
      case Keys.Escape:
        // Escape reports No, which differs from the Cancel set by the close button; callers can
        // tell the two apart.
        this.DialogResult = System.Windows.Forms.DialogResult.No;
        Visible = false;
        break;
      case Keys.Enter:
        // The checkbox is copied only on the confirm paths, so after a cancel FilterSpeichern
        // keeps its earlier value.
        FilterSpeichern = chkFilterSave.Checked;
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        Visible = false;
        break;
      default:
        break;
    }
  }


  protected override void OnLoad(EventArgs e)
  {
    base.OnLoad(e);
    // The form's Name is the key passed to LoadSettings.
    this.LoadSettings(this.Name);
  }


  protected override void OnShown(EventArgs e)
  {
    base.OnShown(e);
    // The dialogs hide the form instead of disposing it, so a result from an earlier showing would
    // otherwise remain.
    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    InitViewData();
    grid1.Rows.ExpandAll(true);
    // Guards the Rows[0] access below, which an empty table would not support.
    if (_dtSource.Rows.Count > 0)
    {
      // Activation is allowed on the first row before its title cell is activated and selected.
      grid1.Rows[0].CellActivateAllowed = true;
      grid1.Rows[0].Cells[Gl.DtpFldNames.Title].Activate();
      grid1.Rows[0].Cells[Gl.DtpFldNames.Title].Selected = true;
      grid1.ActiveRow = grid1.Rows[0];
      grid1.ActiveRow.Cells[Gl.DtpFldNames.Title].Activate();
      grid1.ActiveRow.Cells[Gl.DtpFldNames.Title].Selected = true;
    }
    this.audioProvider1.PlaySound();
  }


  protected override void OnHelpRequested(HelpEventArgs hevent)
  {
    // Raised only when someone subscribed; the same topic arguments are used by every help path in
    // this form.
    if (HelpRequested != null)
      HelpRequested(this, new HelpRequestEventArgs(HelpDisplayMode.Topic, 700, FilterReset.BraraRioTag));
  }


  public View View
  {
    get { return _oView; }
    set { _oView = value; }
  }

 
  public Hashtable ColPlaceHolders
  {
    get { return _colPlaceHolders; }
    set { _colPlaceHolders = value; }
  }


  public string ListTitle
  {
    get { return _sListTitle; }
    set { _sListTitle = value; }
  }


  /// <summary>
  /// Set only from cmdOK_Click and the Enter key, and read by the caller after the dialog ends.
  /// </summary>
  public bool FilterSpeichern
  {
    get { return _bFilterSpeichern; }
    private set { _bFilterSpeichern = value; }
  }


  public ViewStyles Style
  {
    get { return _style; }
    set 
    {
      _style = value;
    }
  }


  private void InitViewData()
  {
    _dtSource = PrepareDataSource();
    grid1.GridDataLoad(_dtSource);
  }


  /// <summary>
  /// Builds the grid table with the columns Name, Title, IsFilterSet, FilterText and Text0 through
  /// Text29, 34 in all. Rows come from the number of BrowserView definitions: zero gives a single
  /// message row. One gives a header row, the main view's row and then a group row. More gives a
  /// header row, a group row titled with the current view, and one row per counted view. The
  /// running row count intRows is passed by reference to every insert helper.
  /// </summary>
  private DataTable PrepareDataSource()
  {
    int intRows = 0;
    int iViewsCount = ViewController.Instance.ViewDefinitions.Count(typeof(BrowserView));

    DataTable dt = new DataTable();
    dt.Columns.Add(Gl.DtpFldNames.Name);
    dt.Columns.Add(Gl.DtpFldNames.Title);

    dt.Columns.Add(Gl.DtpFldNames.IsFilterSet);
    dt.Columns.Add(Gl.DtpFldNames.FilterText);

    dt.Columns.Add(Gl.DtpFldNames.Text0);
    dt.Columns.Add(Gl.DtpFldNames.Text1);
    dt.Columns.Add(Gl.DtpFldNames.Text2);
    dt.Columns.Add(Gl.DtpFldNames.Text3);
    dt.Columns.Add(Gl.DtpFldNames.Text4);
    dt.Columns.Add(Gl.DtpFldNames.Text5);
    dt.Columns.Add(Gl.DtpFldNames.Text6);
    dt.Columns.Add(Gl.DtpFldNames.Text7);
    dt.Columns.Add(Gl.DtpFldNames.Text8);
    dt.Columns.Add(Gl.DtpFldNames.Text9);
    dt.Columns.Add(Gl.DtpFldNames.Text10);
    dt.Columns.Add(Gl.DtpFldNames.Text11);
    dt.Columns.Add(Gl.DtpFldNames.Text12);
    dt.Columns.Add(Gl.DtpFldNames.Text13);
    dt.Columns.Add(Gl.DtpFldNames.Text14);
    dt.Columns.Add(Gl.DtpFldNames.Text15);
    dt.Columns.Add(Gl.DtpFldNames.Text16);
    dt.Columns.Add(Gl.DtpFldNames.Text17);
    dt.Columns.Add(Gl.DtpFldNames.Text18);
    dt.Columns.Add(Gl.DtpFldNames.Text19);
    dt.Columns.Add(Gl.DtpFldNames.Text20);
    dt.Columns.Add(Gl.DtpFldNames.Text21);
    dt.Columns.Add(Gl.DtpFldNames.Text22);
    dt.Columns.Add(Gl.DtpFldNames.Text23);
    dt.Columns.Add(Gl.DtpFldNames.Text24);
    dt.Columns.Add(Gl.DtpFldNames.Text25);
    dt.Columns.Add(Gl.DtpFldNames.Text26);
    dt.Columns.Add(Gl.DtpFldNames.Text27);
    dt.Columns.Add(Gl.DtpFldNames.Text28);
    dt.Columns.Add(Gl.DtpFldNames.Text29);

    var iVisColsCount = Columns.VisiblePlaceHoldersList.Count;
    var iHidColsCount = Columns.PlaceHoldersList.Count - Columns.VisiblePlaceHoldersList.Count;
    var vd = ViewController.Instance.ViewDefinitions.Current;

    // For 0, 1 or more view definitions, as described above.
    switch (iViewsCount)
    {
      case 0:
        // Values are positional: Name, Title, IsFilterSet, FilterText, then Text0.
        dt.Rows.Add(14, 0, false, null, Gl.UIStrings.ViewsCount0);
        break;
      case 1:
      {
        // The header row is named Standard_2 when there are no visible placeholder columns,
        // otherwise Standard. Its title is the fallback ViewTitle in parentheses, and its Text0 is
        // the fallback entry keyed by the count, for example ViewsCount1 here or ViewsCount3 for
        // three views.
        if (iVisColsCount == 0)
          dt = InsertRow(dt, ref intRows, "Standard_2", "(" + LgValues.FallbackDict["ViewTitle"] + ")", false, null, LgValues.FallbackDict["ViewsCount" + iViewsCount]);
        else
          dt = InsertRow(dt, ref intRows, "Standard", "(" + LgValues.FallbackDict["ViewTitle"] + ")", false, null, LgValues.FallbackDict["ViewsCount" + iViewsCount]);

        var view = ViewController.Instance.ViewMain.View;
        var viewTitle = vd.Title;

        // IsFilterSet is true when GlupView's InitFilter differs from Filter.Emtpy, and its Text
        // fills FilterText; the mouse-over tooltip reads both columns.
        dt = InsertRow(dt, ref intRows, view.ViewName, viewTitle, 
          ViewController.Instance.GlupView.InitFilter != Filter.Emtpy, 
          ViewController.Instance.GlupView.InitFilter.Text, null, view.ViewName);
        // Ansichtsname Gruppe
        dt = InsertAnsichtGroup(dt, Gl.UIStrings.Views, ref intRows);
        break;
      }
      default:
        if (iVisColsCount == 0)
          dt = InsertRow(dt, ref intRows, "Standard_2", "(" + LgValues.FallbackDict["ViewTitle"] + ")", false, null, LgValues.FallbackDict["ViewsCount" + iViewsCount]);
        else
          dt = InsertRow(dt, ref intRows, "Standard", "(" + LgValues.FallbackDict["ViewTitle"] + ")", false, null, LgValues.FallbackDict["ViewsCount" + iViewsCount]);
        // Each pass takes the view and title from vd, the current definition, and the filter state
        // from GlupView.
        for (int i = 0; i < iViewsCount; i++)
        {
          var view = vd.View;
          var viewTitle = vd.Title;
          // The group row is inserted only once, ahead of the first view row.
          if (i == 0)
            // Ansichtsname der Hauptansicht
            dt = InsertAnsichtGroup(dt, viewTitle, ref intRows);

          dt = InsertRow(dt, ref intRows, 
            view.ViewName, 
            viewTitle, 
            ViewController.Instance.GlupView.InitFilter != Filter.Emtpy, 
            ViewController.Instance.GlupView.InitFilter.Text, null, view.ViewName);
          _appearanceGray = new Appearance();
          _appearanceGray.BackColor = Color.Ivory;
          _appearanceGray.FontData.Italic = DefaultableBoolean.True;
        }
        break;
    }

    return dt;
  }


  private void infoBox1_LinkClicked(object sender, string hRef)
  {
    ApplicationBasics.Diagnostics.OpenHelpTopicByAnchor(this.GetType().Name, hRef);
  }


  private void cmdOK_Click(object sender, System.EventArgs e)
  {
    FilterSpeichern = chkFilterSave.Checked;
    this.DialogResult = System.Windows.Forms.DialogResult.OK;
    Visible = false;
  }


  private void cmdClose_Click(object sender, System.EventArgs e)
  {
    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    Visible = false;
  }


  private void cmdHelp_Click(object sender, System.EventArgs e)
  {
    if (HelpRequested != null)
      HelpRequested(this, new HelpRequestEventArgs(HelpDisplayMode.Topic, 700, FilterReset.BraraRioTag));
  }


  /// <summary>
  /// Acts only on a checked ButtonTool that has a shortcut; the tool's root key is the name
  /// dispatched.
  /// </summary>
  private void _tbrManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
  {
    if (e.Tool.IsChecked == true)
    {
      if (e.Tool is ButtonTool)
      {
        if ((e.Tool as ButtonTool).SharedProps.Shortcut != Shortcut.None)
        {
          string toolName = e.Tool.InstanceProps.RootProps.Key;
          ToolClickHandler(toolName);
        }
      }
    }
  }


  private void grid1_Load(object sender, System.EventArgs e)
  {
  }


  private void grid1_AfterViewSwitch(object sender, System.EventArgs e)
  {
  }


  /// <summary>
  /// Only the help tool acts here; the save and Esc keys are accepted but do nothing.
  /// </summary>
  private void grid1_ItemClicked(string key, Infragistics.Win.UltraWinToolbars.ToolBase tool, object ListObject)
  {
    switch (tool.Key)
    {

      case "tbrBtnSave":
        break;

      case "tbrBtnHelp":
        if (HelpRequested != null)
          HelpRequested(this, new HelpRequestEventArgs(HelpDisplayMode.Topic, 700, FilterReset.BraraRioTag));
        break;

      case "tbrBtnEsc":
        break;

      default:
        break;
    }


  }


  private void grid1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
  {
    string toolName;
    // Maps the pressed key to a toolbar tool name.
    toolName = e.ToToolName();

    // Every key except these two is swallowed, both Handled and SuppressKeyPress, even when
    // ToolClickHandler has no case for its name. The two excluded keys still reach the grid.
    if (toolName != "tbrBtnNextLid" && toolName != "tbrBtnPrevLid")
    {
      e.SuppressKeyPress = e.Handled = true;
      ToolClickHandler(toolName);
    }
  }


  private void grid1_HelpRequest(HelpRequestEventArgs e)
  {
    if (HelpRequested != null)
      HelpRequested(this, new HelpRequestEventArgs(HelpDisplayMode.Topic, 700, FilterReset.BraraRioTag));
  }


  private void grid1_AfterCellMouseOver(object sender, CellMouseOverEventArgs e)
  {
    // A tooltip appears only on rows whose IsFilterSet cell is true, and it shows that row's
    // FilterText.
    if (e.Cell.Row.Cells[Gl.DtpFldNames.IsFilterSet].IsTrue())
    {
      e.Cell.ToolTipText = e.Cell.Row.Cells[Gl.DtpFldNames.FilterText].Value.ToString();
    }
  }

  private void grid1_AfterCellMouseLeave(object sender, CellMouseOverEventArgs e)
  {
    // Cleared when the pointer leaves, so the filter text does not stay on the cell.
    e.Cell.ToolTipText = null;
  }


  private ExternColumns Columns
  {
    get
    {
      return null;
    }
  }

 
  /// <summary>
  /// Routes tool names to the same handlers as the buttons, so keys, tools and buttons behave
  /// alike; unknown names do nothing.
  /// </summary>
  private void ToolClickHandler(string toolName)
  {
    switch (toolName)
    {
      case "tbrBtnEsc":
        this.cmdClose_Click(this, new EventArgs());
        break;

      case "tbrBtnOK":
        this.cmdOK_Click(this, new EventArgs());
        break;

      case "tbrBtnHelp":
        this.cmdHelp_Click(this, new EventArgs());
        break;

    default: //tbrBtnSave:
        break;
    }
  }


  private void Formatierung()
  {

  }


  /// <summary>
  /// Disposes the designer's component container only on an explicit Dispose, not during
  /// finalization.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      if (components != null)
      {
        components.Dispose();
      }
    }
    base.Dispose(disposing);
  }

  #region Vom Windows Form-Designer generierter Code
  /// <summary>
  /// Erforderliche Methode für die Designerunterstützung.
  /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
  /// </summary>
  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FilterReset));
      this.tabControl = new System.Windows.Forms.TabControl();
      this.tabViews = new System.Windows.Forms.TabPage();
      this.panelGrid = new System.Windows.Forms.Panel();
      this.grid1 = new BraraRio.Browser.DataGrid();
      this.cmdClose = new System.Windows.Forms.Button();
      this.cmdOK = new System.Windows.Forms.Button();
      this.cmdHelp = new System.Windows.Forms.Button();
      this.infoBox1 = new BraraRio.CtrlLib.InfoBox();
      this.chkFilterSave = new BraraRio.CtrlLib.Checkbox();
      this.tabControl.SuspendLayout();
      this.tabViews.SuspendLayout();
      this.panelGrid.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tabViews);
      this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
      this.tabControl.HotTrack = true;
      this.tabControl.Location = new System.Drawing.Point(0, 0);
      this.tabControl.Margin = new System.Windows.Forms.Padding(0);
      this.tabControl.Name = "tabControl";
      this.tabControl.Padding = new System.Drawing.Point(16, 3);
      this.tabControl.SelectedIndex = 0;
      this.tabControl.ShowToolTips = true;
      this.tabControl.Size = new System.Drawing.Size(678, 200);
      this.tabControl.TabIndex = 1;
      // 
      // tabViews
      // 
      this.tabViews.Controls.Add(this.panelGrid);
      this.tabViews.Location = new System.Drawing.Point(4, 23);
      this.tabViews.Margin = new System.Windows.Forms.Padding(0);
      this.tabViews.Name = "tabViews";
      this.tabViews.Size = new System.Drawing.Size(670, 173);
      this.tabViews.TabIndex = 0;
      this.tabViews.Tag = "";
      this.tabViews.Text = "Spaltendarstellung";
      this.tabViews.ToolTipText = "tbrBtnDisplay";
      // 
      // panelGrid
      // 
      this.panelGrid.Controls.Add(this.grid1);
      this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelGrid.Location = new System.Drawing.Point(0, 0);
      this.panelGrid.Name = "panelGrid";
      this.panelGrid.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
      this.panelGrid.Size = new System.Drawing.Size(670, 173);
      this.panelGrid.TabIndex = 5;
      // 
      // grid1
      // 
      this.grid1.AllowDrop = true;
      this.grid1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(231)))));
      this.grid1.CanInitFilter = false;
      this.grid1.CellSelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
      this.grid1.CellSelectionForeColor = System.Drawing.Color.Black;
      this.grid1.DisplayDocumentLinks = true;
      this.grid1.DisplayLayout.AddNewBox.Hidden = false;
      this.grid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
      this.grid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      this.grid1.DisplayLayout.MaxColScrollRegions = 1;
      this.grid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.CellSelect;
      this.grid1.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
      this.grid1.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Free;
      this.grid1.DisplayLayout.Override.RowUpdateCancelAction = Infragistics.Win.UltraWinGrid.RowUpdateCancelAction.RetainDataAndActivation;
      this.grid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
      this.grid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.grid1.DisplayLayout.Override.SummaryFooterCaption = "Anzahl";
      this.grid1.DisplayLayout.SectionDisplayStyle = Infragistics.Win.UltraWinGrid.SectionDisplayStyle.Normal;
      this.grid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand;
      this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grid1.FilterInitString = null;
      this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.grid1.GridTitle = "";
      this.grid1.HelpRequest += this.grid1_HelpRequest;
      this.grid1.Location = new System.Drawing.Point(0, 0);
      this.grid1.MaxRows = 1024;
      this.grid1.Name = "grid1";
      this.grid1.NullDisplayText = "<NULL>";
      this.grid1.ShowCreatedTimeStampWhenEmpty = false;
      this.grid1.ShowFieldTitles = Infragistics.Win.DefaultableBoolean.False;
      this.grid1.ShowNewWhenEmpty = false;
      this.grid1.Size = new System.Drawing.Size(669, 172);
      this.grid1.TabIndex = 5;
      this.grid1.Text = "Dept1";
      this.grid1.AfterCellMouseOver += this.grid1_AfterCellMouseOver;
      this.grid1.AfterCellMouseLeave += this.grid1_AfterCellMouseLeave;
      this.grid1.Load += new System.EventHandler(this.grid1_Load);
      this.grid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid1_KeyDown);
      // 
      // cmdClose
      // 
      this.cmdClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage")));
      this.cmdClose.Location = new System.Drawing.Point(16, 208);
      this.cmdClose.Name = "cmdClose";
      this.cmdClose.Size = new System.Drawing.Size(150, 26);
      this.cmdClose.TabIndex = 1;
      this.cmdClose.Text = "ESC Abbruch";
      this.cmdClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdClose.UseVisualStyleBackColor = true;
      this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
      // 
      // cmdOK
      // 
      this.cmdOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage1")));
      this.cmdOK.Location = new System.Drawing.Point(182, 208);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size(150, 26);
      this.cmdOK.TabIndex = 2;
      this.cmdOK.Text = "↵ OK";
      this.cmdOK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdOK.UseVisualStyleBackColor = true;
      this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
      // 
      // cmdHelp
      // 
      this.cmdHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage2")));
      this.cmdHelp.Location = new System.Drawing.Point(512, 208);
      this.cmdHelp.Name = "cmdHelp";
      this.cmdHelp.Size = new System.Drawing.Size(150, 26);
      this.cmdHelp.TabIndex = 3;
      this.cmdHelp.Text = "F1 Hilfe";
      this.cmdHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdHelp.UseVisualStyleBackColor = true;
      this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
      // 
      // infoBox1
      // 
      this.infoBox1.DocumentPath = null;
      this.infoBox1.DocumentText = resources.GetString("resource.DocumentText");
      this.infoBox1.DocumentType = BraraRio.CtrlLib.DocumentType.Text;
      this.infoBox1.Location = new System.Drawing.Point(12, 252);
      this.infoBox1.Name = "infoBox1";
      this.infoBox1.OriginalDocumentPath = null;
      this.infoBox1.Size = new System.Drawing.Size(650, 70);
      this.infoBox1.TabIndex = 10;
      this.infoBox1.LinkClicked += new BraraRio.CtrlLib.LinkClickedEventHandler(this.infoBox1_LinkClicked);
      // 
      // chkFilterSave
      // 
      this.chkFilterSave.AutoSize = true;
      this.chkFilterSave.Location = new System.Drawing.Point(36, 227);
      this.chkFilterSave.Name = "chkFilterSave";
      this.chkFilterSave.Size = new System.Drawing.Size(187, 21);
      this.chkFilterSave.TabIndex = 11;
      this.chkFilterSave.Text = "Spaltendarstellung speichern";
      this.chkFilterSave.UseVisualStyleBackColor = true;
      // 
      // FilterReset
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(678, 352);
      this.Controls.Add(this.chkFilterSave);
      this.Controls.Add(this.infoBox1);
      this.Controls.Add(this.cmdHelp);
      this.Controls.Add(this.cmdOK);
      this.Controls.Add(this.cmdClose);
      this.Controls.Add(this.tabControl);
      this.tabControl.ResumeLayout(false);
      this.tabViews.ResumeLayout(false);
      this.panelGrid.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

  }
  #endregion

  }
}
