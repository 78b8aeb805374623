/*
 * Lists the stored views in a grid, lets the user open, edit, delete or name and save one, and
 * writes the chosen visibility level and style back to the Views collection. On load, InitDataView
 * calls LoadData on the shared _viewHandler cursor, PrepareDataSource walks it from MoveFirst to
 * EOF into a DataTable, and the grid is bound to that table through a BindingSource. Edit and
 * delete narrow the cursor to the selected row with SetFilter and LoadData before checking owner,
 * admin and expert rights. OK and Open both run Conditional, which in save mode sets the visible
 * level and calls DoRename. Because every step moves or refilters the same cursor, it is rewound
 * with MoveFirst before it is walked again.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Data;
using System.Threading;
using System.Web;

using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;

using BraraRio.ApplicationBasics;
using BraraRio.ApplicationBasics.Layout;
using BraraRio.ApplicationBasics.Design;

using BraraRio.Shared;

using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace BraraRio.Browser
{
	internal partial class ViewsManager : FormBase
	{
		/// <summary>
		/// Subscribers are kept in _helpRequested. OnHelpRequested calls them only when HelpManager
		/// handled F1 for this form and the event is not yet marked handled.
		/// </summary>
		public event HelpRequestEventHandler HelpRequested
		{
			add { _helpRequested += value; }
			remove { _helpRequested -= value; }
		}
		/// <summary>
		/// ViewLoad shows the start frame and an enabled grid. ViewSave hides the start frame,
		/// disables the grid, and makes Conditional store the visibility level and call DoRename.
		/// </summary>
		public enum DialogModes { ViewLoad, ViewSave }
		public delegate void OnLoadRequestedDelegate();
		
		private HelpRequestEventHandler _helpRequested;
		public event OnLoadRequestedDelegate OnLoadRequested;
		/// <summary>
		/// Supplies the connection's DBMS name for the grid binding, the name check in
		/// CheckSaveAllowed, LoadStyles, and the Add and Save calls in DoRename, so it must be
		/// assigned before the form loads.
		/// </summary>
		private Views _views;
        /// <summary>
        /// Set only after a confirmed delete; cmdClose_Click reads it to decide whether the current
        /// view's styles are reloaded.
        /// </summary>
        private bool _deletedSome = false;
        /// <summary>
        /// Created anew in each OnLoad with a 100 ms interval; its tick handler stops it and
        /// focuses the grid.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        /// <summary>
        /// One cursor shared by PrepareDataSource, EditView, DeleteView, Conditional,
        /// cmdClose_Click and FindAnSelectCurrentCopyFromID. Each SetFilter plus LoadData changes
        /// which records it covers, so after an edit or delete it may hold only the selected view.
        /// </summary>
        private ViewDataHandlerBase _viewHandler;
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabViews;
        private BraraRio.CtrlLib.Checkbox chkPublic;
        private BraraRio.CtrlLib.Textbox txtViewName;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdOK;
        private BraraRio.CtrlLib.ErrorExtender extError;
        private System.Windows.Forms.Button cmdHelp;
        private BraraRio.CtrlLib.Label label1;
        private BraraRio.CtrlLib.Textbox txtDescription;
        private BraraRio.CtrlLib.Checkbox chkSynchMode;
        private BraraRio.CtrlLib.Label label2;
        private BraraRio.CtrlLib.RadioGroup radioGroup1;
        private DataGrid grid1;
        private System.Windows.Forms.Panel panelOptions;
        private System.Windows.Forms.GroupBox frameEdit;
        private System.Windows.Forms.GroupBox frameStart;
        private BraraRio.CtrlLib.Label label3;
        private System.Windows.Forms.Button cmdLoadSelected;
        private System.Windows.Forms.Button cmdCleanForm;
		/// <summary>
		/// Defaults to ViewLoad, the first enum member, when the caller does not set DialogMode.
		/// </summary>
		private DialogModes _dialogMode;
        private Hashtable _colPlaceHolders;
        /// <summary>
        /// Conditional appends to this list, so the caller must assign it before that path can run.
        /// </summary>
        private List<string> _hiddenTOViews;
        private System.Windows.Forms.Panel panelGrid;
        private BraraRio.CtrlLib.Label lblKeineAnsichtenVorhanden;
		
		public ViewsManager()
		{
			//
			// Required for Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Setup order matters: the data view is bound before the grid is initialised and the
        /// column settings are reset against the grid's backup configuration.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Built before any binding; the interval is in milliseconds.
            _timer = new System.Windows.Forms.Timer();
            _timer.Interval = 100;
            _timer.Tick += new EventHandler(_timer_Tick);

            InitDataView();

            this.grid1.Init();
            
            // Style must be assigned before the form loads, because Initialize is called on it
            // directly.
            this.Style.Initialize();
            this.Style.ColumnsSettings.Initialize();
            // Columns reads the grid's backup configuration list, so grid1.Init must already have
            // run when the column settings are reset here.
            this.Style.ColumnsSettings.Reset(Columns);
            
            // In save mode the start frame (open, clear) is hidden and the grid disabled, so only
            // name, description and visibility can be entered.
            if (DialogMode == DialogModes.ViewSave)
            {
                frameStart.Visible = false;
                this.txtViewName.Focus();
                // 215 pixels high instead of the 345 used in load mode, because the start frame is
                // hidden in this mode.
                this.Size = new System.Drawing.Size(471, 215);
                this.grid1.Enabled = false;
                this.cmdCleanForm.Enabled = false;
                this.cmdHelp.Enabled = false;
                // Evaluates the name given by the caller, so OK starts enabled only for a
                // non-empty name not already present in Views.
                this.CheckSaveAllowed();
            }
            else
            {
                this.Size = new System.Drawing.Size(471, 345);
                this.grid1.Enabled = true;
            	// Browse mode is set only in load mode, where rows are picked rather than typed.
            	this.grid1.BrowseMode = true;
                this.grid1.Select();
            }

            // The handler is rewound after binding because later calls iterate it from the first
            // record.
            _viewHandler.MoveFirst();
            this.grid1.RefreshList();
            // The ghost row is skipped by EditView and DeleteView, which return early when it is
            // the active row.
            this.grid1.AddGhostRow();

            // Zero rows hides the grid and disables opening and clearing, as there is nothing to
            // select.
            if (this.grid1.Rows.Count == 0)
            {
                this.panelGrid.Visible = false;
                this.cmdLoadSelected.Enabled = false;
                this.cmdCleanForm.Enabled = false;
            }
            else
            {
                this.grid1.SetFocus();
                // The first data row is selected so that edit and delete have an active row to act
                // on.
                this.grid1.SelectRow(1);

                // Walks the cursor once more after the first row has been selected.
                FindAnSelectCurrentCopyFromID();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            // Form activation is forwarded to the grid; MouseClick is wired here, after the form
            // is shown.
            if (this.FindForm() != null)
                this.FindForm().Activated += new EventHandler(grid1.OnFormActivated);
            this.grid1.RefreshGridLayout();
            // Layout is refreshed before the list, now that the form is visible.
            this.grid1.RefreshList();

            this.grid1.MouseClick +=new MouseEventHandler(grid1.OnMouseDown);
  
            base.OnShown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyData includes modifiers, so only a plain F1 opens help; Shift+F1 and any other
            // key fall through to the base handler.
            switch (e.KeyData)
            {
                case Keys.F1:
                    // The current mouse position is passed as the help location, just as for a
                    // help request coming from Windows.
                    OnHelpRequested(new HelpEventArgs(Control.MousePosition));
                    break;
                default:
                    base.OnKeyDown(e);
                    break;
            }
        }

		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// If help cannot be shown for this form, a not-found message is shown and the request
			// is marked handled; otherwise subscribers get it only while it is still unhandled.
			if (HelpManager.HelpOnF1(this, hevent))
			{
				// A subscriber that sets Handled does not stop later subscribers, because they are
				// all invoked through one multicast delegate call.
				if (this._helpRequested != null && hevent.Handled == false)
				{
					this._helpRequested(this, hevent);
				}
			}
			else
			{
                // The lookup key passed here differs from the form's class name.
                HelpMessageBox.ShowNotFound("ViewManager");
				hevent.Handled = true;				
			}
		}

        protected override void WndProc(ref Message m)
        {
            // The desktop help message is routed to the help button handler instead of default
            // processing.
            if (m.Msg == (int)Constants.WindowsMessages.WM_HELP_DESKTOP)
            {
                // cmdHelp_Click ignores its arguments, so nulls are passed, and the message is not
                // handed on to base processing.
                this.cmdHelp_Click(null, null);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

		#region Properties
		public DialogModes DialogMode
		{
			get { return _dialogMode; }
			set
			{
				// No change event is raised, so the comparison only skips redundant writes; the
				// mode is read in OnLoad and Conditional.
				if (_dialogMode != value)
				{
					_dialogMode = value;
				}
			}
		}
		
		public Views Views
		{
			get { return _views; }
			set
			{
				if (_views != value)
				{
					_views = value;
				}
			}
		}
		
		/// <summary>
		/// Declared with new, so it hides the base member; code that holds the form as FormBase
		/// reaches the base Style, not this one.
		/// </summary>
		public new ViewStyles Style
		{
			get { return _style; }
			set
			{
				if (_style != value)
				{
					_style = value;
				}
			}
		}

		public Hashtable ColPlaceHolders
		{
			get { return _colPlaceHolders; }
			set { _colPlaceHolders = value; }
		}

		/// <summary>
		/// The caller reads the entries added in Conditional after the dialog closes.
		/// </summary>
		public List<string> HiddenTOViews
		{
			get { return _hiddenTOViews; }
			set { _hiddenTOViews = value; }
		}
		#endregion
        #region Helpers
        /// <summary>
        /// Loads all views from the handler and binds them to the grid through a BindingSource,
        /// with only the Permission menu item visible.
        /// </summary>
        private void InitDataView()
        {
            // LoadData is called before any SetFilter here; its return value is not checked, so an
            // empty or failed load simply gives an empty table.
            _viewHandler.LoadData();
            DataTable dataSource = PrepareDataSource();
            BindingSource bindingSrc = new BindingSource();
            bindingSrc.DataSource = dataSource;
            this.grid1.SetListName("Views_1");
            this.grid1.SetVerticalScrollBarVisible(true);
            // The BindingSource wraps the DataTable, so later grid refreshes read the table built
            // here.
            this.grid1.SetDataSource(bindingSrc, Views.Connection.DBMSName);
            this.grid1.SetVisibleMenuItems(new string[] { "Permission" });
        }

        /// <summary>
        /// Builds one row per view. Private and Locked hold "x" or an empty string rather than
        /// booleans, and Permission holds the numeric visible level as text.
        /// </summary>
        private DataTable PrepareDataSource()
        {
            DataTable dataSource = new DataTable();

            // View is the only integer column. EditView, DeleteView and Conditional read the
            // "View" cell by name and cast it to int, so renaming or retyping this column breaks
            // all three.
            DataColumn view = new DataColumn("View", typeof(System.Int32));
            DataColumn private_ = new DataColumn("Private", typeof(System.String));
            DataColumn caption = new DataColumn("Caption", typeof(System.String));
            DataColumn description = new DataColumn("Description", typeof(System.String));
            DataColumn copy_from_name = new DataColumn("Copy from name", typeof(System.String));
            DataColumn locked = new DataColumn("Locked", typeof(System.String));
            DataColumn logon = new DataColumn("Logon", typeof(System.String));
            DataColumn permission = new DataColumn("Permission", typeof(System.String));

            dataSource.Columns.Add(view);
            dataSource.Columns.Add(private_);
            dataSource.Columns.Add(caption);
            dataSource.Columns.Add(description);
            dataSource.Columns.Add(copy_from_name);
            dataSource.Columns.Add(locked);
            dataSource.Columns.Add(logon);
            dataSource.Columns.Add(permission);

            string strLocked = "";
            string strPrivate = "";

            dataSource.Clear();
            _viewHandler.MoveFirst();
            DataRow newRow;
			
            // The same id and key also appear as literals in EditView, and the id in DeleteView,
            // so the three places must be changed together.
            int nMD3BaseViewID = 11;
            string strMD3BaseViewName = "WB-Standardansicht Struktur-/PDM-Auskunft";
            string strMD3BaseViewKey = "3fff*-6680-11dc-8314-0800200c9a70";

            bool bIsMD3WBAnsicht = false;

            // When the current view is the base view, matched by key, identifier or name, any view
            // whose visible level is above the user's permission level is left out of the list.
            if (_viewHandler.CurrentViewKey == strMD3BaseViewKey ||
                _viewHandler.Identifier == nMD3BaseViewID ||
                _viewHandler.Name == strMD3BaseViewName)
                bIsMD3WBAnsicht = true;

            while (!_viewHandler.EOF)
            {
                // Levels are compared by their numeric enum values; for example a view at level 3
                // is skipped for a user at level 2, and shown to a user at level 3.
                if (bIsMD3WBAnsicht && _viewHandler.VisibleLevel > _viewHandler.CurrentUser.PermissionLevel)
                {
                    // Skipping must still advance the cursor, otherwise the loop would never reach
                    // EOF.
                    _viewHandler.MoveNext();
                    continue;
                }

                newRow = dataSource.NewRow();
                newRow[view] = _viewHandler.Identifier;
                if(_viewHandler.IsLocked)
                    strLocked = "x";
                else
                    strLocked = "";
                newRow[locked] = strLocked;
             
                // The Private column is the inverse of IsPublic: a public view gets an empty
                // string, any other view gets "x".
                if(_viewHandler.IsPublic)
                    strPrivate = "";
                else
                    strPrivate = "x";

                newRow[private_] = strPrivate;
                newRow[caption] = _viewHandler.Name;
                newRow[description] = _viewHandler.Description;
                newRow[copy_from_name] = _viewHandler.CopyFromName;
                // Every row gets the logon name of the handler's current user, not the creator
                // held in UserIdCreated.
                newRow[logon] = _viewHandler.CurrentUser.LogonName;
                newRow[permission] = (int)_viewHandler.VisibleLevel; 

                dataSource.Rows.Add(newRow);
                _viewHandler.MoveNext();
            }
            // The handler is rewound so callers start from the first record again.
            _viewHandler.MoveFirst();
  
            return dataSource;
         }        
        #endregion
        #region Events

        private void txtViewName_TextChanged(object sender, System.EventArgs e)
		{
			// Runs on every change of the name box, including the clearing done by
			// cmdCleanForm_Click.
			CheckSaveAllowed();
		}
		
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// The grid layout is pushed before the result is decided, so the stored layout matches
			// what is shown.
			grid1.UpdateLayout();
            Cursor.Current = Cursors.WaitCursor;

            // OK is set before Conditional so that Conditional only has to reset it to None on
            // failure; a modal dialog closes only if the result is still OK when the handler
            // returns.
            DialogResult = DialogResult.OK;
            Conditional();
                    
            Cursor.Current = Cursors.Default;
        }
				
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			grid1.UpdateLayout();
            Cursor.Current = Cursors.WaitCursor;
            // After deletions the current view is reloaded so the styles used after close match
            // stored data.
            if (_deletedSome == true)
            {
                // Only views with a key are reloaded; SetFilter uses whatever record the cursor
                // points at after the deletions.
                if (_viewHandler.CurrentViewKey != String.Empty)
                {
                    _viewHandler.SetFilter((int)_viewHandler.Identifier);
                    // Replaces Style, so a caller reading Style after Cancel gets the freshly
                    // loaded styles.
                    this.Style = Views.LoadStyles(_viewHandler.CurrentUser, _viewHandler.CurrentViewKey);
                }
            }
            Cursor.Current = Cursors.Default;
            // Cancel is set in every case, after the optional reload.
            DialogResult = DialogResult.Cancel;
		}
		
		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			HelpManager.ShowSubnavigation(string.Empty);
        }
		
		// === ToolClickHandler =====================================================================
		
		private void _tbrManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			// Only the tool key is passed on; ToolClickHandler runs the same switch as
			// grid1_ItemClicked.
			ToolClickHandler(e.Tool.Key);
		}
        #endregion
        #region DataGrid
        private void grid1_ListLoaded(object sender, System.EventArgs e)
        {
            this.grid1.RefreshGridLayout();
        }

        private void grid1_AfterViewSwitch(object sender, System.EventArgs e)
        {
        }

        private void grid1_RowSelected(object sender, System.EventArgs e)
        {
            // Always call the row selected event handler of the base proxy so that
            // the Excel like boundary marker is displayed
            grid1.HandleRowSelectedEvent();

            // Called without an index, after the base handler has drawn the boundary marker.
            grid1.SelectRow();
        }

        private void grid1_DoubleClick(object sender, System.EventArgs e)
        {
            grid1.SetMouseLeaveMode();
            grid1.SelectRow();

            // The title bar is toggled on each double-click; both branches turn the column filter
            // row off.
            if (grid1.TitleBarVisible == false)
            {
                grid1.TitleBarVisible = true;
                grid1.SetColumnFilterRow(false);
            }
            else
            {
                grid1.TitleBarVisible = false;
                grid1.SetColumnFilterRow(false);
            }
        }

        private void grid1_ItemClicked(string key, ToolBase tool, object ListObject)
        {
            // The clicked row is selected before the command runs, so delete and edit act on it.
            grid1.SelectRow();

            switch (key)
            {
                case Constants.ToolKeys.DELETE_COMMAND:
                    Cursor.Current = Cursors.WaitCursor;
                    this.DeleteView();
                    Cursor.Current = Cursors.Default;
                    break;
                case Constants.ToolKeys.EDIT_COMMAND:
                    Cursor.Current = Cursors.WaitCursor;
                    this.EditView();
                    Cursor.Current = Cursors.Default;
                    break;
                case Constants.ToolKeys.EXPORT_COMMAND:
                    this.ExportView();
                    break;
                case Constants.ToolKeys.IMPORT_COMMAND:
                    this.ImportView();
                    break;
                default:
                    break;
            }

            // Reset after every item, including unknown keys.
            grid1.InSingleClickEvent = false;
        }

       
        private void grid1_KeyDown(object sender, KeyEventArgs e)
        {
        	if (e.KeyData == Keys.Enter)
            {
                // to avoid the redirection of the enter key from the base proxy grid to the form
                e.Handled = true;
            }
            
            // Delete acts like the delete command, with a wait cursor around the same checks and
            // confirmation.
            if(e.KeyData == Keys.Delete)
            {
            	Cursor.Current = Cursors.WaitCursor;
                DeleteView();
	            Cursor.Current = Cursors.Default;
			}          
        }

        private void grid1_HelpRequest(HelpRequestEventArgs e)
        {
        }

        private void grid1_InfoChanged(GridInformationEventArgs e)
        {
            //======================= Notify user of SCS ============================
            if (e.IsSubsetActive)
            {
                // A non-null SCS info with a query id of zero or more counts as an active query.
                // In design mode 'm' the merge error texts are shown instead of the query name and
                // description.
                if (grid1.myGridInformation.SCSInformation != null && grid1.myGridInformation.SCSInformation.SCSQueryID >= 0)
                {
                    if (grid1.myGridInformation.DesignMode == 'm')
                    {
                        e.SetSCSErrorBasic();
                        e.SetMergeSCSActiveErrorAdvanced();
                    }
                    else
                    {
                        e.SetSCSQueryBasic(grid1.myGridInformation.SCSInformation.SCSQueryName, grid1.myGridInformation.SCSInformation.SCSQueryDescription);
                    }

                }
                else if (grid1.myGridInformation.SPResultName != String.Empty)
                {
                    e.SetStoredProcBasic(grid1.myGridInformation.SPResultName, grid1.myGridInformation.SPResultDescription);
                }
            }
            else
            {
                // When no subset is active, merge design mode adds its own not-active text.
                e.SetSCSNotActiveBasic();

                if (grid1.myGridInformation.DesignMode == 'm')
                {
                    e.SetMergeSCSNotActiveAdvanced();
                }
            }

            // =================== Check IC-VWE for expansion ======================
            if (grid1.GridType == GridType.InternalChanges)
            {
                // For internal-changes grids with no second selected item, an active effectivity
                // is switched off. With an item, effectivity is toggled: inactive becomes active
                // and active becomes inactive.
                if (grid1.myGridInformation.SelectedOtItem2 == null)
                {
                    if(e.IsEffectivityActive)
                        e.SetEffectivityNotActiveAdvanced();
                        
                    e.SetAlphaNumericalAdvanced();
                }
                else
                {
                    if(!e.IsEffectivityActive)
                        e.SetEffectivityActiveAdvanced();
                    else
                        e.SetEffectivityNotActiveAdvanced();

                    e.SetAlphaNumericalAdvanced();
                }
            }
            else
            {
                // Every branch ends by setting the alphanumerical text.
                e.SetAlphaNumericalAdvanced();
            }

            // The flat-list notice is added independently of the branches above.
            if (grid1.StructureLoadFlat == true)
            {
                e.SetListIsFlat();
            }
        }
        #endregion
        #region Methods
         private void CheckSaveAllowed()
        {
            //Allow save if name is not empty and view not already exists
            this.cmdOK.Enabled = this.txtViewName.Text.Length != 0 && !this.Views.Contains(this.txtViewName.Text.Trim());
            // An empty string clears the marker whenever OK is enabled.
            this.extError.SetError(this.txtViewName, this.cmdOK.Enabled ? "" : "Name existiert bereits");
        }

        /// <summary>
        /// Loads the selected view into the edit fields after checking the user may change it.
        /// Nothing happens with no selection or on the ghost row.
        /// </summary>
        private void EditView()
        {
            if (grid1.Selected.Rows.Count == 0)
                return;

            if (grid1.ActiveRow is UltraGridGhostRow)
                return;

            UltraGridRow _selectedRow;
            _selectedRow = (UltraGridRow)grid1.ActiveRow;

            int _viewID;

            // The cell holds the integer id written by PrepareDataSource; the handler is then
            // narrowed to that id.
            _viewID = (Int32)_selectedRow.Cells["View"].Value;

            // The filter narrows the handler to the selected view; a failed load aborts silently.
            _viewHandler.SetFilter(_viewID);

            if (_viewHandler.LoadData() == false)
                return;

            // A view with a key may be edited by its owner (the first entry of the users list), by
            // "admin" compared case-insensitively, or by an expert whose level is not below the
            // view's visible level.
            if ((_viewHandler.CurrentViewKey != "") && (_viewHandler.CurrentViewKey != String.Empty))
            {
                // Check, if the current user is Owner or Admin
                // ****************************************************

                if ((_viewHandler.CurrentUser.LogonName.ToLower() != _viewHandler.UsersList[0].LogonName.ToLower())
                    && (_viewHandler.CurrentUser.LogonName.ToLower() != "admin"))
                {
                    // A null key counts as non-empty in the check above and takes this owner
                    // branch. Non-experts who are neither owner nor admin are refused. Experts are
                    // refused only when their level is below the view's level and that level is
                    // not -1.
                    if (_viewHandler.CurrentUser.PermissionLevel != DataGrid.PermissionLevels.Experte)
                    {
                        {
                            MessageBox.Show("Nur der Besitzer selbst und der Admin\ndürfen diesen Datensatz bearbeiten.", "BraraRio.Expert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else
                        if (_viewHandler.CurrentUser.PermissionLevel == DataGrid.PermissionLevels.Experte)
                        {
                            // a visible level of -1 is a legacy value
                            if (_viewHandler.CurrentUser.PermissionLevel < _viewHandler.VisibleLevel && _viewHandler.VisibleLevel != (DataGrid.PermissionLevels)(-1))
                            {
                                {
                                    MessageBox.Show("Nur der Besitzer selbst und der Admin dürfen diesen Datensatz bearbeiten,\noder sie besitzen die entsprechende Experten-Berechtigung.", "BraraRio.Expert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                        }
                }
            }
            else if (_viewID != 11 && _viewHandler.CurrentViewKey != "3fff*-6680-11dc-8314-0800200c9a70") // built-in view configurations must not be modified
            {
                // Reached only with an empty key. Since an empty key never equals the literal, the
                // only keyless view that can be edited is the one with id 11.
                MessageBox.Show("Dieser Datensatz ist nur ansehbar, aber nicht modifizierbar.\nBitte kopieren sie die Konfiguration und modifizieren sie jene.", "BraraRio.Expert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Style is replaced with the styles of the view just loaded, before the edit fields
            // are filled.
            Style = Views.LoadStyles(_viewHandler.CurrentUser, _viewHandler.CurrentViewKey);

            String _newCaption = _viewHandler.Name;

            // Setting the name text raises TextChanged, so CheckSaveAllowed runs against the
            // loaded name.
            txtViewName.Text = _newCaption;
            txtDescription.Text = _viewHandler.Description;

            // Locked takes precedence over public: items are 0 own, 1 global, 2 system.
            if (_viewHandler.IsLocked == true)
                radioGroup1.SelectedItem = radioGroup1.Items[2];
            else if (_viewHandler.IsPublic == true)
                radioGroup1.SelectedItem = radioGroup1.Items[1];
            else
                radioGroup1.SelectedItem = radioGroup1.Items[0];

            // The grid and the clear button stay disabled while a view is being edited.
            cmdCleanForm.Enabled = false;
            // Disabling the grid keeps the cursor on the view being edited until the dialog
            // closes.
            grid1.Enabled = false;
        }
       

		
		/// <summary>
		/// Deletes the selected view after the same owner, admin and expert checks as editing, then
		/// asks for confirmation.
		/// </summary>
		private void DeleteView()
        {
            if (grid1.Selected.Rows.Count == 0)
                return;

            if (grid1.ActiveRow is UltraGridGhostRow)
                return;

            UltraGridRow _selectedRow;
            _selectedRow = (UltraGridRow)grid1.ActiveRow;

            int _viewID;

            // Same int cast as in EditView; the handler is then filtered to this id and loaded.
            _viewID = (int)_selectedRow.Cells["View"].Value;

			_viewHandler.SetFilter(_viewID);

            if (_viewHandler.LoadData() == false)
                return;
			
			// An empty key only shows the administrator notice; execution continues into the
			// checks below.
			if(_viewHandler.CurrentViewKey==String.Empty)
			{
				// A null key is not String.Empty, so it skips this notice and goes to the owner
				// checks.
				MessageBox.Show("Als Administrator dürfen Sie diese Ansicht nicht löschen, da Sie\nanderen Benutzern fehlen würde, welche Eigentümer sind. Alternativ die\nBerechtigungsstufe des Administrators erhöhen (3) und erneut versuchen.", "BraraRio.Expert", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			
			if ((_viewHandler.CurrentViewKey != "") && (_viewHandler.CurrentViewKey != String.Empty))
            {
                if ((_viewHandler.CurrentUser.LogonName.ToLower() != _viewHandler.UsersList[0].LogonName.ToLower())
                        && (_viewHandler.CurrentUser.LogonName.ToLower() != "admin"))
                {
                    if (_viewHandler.CurrentUser.PermissionLevel != DataGrid.PermissionLevels.Experte)
                    {
                        {
                            // Same rule as EditView: a non-expert who is neither owner nor admin
                            // stops here.
                            MessageBox.Show("Nur der Besitzer selbst und der Admin dürfen diesen Datensatz löschen.", "BraraRio.Expert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else
                        if (_viewHandler.CurrentUser.PermissionLevel == DataGrid.PermissionLevels.Experte)
                        {
                            // a visible level of -1 is a legacy value
                            if (_viewHandler.CurrentUser.PermissionLevel < _viewHandler.VisibleLevel && _viewHandler.VisibleLevel != (DataGrid.PermissionLevels)(-1))
                            {
                                {
                                    MessageBox.Show("Nur der Besitzer selbst und der Admin dürfen diesen Datensatz löschen,\noder sie besitzen die entsprechende Experten-Berechtigung.", "BraraRio.Expert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                        }

                }
            }
            else if (_viewID != 11)
            {
                // With an empty key this follows the notice. Only id 11 goes on to the
                // confirmation; unlike EditView, no key literal is checked here.
                MessageBox.Show("Dieser Datensatz darf nicht gelöscht werden.", "BraraRio.Expert", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            DialogResult dlgResult = MessageBox.Show("Wollen Sie wirklich die Ansicht\n" + _viewHandler.Name + "\nlöschen?", "WB.Expert", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dlgResult == DialogResult.Yes)
            {
                // The cursor record is deleted first; the grid row is then removed without
                // reloading the data source.
                _viewHandler.Delete();

                this.grid1.DeleteSelectedRows(false);
				
				// Remembered so that closing reloads the styles of the current view.
				_deletedSome = true;
				
				_viewHandler.MoveFirst();
				// The list is refreshed and a new ghost row is added, as in OnLoad.
				this.grid1.RefreshList();
				this.grid1.AddGhostRow();
				
				// After deletion the first remaining row is selected again, if any remain.
				if(this.grid1.Rows.Count != 0)
				{
					this.grid1.SetFocus();
	                this.grid1.SelectRow(1);
	                FindAnSelectCurrentCopyFromID();
				}
            }
        }
		
		private void ExportView()
        {
        }
		
		private void ImportView()
        {
        }
		
		/// <summary>
		/// Same dispatch as grid1_ItemClicked, but without selecting the row first or resetting
		/// InSingleClickEvent.
		/// </summary>
		private void ToolClickHandler(string toolName)
        {
        	switch (toolName)
            {
                case Constants.ToolKeys.DELETE_COMMAND:
                    Cursor.Current = Cursors.WaitCursor;
                    this.DeleteView();
                    Cursor.Current = Cursors.Default;
                    break;
                case Constants.ToolKeys.EDIT_COMMAND:
                    Cursor.Current = Cursors.WaitCursor;
                    this.EditView();
                    Cursor.Current = Cursors.Default;
                    break;
                case Constants.ToolKeys.EXPORT_COMMAND:
                    this.ExportView();
                    break;
                case Constants.ToolKeys.IMPORT_COMMAND:
                    this.ImportView();
                    break;
                default:
                    break;
            }		       
        }

		private View GetSelectedView()
        {
            return null;
        }

        /// <summary>
        /// Reset in OnLoad uses this list; Conditional and DoRename index the same list at slots 2,
        /// 3 and BomMode.
        /// </summary>
        private ExternColumns Columns
        {
            get
            {
                return this.grid1.myGridInformation.BackUpTabConfigArrayList;
            }
        }
        #endregion
        #region Conditional
        /// <summary>
        /// Shared step for OK and open: checks that a valid view configuration is present, and in
        /// save mode stores the visibility level and the named view.
        /// </summary>
        private void Conditional()
        {
            {
                // ====================== for print/export ======================
                string selectedViewKey = "";          
                // The selected grid row is read; -1 marks a row without a view id.
                int tSelectedView = grid1.ActiveRow != null && grid1.ActiveRow.Cells["View"].Value != null ? (int)grid1.ActiveRow.Cells["View"].Value : -1;

                if (tSelectedView != -1)
                {
                    // Narrows the cursor to the selected view, so the later SetVisibleLevel and
                    // DoRename steps run with that view loaded.
                    _viewHandler.SetFilter(tSelectedView);
                    if (_viewHandler.LoadData() == false)
                    {
                        // DialogResult None keeps the dialog open when loading fails or validation
                        // stops.
                        DialogResult = DialogResult.None;
                        return;
                    }

                    selectedViewKey = _viewHandler.CurrentViewKey;
                }
                // ==============================================================

                if (grid1.myGridInformation.BackUpTabConfigArrayList[2] == null || (Convert.ToInt32(grid1.myGridInformation.BackUpTabConfigArrayList[2]) == 4 &&
                    grid1.myGridInformation.BackUpTabConfigArrayList[3] == null))
                {
                    // Fails when slot 2 is null, or when slot 2 converts to 4 while slot 3 is
                    // null; for example 4 with slot 3 set passes, and any other number passes.
                    MessageBox.Show("Bitte wählen Sie eine gültige Ansicht aus.", "Fehler: kein Ansicht selektiert", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            if (DialogMode == DialogModes.ViewSave)
            {
                // SetVisibleLevel reads SelectedItem.Index, so a missing choice must be stopped
                // here before it is dereferenced.
                if (radioGroup1.SelectedItem == null)
                {
                   MessageBox.Show("Bitte wählen Sie eine Datenschutzeinstellung.", "Fehler: Datenschutz fehlt", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.None;
                    return;
                }
                grid1.UpdateLayout();

                // A missing BOM mode counts as 'k'. 'k' or an active SCS query sets the general
                // visible level, 's' the SCS level, and any other mode the merge level.
                char tBomMode = grid1.myGridInformation.BackUpTabConfigArrayList[(int)enDataModeStructure.BomMode] != null ? (char)grid1.myGridInformation.BackUpTabConfigArrayList[(int)enDataModeStructure.BomMode] : 'k';

                // SCS info takes precedence: mode 's' with SCS info present still goes through
                // SetVisibleLevel.
                if (tBomMode == 'k' || grid1.myGridInformation.SCSInformation != null)
                {
                    this.SetVisibleLevel();
                }
                else if (tBomMode == 's')
                {
                    this.Views.SCSStylesVisibleLevel = this.Style.VisibleLevel;
                }
                else
                {
                    this.Views.MergeStylesVisibleLevel = this.Style.VisibleLevel;
                }
                // Stored after the level step, so the saved config carries any level that
                // SetVisibleLevel lowered on Style.
                this.Views.LastViewConfig = this.Style;

                // Runs only in save mode and only when all checks above passed.
                this.DoRename();
            }
            {
                // Runs in both modes once the checks passed; the ghost row is removed before the
                // dialog closes.
                grid1.DetachGhostRow();

                if (grid1.myGridInformation.BackUpTabConfigArrayList != null)
                {
                    View selectedView = GetSelectedView();
                    if (selectedView != null)
                    {
                        // Each entry is the DBMS name, an underscore, the view id and a trailing
                        // space; for example "X_5 " for DBMS name X and id 5.
                        this.HiddenTOViews.Add(this.Views.Connection.DBMSName + "_" + selectedView.Id + " ");
                    }
                }
            }
        }

        /// <summary>
        /// Adds the view by name if none is selected, else renames it, then saves it when its
        /// permission level is at least Lokal, with the save routine chosen by BOM mode as in
        /// Conditional.
        /// </summary>
        private void DoRename()
        {
            View selectedView = GetSelectedView();

            string newCaption = this.txtViewName.Text;

            if (selectedView == null)
            {
                this.Views.Add(newCaption);
                // The new view is fetched back by its caption, so Add and the indexer must match
                // on the same name.
                selectedView = this.Views[newCaption];
            }
            else
            {
                selectedView.Name = newCaption;
            }

            // Name and description are copied to the cursor record before ClearProperties runs.
            _viewHandler.Name = newCaption;
            _viewHandler.Description = txtDescription.Text;

            // Properties are cleared after name and description are copied to the handler.
            _viewHandler.ClearProperties();

            // Views below Lokal are named but not saved here.
            if (selectedView.PermissionLevel >= DataGrid.PermissionLevels.Lokal)
            {
                // Read as a string here but as a char in Conditional. A missing mode is "k", and
                // the same three-way split picks Save, SaveSCS or SaveMerge.
                string tBomMode = grid1.myGridInformation.BackUpTabConfigArrayList[(int)enDataModeStructure.BomMode] != null ? grid1.myGridInformation.BackUpTabConfigArrayList[(int)enDataModeStructure.BomMode].ToString() : "k";

                // The cast requires the global database service to be an HTDataService; its
                // connection details are passed to whichever save routine runs.
                HTDataService ds = (HTDataService)grid1.myGridInformation.TheGlobalSettings.DatabaseService;
                if (tBomMode == "k" || grid1.myGridInformation.SCSInformation != null)
                {
                    this.Views.Save(selectedView, SaveDataWrapper(), ds.ConnectionDetail.Password);
                }
                else if (tBomMode == "s")
                {
                    this.Views.SaveSCS(selectedView, SaveDataWrapper(), ds.ConnectionDetail.Password);
                }
                else
                {
                    this.Views.SaveMerge(selectedView, SaveDataWrapper(), ds.ConnectionDetail.Password);
                }
            }
        }
        
        /// <summary>
        /// For own and global views (index below 2) a visible level at or above the user's own
        /// level is lowered to Experte for experts, otherwise to Gruppe; system views keep the
        /// style's level.
        /// </summary>
        private void SetVisibleLevel()
        {
            DataGrid.PermissionLevels visibleLevel = this.Style.VisibleLevel;

            if (radioGroup1.SelectedItem.Index < 2)
            {
                // Example: an expert with Style at Experte keeps Experte; a user at any other
                // level whose Style level is at or above their own gets Gruppe. A level below the
                // user's is left unchanged.
                if (visibleLevel >= this.Views.User.PermissionLevel)
                {
                    visibleLevel = this.Views.User.PermissionLevel == DataGrid.PermissionLevels.Experte ? DataGrid.PermissionLevels.Experte : DataGrid.PermissionLevels.Gruppe;
                    this.Style.VisibleLevel = visibleLevel;
                }
            }

            // Views always gets the final level, so for system views it is the unchanged style
            // level.
            this.Views.VisibleLevel = visibleLevel;
        }


        #endregion
        #region UI-Events
        private void cmdCleanForm_Click(object sender, System.EventArgs e)
        {
            // Clearing the name raises TextChanged, which runs CheckSaveAllowed and disables OK.
            txtViewName.Text = "";
            txtDescription.Text = "";

            // Index 0 is the own-view choice, the one SetVisibleLevel treats as below 2.
            radioGroup1.SelectedItem = radioGroup1.Items[0];
        }

        private void cmdLoadSelected_Click(object sender, System.EventArgs e)
        {
            // Both branches set OK and then run Conditional, which sets None when loading or the
            // check fails; only the first shows a wait cursor.
            if (grid1.myGridInformation.SelectedObjectType != DataGrid.ObjectType.Txt || (grid1.myGridInformation.SelectedObjectType == DataGrid.ObjectType.Txt && grid1.myGridInformation.SelectedObjectKey > 0))
            {
                Cursor.Current = Cursors.WaitCursor;
                DialogResult = DialogResult.OK;
                Conditional();
                Cursor.Current = Cursors.Default;
                return;
            }
            // Reached only for a Txt object whose key is 0 or less; for example a Txt selection
            // with key 0 ends here without a wait cursor.
            DialogResult = DialogResult.OK;
            Conditional();
        }

        /// <summary>
        /// One-shot tick: stopping first keeps it from firing again.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            this._timer.Stop();            // workaround for non-display of row selector if OLEDragDrop is enabled

            if (grid1.Rows.Count != 0)
            {
                // Focus is set only when the grid has rows.
                grid1.SetFocus();
            }
        }
        #endregion
        /// <summary>
        /// Always returns false; the loop runs Count times and advances the handler only while the
        /// identifier matches the grid's current view id.
        /// </summary>
        private bool FindAnSelectCurrentCopyFromID()
        {
            // Count is read on every pass, so the loop runs as many times as the cursor holds
            // records.
            for (int i = 0; i < _viewHandler.Count; i++)
            {
                if (_viewHandler.Identifier == grid1.myGridInformation.CurrentViewId)
                 {
                    _viewHandler.MoveNext();
                 }
            }
            
            return false;
        }
		
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container and the extenders and image list it owns.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
        #region Windows-Code

        /// <summary>
        /// The order of the radio items sets the indices 0 (own), 1 (global) and 2 (system) that
        /// EditView, SetVisibleLevel and cmdCleanForm_Click rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ViewsManager));
            this.panelOptions = new System.Windows.Forms.Panel();
            this.frameEdit = new System.Windows.Forms.GroupBox();
            this.chkPublic = new BraraRio.CtrlLib.Checkbox();
            this.txtViewName = new BraraRio.CtrlLib.Textbox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.label1 = new BraraRio.CtrlLib.Label();
            this.txtDescription = new BraraRio.CtrlLib.Textbox();
            this.chkSynchMode = new BraraRio.CtrlLib.Checkbox();
            this.label2 = new BraraRio.CtrlLib.Label();
            this.radioGroup1 = new BraraRio.CtrlLib.RadioGroup();
            this.frameStart = new System.Windows.Forms.GroupBox();
            this.cmdLoadSelected = new System.Windows.Forms.Button();
            this.cmdCleanForm = new System.Windows.Forms.Button();
            this.label3 = new BraraRio.CtrlLib.Label();
            this.extError = new BraraRio.CtrlLib.ErrorExtender(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panelGrid = new System.Windows.Forms.Panel();
            this.grid1 = new DataGrid();
            this.lblKeineAnsichtenVorhanden = new BraraRio.CtrlLib.Label();
            this.panelOptions.SuspendLayout();
            this.frameEdit.SuspendLayout();
            this.frameStart.SuspendLayout();
            this.panelGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.frameEdit);
            this.panelOptions.Controls.Add(this.frameStart);
            this.panelOptions.Location = new System.Drawing.Point(5, 180);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(359, 118);
            this.panelOptions.TabIndex = 31;
            // 
            // frameEdit
            // 
            this.frameEdit.Controls.Add(this.chkPublic);
            this.frameEdit.Controls.Add(this.txtViewName);
            this.frameEdit.Controls.Add(this.cmdOK);
            this.frameEdit.Controls.Add(this.cmdClose);
            this.frameEdit.Controls.Add(this.cmdHelp);
            this.frameEdit.Controls.Add(this.label1);
            this.frameEdit.Controls.Add(this.txtDescription);
            this.frameEdit.Controls.Add(this.chkSynchMode);
            this.frameEdit.Controls.Add(this.label2);
            this.frameEdit.Controls.Add(this.radioGroup1);
            this.frameEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.frameEdit.Location = new System.Drawing.Point(0, 2);
            this.frameEdit.Name = "frameEdit";
            this.frameEdit.Size = new System.Drawing.Size(359, 116);
            this.frameEdit.TabIndex = 20;
            this.frameEdit.TabStop = false;
            // 
            // chkPublic
            // 
            this.chkPublic.Location = new System.Drawing.Point(14, 98);
            this.chkPublic.Name = "chkPublic";
            this.chkPublic.Size = new System.Drawing.Size(126, 16);
            this.chkPublic.TabIndex = 5;
            this.chkPublic.Text = "Datensatz öffentlich";
            // 
            // txtViewName
            // 
            this.txtViewName.ConditionalStyle = ((BraraRio.CtrlLib.CTextBoxConditionalStyle)((((BraraRio.CtrlLib.CTextBoxConditionalStyle.UppercaseFirstLetter | BraraRio.CtrlLib.CTextBoxConditionalStyle.MultipleWhiteSpacesAsOne)
                        | BraraRio.CtrlLib.CTextBoxConditionalStyle.EatNewLines)
                        | BraraRio.CtrlLib.CTextBoxConditionalStyle.EatEnterKeys)));
            this.txtViewName.Location = new System.Drawing.Point(14, 18);
            this.txtViewName.Name = "txtViewName";
            this.txtViewName.Size = new System.Drawing.Size(329, 20);
            this.txtViewName.TabIndex = 0;
            this.txtViewName.TextChanged += new System.EventHandler(this.txtViewName_TextChanged);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(14, 125);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(86, 24);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(145, 125);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(86, 24);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "Schließen";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(308, 125);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(86, 24);
            this.cmdHelp.TabIndex = 19;
            this.cmdHelp.Text = "Help";
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // label1
            // 
            this.label1.AutoTranslate = false;
            this.label1.Location = new System.Drawing.Point(14, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 18);
            this.label1.TabIndex = 6;
            this.label1.Text = "Beschreibung:";
            // 
            // txtDescription
            // 
            this.txtDescription.ConditionalStyle = ((BraraRio.CtrlLib.CTextBoxConditionalStyle)((((BraraRio.CtrlLib.CTextBoxConditionalStyle.UppercaseFirstLetter | BraraRio.CtrlLib.CTextBoxConditionalStyle.MultipleWhiteSpacesAsOne)
                        | BraraRio.CtrlLib.CTextBoxConditionalStyle.EatNewLines)
                        | BraraRio.CtrlLib.CTextBoxConditionalStyle.EatEnterKeys)));
            this.txtDescription.Location = new System.Drawing.Point(14, 78);
            this.txtDescription.MaxLength = 64;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(329, 20);
            this.txtDescription.TabIndex = 1;
            // 
            // chkSynchMode
            // 
            this.chkSynchMode.Location = new System.Drawing.Point(14, 125);
            this.chkSynchMode.Name = "chkSynchMode";
            this.chkSynchMode.Size = new System.Drawing.Size(200, 16);
            this.chkSynchMode.TabIndex = 5;
            this.chkSynchMode.Text = "Mit Faktoren synchronisieren";
            // 
            // label2
            // 
            this.label2.AutoTranslate = false;
            this.label2.Location = new System.Drawing.Point(14, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "Bezeichnung:";
            // 
            // radioGroup1
            // 
            this.radioGroup1.Items.AddRange(new object[] {
            "eigene Ansicht",
            "globale Ansicht",
            "Systemansicht"});
            this.radioGroup1.Location = new System.Drawing.Point(174, 98);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Size = new System.Drawing.Size(170, 58);
            this.radioGroup1.TabIndex = 6;
            // 
            // frameStart
            // 
            this.frameStart.Controls.Add(this.cmdLoadSelected);
            this.frameStart.Controls.Add(this.cmdCleanForm);
            this.frameStart.Controls.Add(this.label3);
            this.frameStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.frameStart.Location = new System.Drawing.Point(0, 0);
            this.frameStart.Name = "frameStart";
            this.frameStart.Size = new System.Drawing.Size(359, 46);
            this.frameStart.TabIndex = 21;
            this.frameStart.TabStop = false;
            // 
            // cmdLoadSelected
            // 
            this.cmdLoadSelected.Location = new System.Drawing.Point(14, 16);
            this.cmdLoadSelected.Name = "cmdLoadSelected";
            this.cmdLoadSelected.Size = new System.Drawing.Size(86, 24);
            this.cmdLoadSelected.TabIndex = 1;
            this.cmdLoadSelected.Text = "Öffnen";
            this.cmdLoadSelected.Click += new System.EventHandler(this.cmdLoadSelected_Click);
            // 
            // cmdCleanForm
            // 
            this.cmdCleanForm.Location = new System.Drawing.Point(158, 16);
            this.cmdCleanForm.Name = "cmdCleanForm";
            this.cmdCleanForm.Size = new System.Drawing.Size(86, 24);
            this.cmdCleanForm.TabIndex = 2;
            this.cmdCleanForm.Text = "Aktualisieren";
            this.cmdCleanForm.Click += new System.EventHandler(this.cmdCleanForm_Click);
            // 
            // label3
            // 
            this.label3.AutoTranslate = false;
            this.label3.Location = new System.Drawing.Point(90, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "                                     ";
            // 
            // extError
            // 
            this.extError.ContainerControl = this;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.grid1);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGrid.Location = new System.Drawing.Point(0, 0);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(469, 100);
            this.panelGrid.TabIndex = 34;
            // 
            // grid1
            // 
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.Location = new System.Drawing.Point(0, 0);
            this.grid1.Name = "grid1";
            this.grid1.TabIndex = 32;
            this.extError.SetDisplayMember(this.grid1, "Name");
            this.grid1.InfoChanged += new InfoChangedEventHandler(this.grid1_InfoChanged);
            this.grid1.DoubleClick += new System.EventHandler(this.grid1_DoubleClick);
            this.grid1.ListLoaded += new System.EventHandler(this.grid1_ListLoaded);
            this.grid1.AfterViewSwitch += new System.EventHandler(this.grid1_AfterViewSwitch);
            this.grid1.RowSelected += new System.EventHandler(this.grid1_RowSelected);
            this.grid1.ItemClicked += new ItemClickedEventHandler(this.grid1_ItemClicked);
            this.grid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid1_KeyDown);
            // 
            // lblKeineAnsichtenVorhanden
            // 
            this.lblKeineAnsichtenVorhanden.AutoTranslate = false;
            this.lblKeineAnsichtenVorhanden.Location = new System.Drawing.Point(95, 0);
            this.lblKeineAnsichtenVorhanden.Name = "lblKeineAnsichtenVorhanden";
            this.lblKeineAnsichtenVorhanden.Size = new System.Drawing.Size(200, 120);
            this.lblKeineAnsichtenVorhanden.TabIndex = 38;
            this.lblKeineAnsichtenVorhanden.Text = "Keine Ansichten vorhanden. Bitte legen Sie eine Ansicht an.";
            // 
            // ViewsManager
            // 
            this.AutoTranslate = false;
            this.ClientSize = new System.Drawing.Size(469, 307);
            this.Controls.Add(this.panelOptions);
            this.Controls.Add(this.panelGrid);
            this.MinimizeBox = false;
            this.Name = "ViewsManager";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ansichten verwalten";
            this.panelOptions.ResumeLayout(false);
            this.frameEdit.ResumeLayout(false);
            this.frameStart.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }

}
