/*
 * Two internal dialogs for the data grid. frmExport collects export options, passes them to an
 * IExportHandler and shows progress while the handler runs; the handler reports rows back through
 * the IExportStatus members CurrentRow and MaximumRows. It runs in grid mode when ExportGrid is
 * set, and in file mode otherwise, where an existing target file blocks the export. The _start
 * field marks a running export for the Cancel button, and _exported turns the next OK click into
 * closing the dialog. frmSearch only gathers the needle, the column, the direction and its
 * options. It raises SearchRequested or CancelRequested so that its owner performs the search or
 * handles the close.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using BraraRio.Shared;
using BraraRio.ApplicationBasics;
using BraraRio.ApplicationBasics.Layout;
using Res = BraraRio.Browser.Resource.Controls;
using Str = BraraRio.Browser.Resource.Strings;

using Infragistics;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using BraraRio.Browser.Common;

namespace BraraRio.Browser {
	#region frmExport
	/// <summary>
	/// Form dialog to setup a export of data from a grid control.
	/// </summary>
	internal class frmExport : FormBase, IExportStatus {
		#region Ereignisse
		#region HelpRequestEventHandler
		/// <summary>
		/// Passed on through FormBase.OnHelpRequest when the user presses F1 (see OnHelpRequested
		/// below).
		/// </summary>
		public event HelpRequestEventHandler HelpRequested;
		#endregion HelpRequestEventHandler
		#endregion Ereignisse

		#region external
		public frmExport() {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

            // These texts come from the string resources and replace whatever the designer
            // resources set in InitializeComponent, so they must run after that call.
            this.lblDirectory.Text = Str.ExportForm.Directory;
            this.label1.Text = Str.ExportForm.File;
            this.lblRowsExported.Text = Str.ExportForm.RowsExported;
            this.chkExportColors.Text = Str.ExportForm.OptionColors;
            this.chkHeader.Text = Str.ExportForm.OptionTitle;
            this.chkSummenAusgeben.Text = Str.ExportForm.OptionSummary;
            this.label2.Text = Str.ExportForm.OptionSeparator;
            this.label3.Text = Str.ExportForm.SettingsPanel;
            this.sepInfo.Text = Str.ExportForm.Status;
            this.Text = Str.ExportForm.Title;
            // The order of these three items (comma, tab, semicolon) must match the separator
            // array indexed by SelectedIndex in butOk_Click; reordering one without the other
            // exports with the wrong separator.
            this.cboSeparator.Items.Add(Str.ExportForm.SeparatorKomma);
            this.cboSeparator.Items.Add(Str.ExportForm.SeparatorTab);
            this.cboSeparator.Items.Add(Str.ExportForm.SeparatorSemikolon);
            this.butCancel.Text = Str.ControlTexts.CancelButton;
            this.butHelp.Text = Str.ControlTexts.HelpButton;
            this.butOK.Text = Str.ControlTexts.OkButton;
        }
        /// <summary>
        /// A new help (F1) was requested by the user.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent) {
            // The base implementation is not called; the event and its arguments are handed to the
            // FormBase helper instead.
            this.OnHelpRequest(this.HelpRequested, hevent);
        }
        #endregion external

        #region properties
        /// <summary>
        /// Sets the exporter that should be used for the export.
        /// </summary>
        public IExportHandler ExportHandler {
            // Write-only. It must be set before OK or Cancel is clicked, because butOk_Click and
            // butCancel_Click dereference _exporter without a null check.
            set {
                this._exporter = value;
            }
        }
        /// <summary>
        /// Sets the view to overtake export settings from.
        /// </summary>
        public View CurrentView {
            // Stored only to be passed unchanged as the third argument of Export.
            get {
                return _view;
            }
            set {
                _view = value;
            }
        }
        /// <summary>
        /// Sets the grid that should be exported.
        /// </summary>
        public UltraGrid ExportGrid {
            // A non-null grid switches the dialog to grid mode: directory and column labels,
            // progress reporting and the skipped file-exists check all depend on it. Null means
            // file mode.
            set {
                this._grid = value;
            }
        }
        /// <summary>
        /// Sets the band key in which the exported data can be found.
        /// </summary>
        public string BandKey {
            // Used as the key into DisplayLayout.Bands in StartExport and passed to Export, so in
            // grid mode it must name an existing band.
            set {
                this._band = value;
            }
        }
        /// <summary>
        /// Gets or sets a flag that the file path is already fixed (if true, the user cannot change it).
        /// </summary>
        public bool FilePathIsFixed {
            // Derived from the panel's visibility rather than from a field; setting true hides and
            // disables the file name panel together.
            get {
                return !(this.pnlZieldatei.Visible);
            }
            set {
                this.pnlZieldatei.Enabled = !(value);
                this.pnlZieldatei.Visible = !(value);
            }
        }
        /// <summary>
        /// Sets the maximum number of rows to export.
        /// </summary>
        public int MaximumRows {
            // Only changes the progress bar's Maximum. The "x / y" label uses _maxRows instead,
            // which StartExport fills separately in grid mode.
            set {
                this.SetMaxRows(value);
            }
        }
        /// <summary>
        /// Sets information about the number of rows that were already processed by the exporter.
        /// </summary>
        public int CurrentRow {
            // Called by the exporter during the run. The value goes straight into prbRows.Value,
            // so it must lie between the bar's Minimum and Maximum or the ProgressBar throws
            // ArgumentOutOfRangeException.
            set {
                this.SetRowValue(value);
            }
        }
        #endregion properties

        #region internal
        /// <summary>
        /// Starts the export (connect with needed events, update status infos).
        /// </summary>
        private void StartExport() {
            // In grid mode the directory link shows the application's startup path. In file mode
            // it shows the part before the last backslash, e.g. C:\exp\a.csv gives C:\exp; without
            // a backslash the label keeps its earlier text.
            if (this._grid != null)
                this.lblDirectory.Text = Application.StartupPath;
            else {
                string fileName = ((FileInfo)this.txtFileName.Value).FullName;
                if (fileName.LastIndexOf(@"\") > -1)
                    this.lblDirectory.Text = fileName.Substring(0, fileName.LastIndexOf(@"\"));
            }
            // Grid mode shows the column count of the band with German pluralisation: 1 column
            // gives "1 Spalte", 3 columns give "3 Spalten". File mode shows the bare file name.
            if (this._grid != null)
                this.lblFile.Text = this._grid.DisplayLayout.Bands[this._band].Columns.Count + " Spalte" + ((this._grid.DisplayLayout.Bands[this._band].Columns.Count == 1) ? "" : "n");
            else
                this.lblFile.Text = ((FileInfo)this.txtFileName.Value).Name;
            this.lblMessage.Text = Str.ExportForm.LastMessageRunning;
            this.prbRows.Minimum = 0;
            // A non-default _start means an export is running; butCancel_Click compares it with
            // new DateTime() to choose between abort and close.
            this._start = System.DateTime.Now;
            this.picStatus.Image = Resource.Controls.ExportForm.ImgPending;
            // OK is disabled so the export cannot be started twice while it runs; Cancel stays
            // enabled so it can abort.
            this.butOK.Enabled = false;
            this.butCancel.Enabled = true;
            this.lblFile.Enabled = false;
            this.lblDirectory.Enabled = false;
            // Cleared so that a click on OK during or after a failed run does not take the close
            // branch.
            this._exported = false;
            if (this._grid != null) {
                // The exporter reports its rows to this dialog (IExportStatus) only in grid mode;
                // ExportEnd detaches it again.
                this._exporter.StatusHandler = this;
                // The visible row count only feeds the "x / y" label; the bar's Maximum is not
                // touched here and comes from MaximumRows.
                this._maxRows = this._grid.Rows.VisibleRowCount;
            }
        }
        /// <summary>
        /// Completes the export (disconnect from events, update status infos).
        /// </summary>
        /// <param name="state">The state of the export: true if sucessfull, false if not.</param>
        private void ExportEnd(bool state) {
            // Grid mode detaches the status callback set in StartExport and empties the bar. File
            // mode received no row reports, so the bar is filled to Maximum instead.
            if (this._grid != null) {
                this._exporter.StatusHandler = null;
                this.prbRows.Value = this.prbRows.Minimum;
            } else
                this.prbRows.Value = this.prbRows.Maximum;
            // The success flag chooses both the status image and the final message.
            this.picStatus.Image = (state) ? Resource.Controls.ExportForm.ImgSuccess : Resource.Controls.ExportForm.ImgError;
            this.lblMessage.Text = (state) ? Str.ExportForm.LastMessageSuccess : Str.ExportForm.LastMessageError;
            this.butOK.Enabled = true;
            this.butCancel.Enabled = true;
            // The directory and file links are re-enabled only after success, so the user can open
            // the target folder only when there is something in it.
            this.lblFile.Enabled = state;
            this.lblDirectory.Enabled = state;
            // Resetting _start to the default DateTime marks the export as finished, so the next
            // Cancel closes the dialog instead of aborting.
            this._start = new DateTime();
            // On success the next OK click closes the dialog with DialogResult.OK instead of
            // exporting again.
            this._exported = state;
        }
        /// <summary>
        /// Updates the current row in the export status.
        /// </summary>
        /// <param name="curRow"></param>
        private void SetRowValue(int curRow) {
            // Shows progress such as "37 / 120" with the row reported by the exporter and the row
            // total captured in StartExport.
            this.lblRowsExported.Text = curRow + " / " + this._maxRows;
            this.prbRows.Value = curRow;
        }
        /// <summary>
        /// Sets the maximum number of rows for the export status.
        /// </summary>
        /// <param name="rows"></param>
        private void SetMaxRows(int rows) {
            // Must be set before the first CurrentRow report so that the reported values fit into
            // the bar's range.
            this.prbRows.Maximum = rows;
        }

        private static string TimeTrim(TimeSpanHH zeit) {
            return zeit.Hours.ToString() + ":" + zeit.Minutes.ToString().TrimStart(new char[] { '0' }) + ":" + zeit.Seconds.ToString().TrimStart(new char[] { '0' });
        }
        #endregion internal

        #region button handling
        /// <summary>
        /// Checks if a file name cannot be written.
        /// </summary>
        private void txtFileName_TextChanged(object sender, System.EventArgs e) {
            // OK is enabled only for a non-empty file name for which the error extender's
            // CommitError returns false.
            if (this.txtFileName.Text != string.Empty && !this.extError.CommitError(this.txtFileName)) {
                this.butOK.Enabled = true;
            } else {
                this.butOK.Enabled = false;
            }
        }

        private void butOk_Click(object sender, System.EventArgs e) {
            // After a successful run OK acts as a close button; otherwise it starts an export.
            if (this._exported) {
                this.DialogResult = DialogResult.OK;
            } else {
                // The FileSavebox value is cast to FileInfo; its FullName is also stored as
                // LastFile in grid mode.
                FileInfo file = (FileInfo)this.txtFileName.Value;
                // Grid mode always exports. File mode exports only when the target file does not
                // exist yet; otherwise it leaves the file untouched and shows the exists message.
                if (this._grid != null || !(file.Exists)) {
                    try {
                        this.StartExport();
                        // Settings are created on first use and then overwritten on every run with
                        // the current checkbox choices.
                        if (this._exporter.ExportSettings == null)
                            this._exporter.ExportSettings = new ExportSettings();
                        this._exporter.ExportSettings.LastFile = file.FullName;
                        this._exporter.ExportSettings.ExportColors = this.chkExportColors.Checked;
                        this._exporter.ExportSettings.ExportHeader = this.chkHeader.Checked;
                        this._exporter.ExportSettings.ExportSummaries = this.chkSummenAusgeben.Checked;
                        // Die Einträge von cboSeparator: Komma, Tabulator, Semikolon.
                        if (this.cboSeparator.SelectedIndex > -1)
                            this._exporter.ExportSettings.Separator = new[] { ",", "\t", ";" }[this.cboSeparator.SelectedIndex];
                        // Export returns the success flag that ExportEnd needs; grid, band key and
                        // view are passed exactly as the properties received them.
                        this.ExportEnd(this._exporter.Export(this._grid, this._band, this._view));
                    } catch (Exception ex) {
                        // The status is reset to error before the exception is rethrown, so the
                        // buttons are enabled again and _start no longer marks a running export.
                        this.ExportEnd(false);
                        throw ex;
                    }
                } else {
                    // Nothing is started here, so _start and the buttons keep their current state.
                    this.lblMessage.Text = Str.ExportForm.LastMessageExists;
                }
            }
        }

        private void butCancel_Click(object sender, System.EventArgs e) {
            // An unset start time means no export is running, so Cancel closes the dialog;
            // otherwise it aborts the export and blocks the close that CancelButton would trigger.
            if (this._start == new DateTime()) {
                this.DialogResult = DialogResult.Cancel;
                this._cancelClose = false;
            } else {
                // Only sets the exporter's Cancel flag; the dialog stays open, and ExportEnd
                // updates the status once Export returns.
                this._exporter.Cancel = true;
                this._cancelClose = true;
            }
        }

        private void butHelp_Click(object sender, System.EventArgs e) {
        }
        #endregion button handling

        #region event handling
        private void lblFileInfo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
        }

        private void lblDirectory_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            // Opens the directory currently shown in the link label in a normal window.
            new CtrlLib.DirectoryInfo(this.lblDirectory.Text).Open(ProcessWindowStyle.Normal);
        }

        private void frmExport_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // The flag blocks only the first close attempt after an abort and is cleared right
            // away, so a later Cancel or close goes through.
            if (this._cancelClose) {
                e.Cancel = true;
                this._cancelClose = false;
            }
        }
		#endregion event handling

		#region disposal
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed designer components are disposed; the base form releases everything
			// else.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion disposal

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExport));
			this.butCancel = new System.Windows.Forms.Button();
			this.extError = new BraraRio.CtrlLib.ErrorExtender(this.components);
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tpgDefault = new System.Windows.Forms.TabPage();
			this.chkExportColors = new BraraRio.CtrlLib.Checkbox();
			this.chkSummenAusgeben = new BraraRio.CtrlLib.Checkbox();
			this.chkHeader = new BraraRio.CtrlLib.Checkbox();
			this.pnlTrennzeichen = new System.Windows.Forms.Panel();
			this.cboSeparator = new BraraRio.CtrlLib.Combobox();
			this.label2 = new BraraRio.CtrlLib.Label();
			this.pnlZieldatei = new System.Windows.Forms.Panel();
			this.txtFileName = new BraraRio.CtrlLib.FileSavebox();
			this.label1 = new BraraRio.CtrlLib.Label();
			this.pnlStatusBar = new System.Windows.Forms.Panel();
			this.prbRows = new System.Windows.Forms.ProgressBar();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label4 = new BraraRio.CtrlLib.Label();
			this.label3 = new BraraRio.CtrlLib.Label();
			this.sepInfo = new BraraRio.CtrlLib.Separator();
			this.txtHinweis = new BraraRio.CtrlLib.InfoBox();
			this.pnlStatus = new System.Windows.Forms.Panel();
			this.lblDirectory = new System.Windows.Forms.LinkLabel();
			this.lblFile = new System.Windows.Forms.LinkLabel();
			this.lblRowsExported = new BraraRio.CtrlLib.Label();
			this.lblMessage = new BraraRio.CtrlLib.Label();
			this.picStatus = new System.Windows.Forms.PictureBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butHelp = new System.Windows.Forms.Button();
			this.tabMain.SuspendLayout();
			this.tpgDefault.SuspendLayout();
			this.pnlTrennzeichen.SuspendLayout();
			this.pnlZieldatei.SuspendLayout();
			this.pnlStatusBar.SuspendLayout();
			this.panel4.SuspendLayout();
			this.pnlStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// butCancel
			// 
			resources.ApplyResources(this.butCancel, "butCancel");
			this.butCancel.Name = "butCancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tpgDefault);
			resources.ApplyResources(this.tabMain, "tabMain");
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			// 
			// tpgDefault
			// 
			this.tpgDefault.BackColor = System.Drawing.Color.Transparent;
			this.tpgDefault.Controls.Add(this.chkExportColors);
			this.tpgDefault.Controls.Add(this.chkSummenAusgeben);
			this.tpgDefault.Controls.Add(this.chkHeader);
			this.tpgDefault.Controls.Add(this.pnlTrennzeichen);
			this.tpgDefault.Controls.Add(this.pnlZieldatei);
			this.tpgDefault.Controls.Add(this.pnlStatusBar);
			resources.ApplyResources(this.tpgDefault, "tpgDefault");
			this.tpgDefault.Name = "tpgDefault";
			// 
			// chkExportColors
			// 
			resources.ApplyResources(this.chkExportColors, "chkExportColors");
			this.chkExportColors.Name = "chkExportColors";
			this.chkExportColors.Value = true;
			// 
			// chkSummenAusgeben
			// 
			resources.ApplyResources(this.chkSummenAusgeben, "chkSummenAusgeben");
			this.chkSummenAusgeben.Name = "chkSummenAusgeben";
			this.chkSummenAusgeben.Value = true;
			// 
			// chkHeader
			// 
			resources.ApplyResources(this.chkHeader, "chkHeader");
			this.chkHeader.Name = "chkHeader";
			this.chkHeader.Value = true;
			// 
			// pnlTrennzeichen
			// 
			this.pnlTrennzeichen.BackColor = System.Drawing.Color.Transparent;
			this.pnlTrennzeichen.Controls.Add(this.cboSeparator);
			this.pnlTrennzeichen.Controls.Add(this.label2);
			resources.ApplyResources(this.pnlTrennzeichen, "pnlTrennzeichen");
			this.pnlTrennzeichen.Name = "pnlTrennzeichen";
			// 
			// cboSeparator
			// 
			this.cboSeparator.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.cboSeparator, "cboSeparator");
			this.cboSeparator.Name = "cboSeparator";
			this.cboSeparator.ShowButton = true;
			this.cboSeparator.TabOnEnter = true;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// pnlZieldatei
			// 
			this.pnlZieldatei.BackColor = System.Drawing.Color.Transparent;
			this.pnlZieldatei.Controls.Add(this.txtFileName);
			this.pnlZieldatei.Controls.Add(this.label1);
			resources.ApplyResources(this.pnlZieldatei, "pnlZieldatei");
			this.pnlZieldatei.Name = "pnlZieldatei";
			// 
			// txtFileName
			// 
			resources.ApplyResources(this.txtFileName, "txtFileName");
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// pnlStatusBar
			// 
			resources.ApplyResources(this.pnlStatusBar, "pnlStatusBar");
			this.pnlStatusBar.Controls.Add(this.prbRows);
			this.pnlStatusBar.Controls.Add(this.panel4);
			this.pnlStatusBar.Controls.Add(this.sepInfo);
			this.pnlStatusBar.Controls.Add(this.txtHinweis);
			this.pnlStatusBar.Controls.Add(this.pnlStatus);
			this.pnlStatusBar.Name = "pnlStatusBar";
			// 
			// prbRows
			// 
			this.prbRows.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(179)))), ((int)(((byte)(187)))));
			resources.ApplyResources(this.prbRows, "prbRows");
			this.prbRows.Name = "prbRows";
			this.prbRows.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// panel4
			// 
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Controls.Add(this.label4);
			this.panel4.Controls.Add(this.label3);
			this.panel4.Name = "panel4";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// sepInfo
			// 
			this.sepInfo.BackColor = System.Drawing.Color.Transparent;
			this.sepInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.sepInfo, "sepInfo");
			this.sepInfo.Name = "sepInfo";
			// 
			// txtHinweis
			// 
			resources.ApplyResources(this.txtHinweis, "txtHinweis");
			this.txtHinweis.Name = "txtHinweis";
			// 
			// pnlStatus
			// 
			resources.ApplyResources(this.pnlStatus, "pnlStatus");
			this.pnlStatus.Controls.Add(this.lblDirectory);
			this.pnlStatus.Controls.Add(this.lblFile);
			this.pnlStatus.Controls.Add(this.lblRowsExported);
			this.pnlStatus.Controls.Add(this.lblMessage);
			this.pnlStatus.Controls.Add(this.picStatus);
			this.pnlStatus.Name = "pnlStatus";
			// 
			// lblDirectory
			// 
			resources.ApplyResources(this.lblDirectory, "lblDirectory");
			this.lblDirectory.Name = "lblDirectory";
			this.lblDirectory.TabStop = true;
			this.lblDirectory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDirectory_LinkClicked);
			// 
			// lblFile
			// 
			resources.ApplyResources(this.lblFile, "lblFile");
			this.lblFile.Name = "lblFile";
			this.lblFile.TabStop = true;
			this.lblFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblFileInfo_LinkClicked);
			// 
			// lblRowsExported
			// 
			this.lblRowsExported.BackColor = System.Drawing.Color.Transparent;
			this.lblRowsExported.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblRowsExported, "lblRowsExported");
			this.lblRowsExported.Name = "lblRowsExported";
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			// 
			// picStatus
			// 
			resources.ApplyResources(this.picStatus, "picStatus");
			this.picStatus.Name = "picStatus";
			this.picStatus.TabStop = false;
			// 
			// butOK
			// 
			resources.ApplyResources(this.butOK, "butOK");
			this.butOK.Name = "butOK";
			this.butOK.Click += new System.EventHandler(this.butOk_Click);
			// 
			// butHelp
			// 
			resources.ApplyResources(this.butHelp, "butHelp");
			this.butHelp.Name = "butHelp";
			this.butHelp.Click += new System.EventHandler(this.butHelp_Click);
			// 
			// frmExport
			// 
			this.AcceptButton = this.butOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.butCancel;
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butHelp);
			this.Name = "frmExport";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExport_FormClosing);
			this.tabMain.ResumeLayout(false);
			this.tpgDefault.ResumeLayout(false);
			this.pnlTrennzeichen.ResumeLayout(false);
			this.pnlZieldatei.ResumeLayout(false);
			this.pnlStatusBar.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.pnlStatus.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Vom Windows Form-Designer generierter Code

        #region Class members
        /// <summary>
        /// Set through ExportHandler; receives the settings, the status callback and the cancel
        /// flag.
        /// </summary>
        private IExportHandler _exporter;
		private UltraGrid _grid;
		private string _band;
		/// <summary>
		/// Row total for the "x / y" label; only set in grid mode.
		/// </summary>
		private int _maxRows;
		private int _exportedRows;
        /// <summary>
        /// True after a successful run until the next StartExport; it switches OK to closing the
        /// dialog.
        /// </summary>
        private bool _exported;
        /// <summary>
        /// One-shot guard read and cleared by frmExport_FormClosing.
        /// </summary>
        private bool _cancelClose;
        /// <summary>
        /// Start time of the running export, or the default DateTime when idle; it serves as the
        /// running flag.
        /// </summary>
        private System.DateTime _start;
        private View _view;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tpgDefault;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butHelp;
        private BraraRio.CtrlLib.ErrorExtender extError;
        private BraraRio.CtrlLib.Checkbox chkHeader;
        private System.Windows.Forms.Panel pnlTrennzeichen;
        private BraraRio.CtrlLib.Combobox cboSeparator;
        private BraraRio.CtrlLib.Label label2;
        private System.Windows.Forms.Panel pnlZieldatei;
        private BraraRio.CtrlLib.FileSavebox txtFileName;
        private BraraRio.CtrlLib.Label label1;
        private BraraRio.CtrlLib.Checkbox chkSummenAusgeben;
        private System.Windows.Forms.Panel pnlStatusBar;
        private System.Windows.Forms.ProgressBar prbRows;
        private System.Windows.Forms.Panel panel4;
        private BraraRio.CtrlLib.Label label4;
        private BraraRio.CtrlLib.Label label3;
        private BraraRio.CtrlLib.Separator sepInfo;
        private BraraRio.CtrlLib.Checkbox chkExportColors;
        private BraraRio.CtrlLib.InfoBox txtHinweis;
        private System.Windows.Forms.Panel pnlStatus;
        private System.Windows.Forms.LinkLabel lblDirectory;
        private System.Windows.Forms.LinkLabel lblFile;
        private BraraRio.CtrlLib.Label lblRowsExported;
        private BraraRio.CtrlLib.Label lblMessage;
        private System.Windows.Forms.PictureBox picStatus;
        #endregion Class members
    }
	#endregion frmExport

	#region frmSearch
	/// <summary>
	/// This form represents a search dialog to search a certain text within a grid.
	/// The dialog can be customized to be a small search window (non showing the tab control)
	/// and a full search dialog (showing all settings in the tab control).
	/// </summary>
	internal class frmSearch : System.Windows.Forms.Form {
        #region Events & Delegates
        /// <summary>
        /// Raised when a new search within the grid is requested by the user.
        /// </summary>
        public event System.EventHandler SearchRequested;
        /// <summary>
        /// Raised when the dialog should be canceled.
        /// </summary>
        public event System.EventHandler CancelRequested;
        #endregion Events & Delegates

        #region Constructor & Destructor
        /// <summary>
        /// Initializes a new instance of the frmSearch class.
        /// </summary>
		public frmSearch() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The needle box starts with the LabelSearch prompt; the Needle getter treats exactly
            // this text as an empty search.
            this.txtNeedle.Text = Str.SearchForm.LabelSearch;
            this.label2.Text = Str.SearchForm.LabelIn;
            this.label1.Text = Str.SearchForm.LabelFind;
            this.chkAnchorWindow.Text = Str.SearchForm.LabelKeepWindow;
            this.chkExact.Text = Str.SearchForm.LabelExact;
            this.tpgMain.Text = Str.SearchForm.ButLabelMain;
            this.butBackward.Text = Str.SearchForm.ButLabelBackward;
            this.butForward.Text = Str.SearchForm.ButLabelForward;
            this.butClose.Text = Str.ControlTexts.CloseButton;
            // The last column text and options are restored from Defaults.SearchSettings; empty
            // strings leave the designer values in place.
            if (Defaults.SearchSettings.Text != "") {
                this.cboColumns.Text = Defaults.SearchSettings.Text;
            }
            // The Pinnwand group is the form's Name, so entries are grouped per dialog type.
            if (Defaults.SearchSettings.Pinnwand != "") {
                this.txtNeedle.Pinnwand = Defaults.SearchSettings.Pinnwand;
                this.txtNeedle.PinnwandGroup = this.Name;
            }
            this.chkExact.Value = Defaults.SearchSettings.ExactMatch;
            this.chkAnchorWindow.Value = Defaults.SearchSettings.KeepWindowOnTop;
		}
		#region Clean up
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		#endregion cleaning up
		#endregion Constructor & Destructor

        #region Window Message Handling
        /// <summary>
        /// The handle was created for the form.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e) {
            base.OnHandleCreated(e);

            // Styles are applied once the window handle exists; each control is passed by ref so
            // ApplyGuiStyles may work on the field itself.
            BrowserManager.ApplyGuiStyles(this.GetType(), ref this.pictureLoading);
            BrowserManager.ApplyGuiStyles(this.GetType(), ref this.butClose);
            BrowserManager.ApplyGuiStyles(this.GetType(), ref this.butForward);
            BrowserManager.ApplyGuiStyles(this.GetType(), ref this.butBackward);
            BrowserManager.ApplyGuiStyles(this.GetType(), ref this.tabControls);

            BrowserManager.ApplyGuiStyles(this.GetType(), ref this.cboColumns);
            BrowserManager.ApplyGuiStyles(this.GetType(), ref this.txtNeedle);
            BrowserManager.ApplyGuiStyles(this.GetType(), ref this.chkAnchorWindow);
            BrowserManager.ApplyGuiStyles(this.GetType(), ref this.chkExact);

            this.Icon = Icons.GetInstance().GetIcon(Common.Icons.VIEW_SEARCH);
        }
        /// <summary>
        /// The user requests to close the form.
        /// </summary>
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e) {
            base.OnFormClosing(e);

            // A close by the user is always cancelled and turned into CancelRequested, so the
            // owner decides what happens to the window. Other close reasons go through unchanged.
            if (e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
                if (this.CancelRequested != null) {
                    this.CancelRequested(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// A new help (F1) was requested by the user.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent) {
            // Only the base behaviour; unlike frmExport no help event is raised.
            base.OnHelpRequested(hevent);
        }
        #endregion Window Message Handling

        #region Initializing
        /// <summary>
        /// Sets the columns in the grid to be included within the search.
        /// </summary>
        public Infragistics.Win.UltraWinGrid.ColumnsCollection GridColumns {
            set {
                this._gridCols = value;
                // The combo is filled only while it is empty, so later assignments replace the
                // searched columns but keep the first list of names (each column's ToString).
                if (this._gridCols != null && this.cboColumns.Items.Count == 0) {
                    string[] items = new string[this._gridCols.Count];
                    for (int i = 0; i < this._gridCols.Count; i++) {
                        items[i] = this._gridCols[i].ToString();
                    }
                    this.cboColumns.Items.AddRange(items);
                }
            }
        }
        #endregion Initializing

        #region Properties
        /// <summary>
        /// Sets the currently selected column.
        /// </summary>
        public string CurrentColumn {
            get {
                // A value that is not one of the listed columns, including typed free text or no
                // selection, yields LabelInAll, meaning a search in all columns.
                return (this.cboColumns.Items.IndexOf(this.cboColumns.Value ?? "") == -1) ? Str.SearchForm.LabelInAll : this.cboColumns.Value.ToString();
            }
            set {
                // Null is ignored. An unknown name sets _curCol to LabelInAll but leaves the combo
                // text unchanged.
                if (value == null)
                    return;
                if (this.cboColumns.Items.IndexOf(value) > -1) {
                    this.cboColumns.Text = value;
                    this._curCol = value;
                } else
                    this._curCol = Str.SearchForm.LabelInAll;
            }
        }

        /// <summary>
        /// Sets the needle to be searched for.
        /// </summary>
        public string Needle {
            get {
                // Returns an empty string while the box shows the prompt text, so the owner never
                // searches for the prompt itself.
                return (this.txtNeedle.Text != null && this.txtNeedle.Text != Str.SearchForm.LabelSearch) ? this.txtNeedle.Text : "";
            }
            set {
                // Null or empty restores the prompt text instead of clearing the box.
                if (value != null && value != "")
                    this.txtNeedle.Text = value.ToString();
                else
                    this.txtNeedle.Text = Str.SearchForm.LabelSearch;
            }
        }

        /// <summary>
        /// Gets a value indicating if the search should be processed backwards.
        /// </summary>
        public bool SearchBackward {
            get {
                // Set only by the two search buttons just before SearchRequested is raised.
                return this._searchBack;
            }
        }

        /// <summary>
        /// Gets a value indicating if the exact text specified in the needle should be found.
        /// </summary>
        public bool ExactMatch {
            get {
                return this.chkExact.Value;
            }
        }

        /// <summary>
        /// Gets a value indicating if the search window should be hidden on top of the report window.
        /// </summary>
        public bool AnchorWindow {
            get {
                return this.chkAnchorWindow.Value;
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the loading image.
        /// </summary>
        public bool PicLoadingVisible {
            get {
                return pictureLoading.Visible;
            }
            set {
                pictureLoading.Visible = value;
            }
        }

        #endregion Properties

        #region Event handling
        private void butBackward_Click(object sender, System.EventArgs e) {
            // Both search buttons set the direction and take a snapshot of the column before
            // raising the event; the owner reads SearchBackward, Needle and the other properties
            // in its handler.
            this._searchBack = true;
            this._curCol = this.CurrentColumn;
            this.OnSearchRequested();
        }

        private void butForward_Click(object sender, System.EventArgs e) {
            this._searchBack = false;
            this._curCol = this.CurrentColumn;
            this.OnSearchRequested();
        }

        /// <summary>
        /// Does not close the form itself; closing is left to the CancelRequested handler.
        /// </summary>
        private void butClose_Click(object sender, System.EventArgs e) {
            if (this.CancelRequested != null) {
                this.CancelRequested(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets a new column within the search parameters.
        /// </summary>
        private void cboColumns_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Keeps _curCol in step with the combo and falls back to LabelInAll for values not
            // among the items.
            if (this.cboColumns.Value != null && this.cboColumns.Value != this._curCol) {
                this._curCol = (this.cboColumns.Items.IndexOf(this.cboColumns.Value) > -1) ? this.cboColumns.Value.ToString() : Str.SearchForm.LabelInAll;
            }
        }

		#region Suchvorschlag
		/// <summary>
		/// The text in the needle has changed.
		/// </summary>
		private void txtNeedle_TextChanged(object sender, System.EventArgs e) {
			// if there are no grid columns, we return already here
			if (this._gridCols == null)
				return;
			// initialize stuff
			bool suggested = false;
			// Case-insensitive prefix completion against the header captions of data columns only;
			// the first matching column in collection order wins.
			string inputText = this.txtNeedle.Text.ToLower();
			// The caret position is saved because replacing Text moves it.
			int start = this.txtNeedle.SelectionStart;
			string content;
			string suggestion;
			// loop over all columns and compare current name with input
			foreach(Infragistics.Win.UltraWinGrid.UltraGridColumn curCol in this._gridCols) {
				string headerCaption = curCol.Header.Caption;
				// firstly check if the column is a data column
				if (BrowserManager.IsDataColumn(curCol)) {
					// now after a match of string with current input we break the suggestion logic
					if (headerCaption.ToLower().StartsWith(inputText)) {
						// check if the user has entered something to guess because of scanning he enters perhaps less
						if( inputText.Length > 0 ) {
							content = this.txtNeedle.Text;
							suggestion = headerCaption;
							suggested = true;
							this.txtNeedle.Text = suggestion;
							this.txtNeedle.SelectionStart = start;
							// The completed tail is selected so that further typing overwrites it.
							// Example: typing "kun" with caption "Kunde" sets the text to "Kunde",
							// SelectionStart to 3 and SelectionLength to 5 - 3 = 2, which selects
							// "de".
							this.txtNeedle.SelectionLength = suggestion.Length-content.Length;
							break;
						}
					}
				}
			}
		}
		#endregion 
        #endregion Event handling

        #region Internal Events
        /// <summary>
        /// Raised only by the forward and backward buttons; without a subscriber nothing happens.
        /// </summary>
        private void OnSearchRequested() {
            if (this.SearchRequested != null) {
                this.SearchRequested(this, EventArgs.Empty);
            }
        }
        #endregion Internal Events

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSearch));
            this.tabControls = new System.Windows.Forms.TabControl();
            this.tpgMain = new System.Windows.Forms.TabPage();
            this.pictureLoading = new System.Windows.Forms.PictureBox();
            this.cboColumns = new BraraRio.CtrlLib.Combobox();
            this.label2 = new BraraRio.CtrlLib.Label();
            this.butClose = new System.Windows.Forms.Button();
            this.butForward = new System.Windows.Forms.Button();
            this.txtNeedle = new BraraRio.CtrlLib.Textbox();
            this.label1 = new BraraRio.CtrlLib.Label();
            this.extCue = new BraraRio.CtrlLib.CueExtender(this.components);
            this.extError = new BraraRio.CtrlLib.ErrorExtender(this.components);
            this.chkExact = new BraraRio.CtrlLib.Checkbox();
            this.chkAnchorWindow = new BraraRio.CtrlLib.Checkbox();
            this.butBackward = new System.Windows.Forms.Button();
            this.tabControls.SuspendLayout();
            this.tpgMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControls
            // 
            this.tabControls.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControls.Controls.Add(this.tpgMain);
            resources.ApplyResources(this.tabControls, "tabControls");
            this.tabControls.Name = "tabControls";
            this.tabControls.SelectedIndex = 0;
            // 
            // tpgMain
            // 
            this.tpgMain.BackColor = System.Drawing.Color.Transparent;
            this.tpgMain.Controls.Add(this.pictureLoading);
            this.tpgMain.Controls.Add(this.cboColumns);
            this.tpgMain.Controls.Add(this.label2);
            this.tpgMain.Controls.Add(this.butClose);
            this.tpgMain.Controls.Add(this.butForward);
            this.tpgMain.Controls.Add(this.txtNeedle);
            this.tpgMain.Controls.Add(this.label1);
            this.tpgMain.Controls.Add(this.chkExact);
            this.tpgMain.Controls.Add(this.chkAnchorWindow);
            this.tpgMain.Controls.Add(this.butBackward);
            resources.ApplyResources(this.tpgMain, "tpgMain");
            this.tpgMain.Name = "tpgMain";
            // 
            // pictureLoading
            // 
            resources.ApplyResources(this.pictureLoading, "pictureLoading");
            this.pictureLoading.Name = "pictureLoading";
            this.pictureLoading.TabStop = false;
            // 
            // cboColumns
            // 
            this.cboColumns.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cboColumns, "cboColumns");
            this.cboColumns.Name = "cboColumns";
            this.cboColumns.ShowButton = true;
            this.cboColumns.TabOnEnter = true;
            this.cboColumns.SelectedIndexChanged += new System.EventHandler(this.cboColumns_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // butClose
            // 
            resources.ApplyResources(this.butClose, "butClose");
            this.butClose.Name = "butClose";
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // butForward
            // 
            resources.ApplyResources(this.butForward, "butForward");
            this.butForward.Name = "butForward";
            this.butForward.Click += new System.EventHandler(this.butForward_Click);
            // 
            // txtNeedle
            // 
            resources.ApplyResources(this.txtNeedle, "txtNeedle");
            this.txtNeedle.Name = "txtNeedle";
            this.txtNeedle.TextChanged += new System.EventHandler(this.txtNeedle_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkExact
            // 
            resources.ApplyResources(this.chkExact, "chkExact");
            this.chkExact.Name = "chkExact";
            this.chkExact.Value = true;
            // 
            // chkAnchorWindow
            // 
            resources.ApplyResources(this.chkAnchorWindow, "chkAnchorWindow");
            this.chkAnchorWindow.Name = "chkAnchorWindow";
            // 
            // butBackward
            // 
            resources.ApplyResources(this.butBackward, "butBackward");
            this.butBackward.Name = "butBackward";
            this.butBackward.Click += new System.EventHandler(this.butBackward_Click);
            // 
            // frmSearch
            // 
            this.AcceptButton = this.butForward;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.butClose;
            this.Controls.Add(this.tabControls);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSearch";
            this.ShowInTaskbar = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSearch_KeyDown);
            this.tabControls.ResumeLayout(false);
            this.tpgMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLoading)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        #region Private Methods
        /// <summary>
        /// Closes the search dialog window.
        /// </summary>
        private void frmSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // Escape goes through butClose, so it takes the same CancelRequested path as the Close
            // button.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                this.butClose.PerformClick();
        }
        #endregion Private Methods

        #region ClassMembers
		/**
		 * Local Fields
		 */
		private Infragistics.Win.UltraWinGrid.ColumnsCollection _gridCols;
		/// <summary>
		/// Last chosen column name, or LabelInAll when the search covers all columns.
		/// </summary>
		private string _curCol;
		/// <summary>
		/// True when the last search request was made with the backward button.
		/// </summary>
		private bool _searchBack;
		/**
		 * Designer Fields
		 */
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControls;
        private System.Windows.Forms.TabPage tpgMain;
        private System.Windows.Forms.Button butClose;
        private System.Windows.Forms.Button butForward;
        private BraraRio.CtrlLib.Textbox txtNeedle;
        private BraraRio.CtrlLib.CueExtender extCue;
        private BraraRio.CtrlLib.ErrorExtender extError;
        private BraraRio.CtrlLib.Combobox cboColumns;
        private BraraRio.CtrlLib.Checkbox chkExact;
        private BraraRio.CtrlLib.Checkbox chkAnchorWindow;
        private System.Windows.Forms.Button butBackward;
        private BraraRio.CtrlLib.Label label2;
        private BraraRio.CtrlLib.Label label1;
        private System.Windows.Forms.PictureBox pictureLoading;
        #endregion ClassMembers
    }
	#endregion frmSearch
}
