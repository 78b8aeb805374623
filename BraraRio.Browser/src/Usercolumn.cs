/*
 * Dialog for defining a calculated user column of a browser view. The toolbar combo lists view
 * columns, external columns (keys prefixed "_U") and detail columns (prefixed "_D"), and the
 * selected prefix decides what FillForm loads into caption, internal name, output type, permission
 * and formula. OnShown builds the toolbar, fetches preview data into a DataTableDynamic shown by
 * the grid, fills the combo and selects a first entry. Formula edits go through WriteToFormula and
 * Calculate, which check against DynamicDT. Übernehmen validates, replaces the settings in
 * GlobalColumns, saves and rebuilds grid and combo.
 */
#region Imports

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using BraraRio.ApplicationBasics;
using BraraRio.ApplicationBasics.Settings;
using BraraRio.ApplicationBasics.Data;
using BraraRio.ApplicationBasics.Terminology;
using BraraRio.ApplicationBasics.Layout;

using BraraRio.Res;

using BraraRio.DataCrownCap;

using BraraRio.Browser.Logic;
using BraraRio.Browser.Data;
using BraraRio.Browser.UI;

#endregion

namespace BraraRio.Browser
{
	internal class UserColumn : FormBase
	{
		#region Members

		HelpRequestEventHandler _helpRequested;
		/// <summary>
		/// Signature shared by both column events; it passes the affected Column.
		/// </summary>
		public delegate void UserColumnRemovedDelegate( Column column);

		public event HelpRequestEventHandler HelpRequested
		{
			add => _helpRequested = (HelpRequestEventHandler)Delegate.Combine( _helpRequested, value);
			remove => _helpRequested = (HelpRequestEventHandler)Delegate.Remove( _helpRequested, value);
		}

		public event UserColumnRemovedDelegate UserColumnAdded;
		public event UserColumnRemovedDelegate UserColumnRemoved;

		private View _browserView;
		/// <summary>
		/// Row being edited: a Column for "_U" entries and a detail name string otherwise, because
		/// FillForm, Übernehmen and ValidateInterneCaption cast it by the combo prefix.
		/// </summary>
		private object _mainCurrentRow = null;
		private Hashtable _columnPlaceHolders = null;

		private ViewDataHandlerPreview _viewHandler = null;

		/// <summary>
		/// Cached preview data. InitViewData fetches it only while it is null.
		/// </summary>
		private DataTable _testDT = null;

		#region Toolbar Elemente
		/// <summary>
		/// Marks unsaved edits, so that switching combo entries saves the external columns first.
		/// </summary>
		bool _isDirty = false;
		/// <summary>
		/// Last combo key handled, so a repeated selection of the same key is ignored.
		/// </summary>
		string _lastColName = null;

		private ComboBoxTool _cboMain = null;
		/// <summary>
		/// Set while code changes the combo selection, so _cboMain_ToolValueChanged returns without
		/// acting.
		/// </summary>
		private bool _noComboClick = false;
		#endregion

		#endregion

		#region Controls

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelButton;
		private System.Windows.Forms.Button butHelp;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage grundangaben;

		private System.Windows.Forms.GroupBox fraBedienung;
		private BraraRio.CtrlLib.Label label3;
		private BraraRio.CtrlLib.NumericUpDown numWert;
		private BraraRio.CtrlLib.Label label2;

		private System.Windows.Forms.GroupBox fraFormel;
		private BraraRio.CtrlLib.Label lblResult;
		private BraraRio.CtrlLib.Label label4;
		private BraraRio.CtrlLib.Textbox txtFormula;

		private System.Windows.Forms.Button cmdKlammerZu;
		private System.Windows.Forms.Button cmdKlammerAuf;
		private System.Windows.Forms.Button cmdDiv;
		private System.Windows.Forms.Button cmdMulti;
		private System.Windows.Forms.Button cmdSubstr;
		private System.Windows.Forms.Button cmdAdd;

		private BraraRio.CtrlLib.InfoBox infoBox1;
		private System.Windows.Forms.Button cmdDel;
		private System.Windows.Forms.TabPage hilfe;
		private BraraRio.CtrlLib.InfoBox infoBox2;
		private DataGrid grid;
		private Button cmdÜbernehmen;
		private BraraRio.CtrlLib.ErrorExtender errExt;
		private GroupBox groupBox1;
		private BraraRio.CtrlLib.Combobox cboAusgangsTyp;
		private BraraRio.CtrlLib.Label label5;
		private BraraRio.CtrlLib.Textbox txtCaption;
		private BraraRio.CtrlLib.Label label1;
		private BraraRio.CtrlLib.Textbox txtOriginalCaption;
		private BraraRio.CtrlLib.Label label17;
		private BraraRio.CtrlLib.Separator separator1;
		private BraraRio.CtrlLib.ToolTipHH toolTipHH1;
		private BraraRio.CtrlLib.Label label6;
		private ComboBox cboPermission;
		#endregion

		#region Constructor
		public UserColumn()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

		}
		#endregion

		#region Properties

		public View View
		{
			get
			{
				return _browserView;
			}
			set
			{
				// Assigning a view drops the cached preview table, so the next InitViewData
				// fetches it again for the new view.
				_testDT = null;
				_browserView = value;
			}
		}

		public Hashtable ColPlaceHolders
		{
			set
			{
				_columnPlaceHolders = value;
			}
		}

		public object CurrentDataRow
		{
			get
			{
				return _mainCurrentRow;
			}
			set
			{
				// Only a different row refills the form; assigning the same object again does
				// nothing.
				if( _mainCurrentRow != value)
				{
					_mainCurrentRow = value;
					FillForm();
				}
			}
		}

		private ExternColumns ColDefColumns
		{
			get
			{
				// External columns for the current alias. _viewHandler must already exist
				// (InitViewData creates it), otherwise this throws.
				return ExternColumns.GetInstance( _viewHandler.Alias);
			}
		}

		/// <summary>
		/// Settings whose formula and permission the form shows; OnShown reads its
		/// PermissionLevelIndex, and FillForm and Übernehmen replace it.
		/// </summary>
		public GlobalColumnSettings CurrentFormulaCol
		{
			get
			{
				return _formulaCol;
			}
			set
			{
				_formulaCol = value;
			}
		}
		private GlobalColumnSettings _formulaCol;

		/// <summary>
		/// Replaced on each InitViewData call; the formula checks in Calculate and Übernehmen read
		/// it.
		/// </summary>
		public DataTableDynamic DynamicDT
		{
			get
			{
				return _dynamicDT;
			}
			set
			{
				_dynamicDT = value;
			}
		}
		private DataTableDynamic _dynamicDT;

		public BraraRio.Shared.ViewStyles Style
		{
			get
			{
				//wird nicht benötigt
				return default(BraraRio.Shared.ViewStyles);
			}
			set
			{
				// Only the Paging style changes anything: it hides and disables the apply button,
				// so OK is the only way to commit.
				if( value != null)
				{
					if( value == BraraRio.Shared.ViewStyles.Paging)
					{
						cmdÜbernehmen.Visible = cmdÜbernehmen.Enabled = false;
					}
				}
			}
		}
		#endregion

		#region Event definition

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown (e);

			try
			{
				// Order matters: the toolbar must hold _cboMain, and InitViewData must create
				// _viewHandler, before FillMainCombo reads the combo and ColDefColumns.
				UserLayout.LoadFormLayout( this, LayoutType.Size);

				InitToolbar();
				InitViewData();

				//Combo auffüllen
				FillMainCombo();

				//ggf. erste Spalte anzeigen
				MainComboSelect( null);

				if( _formulaCol == null)
				{
					cboPermission.SelectedIndex = 0; //kommt beim ersten Mal etc. auf Alle
				}
				else
				{
					// PermissionLevelIndex -1 means no level is stored, shown as the first entry,
					// index 0.
					if( _formulaCol.PermissionLevelIndex == -1)
					{
						cboPermission.SelectedIndex = 0;
					}
					else
					{
						cboPermission.SelectedIndex = _formulaCol.PermissionLevelIndex;
					}
				}
			}
			catch(Exception err)
			{
				ExceptionHandler.HandleException( this, err);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// Base resize handling runs only while the form is visible and not minimized.
			if( WindowState != FormWindowState.Minimized && Visible == true)
			{
				base.OnResize (e);
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Closing is never cancelled; the result stays as the buttons set it (closing the window
			// gives Cancel).
			e.Cancel = false;
			base.OnClosing(e);
		}

		protected override void OnHelpRequested( HelpEventArgs hevent)
		{
			base.OnHelpRequested( hevent);

			if( _helpRequested != null)
			{
				_helpRequested( this, new HelpRequestEventArgs( hevent.MousePos));
			}
		}

		protected override void WndProc( ref Message m)
		{
			try
			{
				// Any exception from base message processing is caught and dropped here, so it
				// does not leave this method.
				base.WndProc (ref m);
			}
			catch
			{}
		}

		#endregion

		#region Properties definition

		#endregion

		#region Init
		/// <summary>
		/// Initialisiert die benötigten Toolbarelemente
		/// </summary>
		private void InitToolbar()
		{
			UltraToolbarsManager manager = base.ToolBar.ToolbarsManager;
			UltraToolbar toolBarMain = base.ToolBar;

			//Combo
			_cboMain = new ComboBoxTool("Column");
			_cboMain.Text = "Column";
			// The column combo is a drop-down list 200 wide and is added to both the manager's
			// tool set and the main toolbar.
			_cboMain.SharedProps.Width = 200;

			_cboMain.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;

			manager.Tools.AddRange( new ToolBase[] {_cboMain} );

			//Toolbarelement in die Toolbar einfügen
			toolBarMain.Tools.AddRange( new ToolBase[] {_cboMain} );

			ToolBar.Text = Texts.GetText( "Browser_Toolbar");

			BrowserToolbarUtil.SetToolbarOfDataGrid( null, toolBarMain);

			//Einstellungen eintragen
			_cboMain.Tag = "_HIDDEN";

			BrowserToolbarUtil.SetToolbarCorrectStructure( null, toolBarMain, LayoutType.Toolbar);

			// Both handlers are attached to the whole manager, so ToolValueChanged fires for every
			// tool and the handler filters for _cboMain.
			manager.ToolClick += new ToolClickEventHandler( ToolbarsManager_ToolClick);
			manager.ToolValueChanged += new ToolEventHandler( _cboMain_ToolValueChanged);
		}

		/// <summary>
		/// Initialisiert den grid mit den DataTable Daten
		/// </summary>
		private void InitViewData()
		{
			Cursor old = Cursor;
			try
			{
				// Wait cursor while data is fetched; the finally restores the previous cursor even
				// when an error occurs.
				Cursor = Cursors.WaitCursor;
				SetStatusSelect();
				
				// Remembers the grid's current column so it can be found again by key after the
				// grid is rebuilt.
				var oldcol = grid.AktDataColumn;

				if( _testDT == null)
				{
					//Vom Rohgrid holen, aber nur fürs Design, die Werte stammen aber vom Filter
					_viewHandler = new ViewDataHandlerPreview();
					_viewHandler.Init(_browserView);

					DataTable dt = _viewHandler.FetchPreviewData();

					dt.PrimaryKey = null;
					_testDT = dt;
				}

				// A new DataTableDynamic is built on each call from the cached table and the
				// view's dynamic settings, and it becomes both DynamicDT and the view handler's
				// source.
				DataTableDynamic dynamicDT = new DataTableDynamic();
				dynamicDT.DataTable = _testDT;
				dynamicDT.DynamicSettings = _browserView.DynamicSettings;

				dynamicDT.ShowExternColumns(_viewHandler.Alias);
				dynamicDT.Init();
				_dynamicDT = dynamicDT;
				_viewHandler.Source = dynamicDT;

				grid.DataGridInitialize();
				grid.GridInitializeLayout();
				grid.OrderFromSettings();

				grid.StatusText =  Texts.GetText("UsCo_NoCalcValues");

				// The data source is bound only after layout and column order are initialized.
				grid.DataSource = _viewHandler;

				if( oldcol != null)
				{
					// The old column is looked up by key in the rebuilt grid; if it is gone, the
					// help text is left unchanged.
					grid.AktDataColumn = grid.Column( oldcol.Key);
					if( grid.AktDataColumn != null)
					{
						infoBox2.Text = grid.AktDataColumn.Description;
					}
				}
			}
			catch(Exception err)
			{
				ExceptionHandler.HandleException( this, err);
			}
			finally
			{
				Cursor = old;
			}
		}
		/// <summary>
		/// Clickevents aus den Tools der Main-Toolbar verarbeiten
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ToolbarsManager_ToolClick( object sender, ToolClickEventArgs e)
		{
			if( sender == null || e == null)
			{
				return;
			}
		}


		private void _cboMain_ToolValueChanged(object sender, ToolEventArgs e)
		{
			if( e.Tool != _cboMain || _noComboClick)
			{
				return;
			}

			#region Save
			// Selected key, for example "_UPrice" for external column Price or "_DName" for detail
			// Name; the text after the two-character prefix is the column key.
			string newKey = (e.Tool as ComboBoxTool).SelectedItem.DataValue.ToString() ;

			if( _isDirty)
			{
				// Pending edits to the external columns are saved before switching, whatever the
				// user answers below.
				ColDefColumns.Save();
			}
			// Reselecting the same key stops here, so the confirmation is not asked twice.
			if( _lastColName == newKey)
			{
				return;
			}
			else
			{
				_lastColName = newKey;
			}
			#endregion

			// Cancel in the confirmation keeps _lastColName at the new key but leaves the form as
			// it was.
			if( Texts.AskUser( null, "UsCo_msg_2") == DialogResult.Cancel)
			{
				return;
			}
			else
			{
				_viewHandler.Rows.Clear();
				_formulaCol = null;

				// Image external columns force the first output type and disable the choice, and
				// detail entries always do; the grid tag names the mode, with the detail key
				// appended for "_D".
				switch( newKey.Substring(0, 2))
				{
					case "_U":
						if( ColDefColumns[ newKey.Substring(2)].DataType == DataTypes.Image)
						{
							cboAusgangsTyp.SelectedIndex = 0;
							cboAusgangsTyp.Enabled = false;
						}
						else
						{
							cboAusgangsTyp.Enabled = true;
						}

						grid.Tag = "BrowserDataGrid_GroupBy";
						break;
					case "_D":
						cboAusgangsTyp.SelectedIndex = 0;
						cboAusgangsTyp.Enabled = false;

						grid.Tag = "BrowserDataGrid_Copy_" +  newKey.Substring(2);
						break;
				}
			}

			// _mainCurrentRow is not changed here, so FillForm reloads the same row under the new
			// combo mode.
			FillForm();
			DataGridHelper.ShowCurrentRow( grid);

			//sich selbst beachten
			MainComboSelect( _lastColName);

			// The freshly loaded state counts as unchanged, so the apply button is disabled again.
			_isDirty = false;
			cmdÜbernehmen.Enabled = false;
		}

		private void grid_DoubleClick(object sender, System.EventArgs e)
		{
			if( grid.ActiveCell != null)
			{
				// Inserts the active cell's column key as a reference in double brackets, for
				// example [[Price]], then reruns the key-press handling to recalculate.
				WriteToFormula( String.Concat( "[[", grid.ActiveCell.Column.Key, "]]"));
				
				txtFormula_KeyPress( null, new KeyPressEventArgs( ' '));
			}
		}

		private void txtFormula_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The first formula edit disables and clears the manual test value; Calculate enables
			// it again when the result is Ok.
			if( this.numWert.Enabled != false)
			{
				this.numWert.Enabled = false;
				this.numWert.ResetText();
			}

			Calculate();
			_isDirty = true;
		}

		/// <summary>
		/// Änderungen an den Eingabefeldern verarbeiten
		/// </summary>
		private void control_ValueChanged(object sender, EventArgs e)
		{
			// Dispatches on the runtime type name. Only a focused control counts as a user edit,
			// so changes made by code do not mark the form dirty, but the apply button is enabled
			// in every case.
			switch( sender.GetType().Name)
			{
				case "Combobox":
					if( ((BraraRio.CtrlLib.Combobox)sender).Focused == true)
					{
						_isDirty = true;
					}
					break;

				case "Textbox":
					if( ((BraraRio.CtrlLib.Textbox)sender).Focused == true)
					{
						_isDirty = true;
					}
					break;
			}

			cmdÜbernehmen.Enabled = true;
		}

		private void txtOriginalCaption_LostFocus(object sender, System.EventArgs e)
		{
			ValidateInterneCaption();
		}

		private void txtCaption_GotFocus(object sender, System.EventArgs e)
		{
			// Places the caret after the first character, or at 0 for an empty caption.
			txtCaption.SelectionStart = Math.Min( 1, txtCaption.TextLength);

		}

		private void infoBox1_LinkClicked(object sender, string hRef)
		{
			// A clicked help link inserts its target as a bracketed reference, in the same way as
			// a grid double-click.
			WriteToFormula( String.Concat( "[[", hRef, "]]"));
			
			txtFormula_KeyPress( null, new KeyPressEventArgs( ' '));
		}
		
		private void cmd_Click(object sender, System.EventArgs e)
		{
			if( ! (sender is Button))
			{
				return;
			}
			// Each operator button inserts its own Text, so the button captions are the operators
			// themselves.
			WriteToFormula( ((Button)sender).Text);
			_isDirty = true;

			txtFormula_KeyPress( null, new KeyPressEventArgs( ' '));

		}

		private void cmdDel_Click(object sender, System.EventArgs e)
		{
			txtFormula.Text = "";

			// The emptied formula is checked without data, which updates lblResult and numWert for
			// the empty state.
			DataUtils.CheckFormula( 
				txtFormula.Text, 
				null, 
				null, 
				lblResult, 
				numWert);


			_isDirty = true;
		}

		private void numWert_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Calculate();
			_isDirty = true;
		}
		private void cmdÜbernehmen_Click(object sender, System.EventArgs e)
		{
			// Only a successful apply moves the grid to the current row.
			if( Übernehmen( true))
			{
				DataGridHelper.ShowCurrentRow( grid, "InteresseCol");	
			}
		}

		private void FillMainCombo()
		{
			// Records whether the view already has a Calc column; if it has none, an entry to
			// create one is inserted first.
			bool calc = false;

			// The combo is rebuilt from scratch on every call.
			_cboMain.ValueList.ValueListItems.Clear();

			//Spaltenliste auffüllen
			///////////////////////

			if( ColDefColumns == null)
			{
				// Without an external column set, the combo stays empty.
				return;
			}

			GlobalColumns gc = GlobalColumns.GetInstance( _browserView, true);
			IEnumerator en = gc.GetEnumerator();
			while( en.MoveNext())
			{
				// Calc and Summary columns are left out, and so are Self and Search; every other
				// view column is added under its plain key.
				switch( ((GlobalColumnSettings)en.Current).Type)
				{
					case GlobalColumnSettings.ColumnType.Calc:
						calc = true;
						break;

					case GlobalColumnSettings.ColumnType.Summary:
						break;

					default:
						if( (((GlobalColumnSettings)en.Current).Type != GlobalColumnSettings.ColumnType.Self) && 
							(((GlobalColumnSettings)en.Current).Type != GlobalColumnSettings.ColumnType.Search)
							)
						{
							_cboMain.ValueList.ValueListItems.Add( ((GlobalColumnSettings)en.Current).Key, ((GlobalColumnSettings)en.Current).Caption);
						}
						break;
				}
			}

			if( calc == false)
			{
				// The placeholder's data value is the bool false. It is inserted at index 0 in
				// bold italics, so MainComboSelect(null) picks it first.
				Infragistics.Win.ValueListItem calcItem = new Infragistics.Win.ValueListItem( calc, "<"+Texts.GetText("DataGridContextMenu_NewCalcCol")+">");
				calcItem.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
				calcItem.Appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;

				_cboMain.ValueList.ValueListItems.Insert( 0, calcItem);
			}

			//Die externen Spalten
			///////////////////////
			en = ColDefColumns.GetEnumerator();
			while( en.MoveNext())
			{
				// The Exists checks keep a key from being listed twice.
				if( !_cboMain.ValueList.ValueListItems.Exists( "_U" + ((Column)en.Current).Key))
				{
					_cboMain.ValueList.ValueListItems.Add( "_U" + ((Column)en.Current).Key, ((Column)en.Current).Caption);
				}
			}

			//Die Detailspalten
			///////////////////////
			en = ((IList)DisplayMembers.GetDetailNames( _viewHandler.Alias )).GetEnumerator();
			while( en.MoveNext())
			{
				if( !_cboMain.ValueList.ValueListItems.Exists( "_D" + ((string)en.Current)))
				{
					// Detail entries take their caption from ColumnParameters for this view.
					_cboMain.ValueList.ValueListItems.Add( "_D" + ((string)en.Current), ColumnParameters.GetCaption( (string)en.Current, _browserView));
				}
			}

		}

		private void MainComboSelect( string key)
		{
			// Selects the entry with the given key, or the first entry when the key is null or not
			// listed, sets the output-type and grid-tag state by prefix, and refills the form; an
			// empty combo changes nothing.
			bool done = false;

			if( key != null)
			{
				if( _cboMain.ValueList.ValueListItems.Exists( key) )
				{
					// Set while the selection is made by code, so the combo's change handler leaves it alone.
					_noComboClick = true;
					_cboMain.SelectedItem = _cboMain.ValueList.ValueListItems[ key];
					_noComboClick = false;
					done = true;

					// Any prefix other than "_U" is handled the same way as "_D".
					switch( key.Substring(0, 2))
					{
						case "_U":
							if( ColDefColumns[ key.Substring(2)].DataType == DataTypes.Image)
							{
								cboAusgangsTyp.SelectedIndex = 0;
								cboAusgangsTyp.Enabled = false;
							}
							else
							{
								cboAusgangsTyp.Enabled = true;
							}

							grid.Tag = "BrowserDataGrid_GroupBy";
							break;

						default:
						case "_D":
							cboAusgangsTyp.SelectedIndex = 0;
							cboAusgangsTyp.Enabled = false;

							grid.Tag = "BrowserDataGrid_Copy_" +  key.Substring(2);
							break;
					}	

					FillForm();
				}
			}

			if( done == false)
			{	//erste nehmen
				if( _cboMain.ValueList.ValueListItems.Count > 0)
				{
					_noComboClick = true;
					_cboMain.SelectedIndex = 0;
					_noComboClick = false;

					// Same prefix handling as above, applied to the first entry.
					if( _cboMain.SelectedItem.DataValue.ToString().Substring( 0, 2) == "_U")
					{
						if( ColDefColumns[ _cboMain.SelectedItem.DataValue.ToString().Substring(2) ].DataType == DataTypes.Image) 
						{
							cboAusgangsTyp.SelectedIndex = 0;
							cboAusgangsTyp.Enabled = false;
						}
						else
						{
							cboAusgangsTyp.Enabled = true;
						}

						grid.Tag = "BrowserDataGrid_GroupBy";
					}
					else
					{
						cboAusgangsTyp.SelectedIndex = 0;
						cboAusgangsTyp.Enabled = false;

						grid.Tag = "BrowserDataGrid_Copy_" +  _cboMain.SelectedItem.DataValue.ToString().Substring(2);
					}	

					FillForm();
				}
			}
		}

		#endregion

		#region Other method definition

		/// <summary>
		/// Füllt die Felder der Form
		/// </summary>
		private void FillForm()
		{
			// Loads the fields for _mainCurrentRow under the combo's current prefix. The output
			// type index follows the data type: Currency 1, TimeSpan 4, Date 5, Double and Int 6,
			// anything else 0.
			Cursor old = Cursor;
			try
			{
				SetStatusSelect();

				Cursor = Cursors.WaitCursor;
				// With no current row, only the three text fields are cleared; output type and
				// permission stay as they are.
				if( _mainCurrentRow != null )
				{
					switch( _cboMain.SelectedItem.DataValue.ToString().Substring( 0, 2) )
					{
						case "_U":
							txtCaption.Text = ((Column)_mainCurrentRow ).Caption;
							txtOriginalCaption.Text = ((Column)_mainCurrentRow ).Key;

							switch( ((Column)_mainCurrentRow ).DataType)
							{
								case DataTypes.Currency:
									cboAusgangsTyp.SelectedIndex = 1;
									break;
								case DataTypes.TimeSpan:
									cboAusgangsTyp.SelectedIndex = 4;
									break;
								case DataTypes.Date:
									cboAusgangsTyp.SelectedIndex = 5;
									break; 
								case DataTypes.Double:
								case DataTypes.Int:
									cboAusgangsTyp.SelectedIndex = 6;
									break;
								case DataTypes.Image:
								default:
									cboAusgangsTyp.SelectedIndex = 0;
									break;
							}
						
							break;
						default:
						case "_D":
							txtOriginalCaption.Text = (string)_mainCurrentRow;
							txtCaption.Text = ColumnParameters.GetCaption( (string)_mainCurrentRow, _browserView);

							//Dummy
							cboAusgangsTyp.SelectedIndex = 0;

							break;
					}


					// Second pass, which chooses the settings whose formula and permission are
					// shown.
					switch( _cboMain.SelectedItem.DataValue.ToString().Substring( 0, 2) )
					{
						case "_U":
						{
							if(ColDefColumns[ _cboMain.SelectedItem.DataValue.ToString().Substring(2)].Calc == false)
							{
								// For extern columns that are not calculated, the form stops here with
								// the column's own settings, so formula and permission keep their
								// previous values.
								_formulaCol = new GlobalColumnSettings( (Column)_mainCurrentRow);
								return;
							}
							else
							{
								// A calculated external column keeps _formulaCol unless none is
								// set or it has a Source. In that case the settings are looked up
								// in the original global columns first, then in the working
								// instance.
								if( _formulaCol == null || _formulaCol.Source != null)
								{
									_formulaCol = GlobalColumns.GetOriginalInstance( _browserView).SearchColumn( (Column)_mainCurrentRow);
									if( _formulaCol == null)
									{
										_formulaCol = GlobalColumns.GetInstance( _browserView, false).SearchColumn( (Column)_mainCurrentRow);
									}
								}
							}
							break;
						}
						case "_D":
							//Dummy zum leeren
							_formulaCol = new GlobalColumnSettings(); 
							break;
					}
					// If no settings were found, formula and permission keep their previous
					// values.
					if( _formulaCol != null)
					{
						if( _formulaCol.PermissionLevelIndex == -1)
						{
							cboPermission.SelectedIndex = 0;
						}
						else
						{
							cboPermission.SelectedIndex = _formulaCol.PermissionLevelIndex;
						}

						txtFormula.Text = _formulaCol.GetFormula();
						Calculate();
					}
				}
				else
				{
					txtCaption.Text = "";
					txtOriginalCaption.Text = "";
					txtFormula.Text = "";
				}
			}
			catch(Exception err)
			{
				ExceptionHandler.HandleException( this, err);
			}
			finally
			{
				Cursor = old;
			}
		}

		private bool Übernehmen(bool askUser, bool selectInMainCombo = true)
		{
			// Validates and commits the form. Any failed check calls Error() and returns false
			// before the global columns are touched. When selectInMainCombo is false (as from OK),
			// the rebuild of grid, combo and form after saving is skipped.
			Calculate();
			// Disabled before validation, so it is off after both success and failure.
			cmdÜbernehmen.Enabled = false;
			if( txtFormula.Text == "")
			{
				Error();
				return false;
			}

			#region Die Berechnungsspalte validieren
			// A current row, both captions and a caption accepted by CheckCaption are all
			// required.
			if( _mainCurrentRow == null ||
				txtCaption.Text == "" ||
				txtOriginalCaption.Text == "" ||
				DataUtils.CheckCaption( txtCaption.Text) == false 
				)
			{
				Error();
				return false;
			}
			#endregion

			#region Validate
			switch( _cboMain.SelectedItem.DataValue.ToString().Substring( 0, 2) )
			{
				case "_U":
					#region Update Usercol
					// For a calculated column with an unchanged caption, the formula is checked
					// with the column's own key passed in; Error, Empty and DependencyLoop reject
					// it, and other results go on.
					if( ((Column)_mainCurrentRow).Caption == txtCaption.Text &&
					((Column)_mainCurrentRow).Calc == true)
					{
						switch( DataUtils.CheckFormula( 
							txtFormula.Text, 
							DynamicDT, 
							((Column)_mainCurrentRow).Key, 
							lblResult, 
							numWert))
						{
							case DataUtils.FormulaResult.Ok:
								break;

							case DataUtils.FormulaResult.Error:
							case DataUtils.FormulaResult.Empty:
							case DataUtils.FormulaResult.DependencyLoop:
								Error();
								return false;
						}
					}
					else
					{
						if( DataUtils.CheckFormula( 
							txtFormula.Text, 
							DynamicDT, 
							lblResult, 
							numWert) != DataUtils.FormulaResult.Ok)
						{
							Error();
							return false;
						}
					}

					// The old settings' type is read before they are removed, and it is set again
					// on the new settings below.
					GlobalColumnSettings.ColumnType type =  _formulaCol.Type;

					GlobalColumns.GetInstance( _browserView, false).Remove( _formulaCol);
					string exColAlias = txtOriginalCaption.Text;
					// A caption matching an external column seeds the new settings from that
					// column; the typed internal name replaces its alias when the two differ.
					Column exCol = ColDefColumns.GetColumnFromCaption(txtCaption.Text);
					//und eine neue Kopie für diese View anlegen

					if( exCol != null) // Externe Spalte übergeben
					{
						_formulaCol = new GlobalColumnSettings( exCol);
						if( exColAlias != exCol.Key)
						{
							_formulaCol.AliasOrDisplayMember = exColAlias;
						}
					}
					else
					{
						_formulaCol = new GlobalColumnSettings();
					}
					// type muss nun auf calc gesetzt werden, erstellt wurde type=external
					_formulaCol.Type = type;
					_formulaCol.Caption	= txtCaption.Text;

					//Alias muss HierCol sein wenn Art = Berechnung war
					_formulaCol.Key = _formulaCol.Key + "_temp";
					// After the key gets the "_temp" suffix (Price becomes Price_temp), the alias
					// is set to the typed internal name in every case.
					_formulaCol.AliasOrDisplayMember = exColAlias;
					_formulaCol.OutputFormat = cboAusgangsTyp.Text;
					_formulaCol.Calc = true;
					_formulaCol.Formula = txtFormula.Text;
					_formulaCol.PermissionLevelIndex = cboPermission.SelectedIndex;

					// The new settings go back into the working global columns, and the Column's
					// caption is updated to match.
					GlobalColumns.GetInstance( _browserView, false).Add( _formulaCol);
					((Column)_mainCurrentRow).Caption = txtCaption.Text;

					break;
					#endregion

				default:
				case "_D":
					#region Create Usercol
					if( DataUtils.CheckFormula( 
						txtFormula.Text, 
						DynamicDT, 
						lblResult, 
						numWert) != DataUtils.FormulaResult.Ok)
					{
						Error();
						return false;
					}

					// For detail entries, the old settings object is removed and reused, or a new
					// one is created; either way it gets the fixed key HierspalteZweiteGeneration.
					if( _formulaCol == null)
					{
						_formulaCol = new GlobalColumnSettings();
					}
					else
					{
						GlobalColumns.GetInstance( _browserView, false).Remove( _formulaCol);
					}

					//falls jemand auf Übernehmen gedrückt hat, ohne den ganzen Textbereich zu verlassen
					_formulaCol.RemoveDetailAliasFromCaption();

					//Alias muss HierCol sein wenn Art = Berechnung war
					_formulaCol.Key = "HierspalteZweiteGeneration";

					_formulaCol.Caption	= txtCaption.Text;
					_formulaCol.OutputFormat = cboAusgangsTyp.Text;				
					_formulaCol.Calc = true;
					_formulaCol.Formula = txtFormula.Text;
					_formulaCol.PermissionLevelIndex = cboPermission.SelectedIndex;

					GlobalColumns.GetInstance( _browserView, false).Add( _formulaCol);

					//Globalist gibt eine Kopie zurück!.
					_mainCurrentRow = GlobalColumns.GetInstance( _browserView, false).SearchColumn( _formulaCol);
					// The dynamic table and the grid are rebuilt so the new column exists before
					// the update section.
					_dynamicDT.ShowExternColumns(_viewHandler.Alias);
					_dynamicDT.Init();
					InitViewData();
					break;
					#endregion
			}
			#endregion

			#region Update
			// Grid changes are batched between BeginUpdate and EndUpdate; the finally ends them
			// and clears the active row and column even when saving throws.
			grid.ShowProgress();
			grid.BeginUpdate();
			try
			{
				string key = _cboMain.SelectedItem.DataValue.ToString();

				// The current column is cleared before user columns are recreated, reordered and
				// formatted.
				grid.AktDataColumn = null;

					#region Save
					//Spalte der Spaltenverwaltung zuweisen
					grid.CreateUserDataColumns();
					grid.OrderFromSettings(grid.GetTempSortedColumns());
					grid.SetFormats();

					//Resetten
				if (_cboMain.ValueList.ValueListItems.Exists( key))
				{
					// Saving happens only while the key is still listed: "_U" keys save the
					// external columns, and other keys save through the view handler.
					if( key.Substring(0, 2) == "_U")
					{
						ColDefColumns.Save();
					}
					else
					{
						_viewHandler.Save();
					}
				}
	
				if( selectInMainCombo)
				{
					#region ComboBox
					// Rebuild order: data, combo entries, reselection of the saved key, then the
					// form; the refresh events are raised afterwards as a pair.
					InitViewData();	//Formel evaluierung wird wiederholt
					FillMainCombo();
					MainComboSelect( key);
					FillForm();

					//Mehrfachaufrufe des Events
					_viewHandler.OnViewRefreshing();
					_viewHandler.OnViewRefreshed();
					#endregion
				}
					#endregion
			}
			catch(Exception err)
			{
				ExceptionHandler.HandleException( this, err);
			}
			finally
			{
				this.grid.EndUpdate();
				this.grid.HideProgress();
				grid.ActiveRow = null;
				grid.ActiveColumn = null;
			}

			#endregion

			return true;
		}

		private void WriteToFormula( string content)
		{
			string text;
			text = txtFormula.Text;

			// Only the end of the text decides the spacing. After a closing parenthesis or bracket
			// a space is put before the content, so "[[A]]" followed by "+" gives "[[A]] +". An
			// empty formula, a formula ending in "(", or the content ")" add no space.
			if( text == "" || text.Substring( text.Length - 1) == "(")
			{
			}
			else
			{
				switch( content)
				{
					case ")":
						break;

					default:
						if(	txtFormula.Text.Length > 0 && 
							( txtFormula.Text.Substring( txtFormula.Text.Length - 1) == ")" ||
							  txtFormula.Text.Substring( txtFormula.Text.Length - 1) == "]"))
						{
							content = String.Concat( " ", content);
						}
						break;
				}
			}
			
			// The content is inserted at the caret position, not appended.
			int index = txtFormula.SelectionStart;
			text = text.Insert( index, content);

			// The new text is checked without data to update the result label before it is written
			// back.
			DataUtils.CheckFormula( 
				text, 
				null, 
				null, 
				lblResult, 
				numWert);

			txtFormula.Text = text;
		}

		private void Calculate()
		{
			// An empty formula goes straight to Error without calling the check.
			if( txtFormula.Text == "")
			{
				Error();
				return;
			}

			// Calculated disables the manual value and Ok enables it for test input; Error, Empty
			// and DependencyLoop show the invalid message, and any other result disables it.
			switch( DataUtils.CheckFormula( 
				txtFormula.Text, 
				DynamicDT, 
				lblResult, 
				numWert))
			{
				case DataUtils.FormulaResult.Calculated:
					numWert.Enabled = false;
					break;
				case DataUtils.FormulaResult.Ok:
					numWert.Enabled = true;
					break;

				case DataUtils.FormulaResult.Error:
				case DataUtils.FormulaResult.Empty:
				case DataUtils.FormulaResult.DependencyLoop:
					Error();
					break;

				default:
					numWert.Enabled = false;
					break;
			}
		}

		private void Error()
		{
			// Shows the invalid-expression text and resets the test value to 0 and disabled.
			lblResult.Text = Texts.GetText("UsCo_NoValidExpr");
			numWert.Enabled = false;
			numWert.Value = 0;
		}

		private void ValidateInterneCaption()
		{
			if( _mainCurrentRow == null)
				return;

			// The current column's own internal name is passed to be ignored while it is unchanged,
			// so a column is not reported as a duplicate of itself; a changed name ignores none (null).
			string ignoreField = txtOriginalCaption.Text;
			switch( _cboMain.SelectedItem.DataValue.ToString().Substring( 0, 2) )
			{
				case "_U":
					// For example, key Price typed unchanged as Price is ignored; typed as Cost
					// gives null, so an existing Cost reports a clash.
					ignoreField = (((Column)_mainCurrentRow).Key != ignoreField) ? null : ignoreField;
					break;
				default:
				case "_D":
					ignoreField = (((string)_mainCurrentRow) != ignoreField) ? null : ignoreField;
					break;
			}
			// The internal name is checked against both the aliases and the display members, with
			// the same name ignored, and on a clash the field is cleared.
			if( ColumnAliasExists( txtOriginalCaption.Text, ignoreField))
			{
				// The alias clash is reported first; the display-member check runs only when the
				// alias check passes.
				System.Windows.Forms.MessageBox.Show( Texts.GetText( "UsCo_msg_0"), Texts.GetText( "Common_InputError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtOriginalCaption.Text = "";
				return;
			}

			if( ColumnDisplayMemberExists( txtOriginalCaption.Text, ignoreField))
			{
				System.Windows.Forms.MessageBox.Show( Texts.GetText( "UsCo_msg_1"), Texts.GetText( "Common_InputError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtOriginalCaption.Text = "";
			}
		}

		#region Button events
		private void butOK_Click(object sender, System.EventArgs e)
		{
			{
				// OK commits without reselecting in the combo; a failed commit sets DialogResult
				// None, which keeps the dialog open, and the layout is saved only on success.
				if( Übernehmen( false, false) == false)
				{
					DialogResult = DialogResult.None;
					return;
				}
			}
			UserLayout.SaveFormLayout( this, LayoutType.Size);
			DialogResult = DialogResult.OK;
		}

		private void butCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel also saves the form size but commits nothing.
			UserLayout.SaveFormLayout( this, LayoutType.Size);

			DialogResult = DialogResult.Cancel;
		}

		private void butHelp_Click(object sender, System.EventArgs e)
		{
			// Raises the form's help request at the cursor position, which forwards it to
			// HelpRequested subscribers.
			this.OnHelpRequested( new System.Windows.Forms.HelpEventArgs( Cursor.Position));
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserColumn));
			this.panelButton = new System.Windows.Forms.Panel();
			this.butHelp = new System.Windows.Forms.Button();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.grundangaben = new System.Windows.Forms.TabPage();
			this.label6 = new BraraRio.CtrlLib.Label();
			this.cboPermission = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cboAusgangsTyp = new BraraRio.CtrlLib.Combobox();
			this.label5 = new BraraRio.CtrlLib.Label();
			this.txtCaption = new BraraRio.CtrlLib.Textbox();
			this.label1 = new BraraRio.CtrlLib.Label();
			this.txtOriginalCaption = new BraraRio.CtrlLib.Textbox();
			this.label17 = new BraraRio.CtrlLib.Label();
			this.fraBedienung = new System.Windows.Forms.GroupBox();
			this.cmdDel = new System.Windows.Forms.Button();
			this.infoBox1 = new BraraRio.CtrlLib.InfoBox();
			this.label3 = new BraraRio.CtrlLib.Label();
			this.numWert = new BraraRio.CtrlLib.NumericUpDown();
			this.label2 = new BraraRio.CtrlLib.Label();
			this.fraFormel = new System.Windows.Forms.GroupBox();
			this.lblResult = new BraraRio.CtrlLib.Label();
			this.label4 = new BraraRio.CtrlLib.Label();
			this.txtFormula = new BraraRio.CtrlLib.Textbox();
			this.cmdKlammerZu = new System.Windows.Forms.Button();
			this.cmdKlammerAuf = new System.Windows.Forms.Button();
			this.cmdDiv = new System.Windows.Forms.Button();
			this.cmdMulti = new System.Windows.Forms.Button();
			this.cmdSubstr = new System.Windows.Forms.Button();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.hilfe = new System.Windows.Forms.TabPage();
			this.infoBox2 = new BraraRio.CtrlLib.InfoBox();
			this.grid = new BraraRio.Browser.DataGrid();
			this.cmdÜbernehmen = new System.Windows.Forms.Button();
			this.errExt = new BraraRio.CtrlLib.ErrorExtender(this.components);
			this.separator1 = new BraraRio.CtrlLib.Separator();
			this.toolTipHH1 = new BraraRio.CtrlLib.ToolTipHH();
			this.panelButton.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.grundangaben.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.fraBedienung.SuspendLayout();
			this.fraFormel.SuspendLayout();
			this.hilfe.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelButton
			// 
			this.panelButton.Controls.Add(this.butHelp);
			this.panelButton.Controls.Add(this.butOK);
			this.panelButton.Controls.Add(this.butCancel);
			resources.ApplyResources(this.panelButton, "panelButton");
			this.panelButton.Name = "panelButton";
			// 
			// butHelp
			// 
			resources.ApplyResources(this.butHelp, "butHelp");
			this.butHelp.Name = "butHelp";
			this.butHelp.Click += new System.EventHandler(this.butHelp_Click);
			// 
			// butOK
			// 
			resources.ApplyResources(this.butOK, "butOK");
			this.butOK.Name = "butOK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			resources.ApplyResources(this.butCancel, "butCancel");
			this.butCancel.Name = "butCancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tabControl1);
			this.panel1.Controls.Add(this.panelButton);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.grundangaben);
			this.tabControl1.Controls.Add(this.hilfe);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// grundangaben
			// 
			this.grundangaben.Controls.Add(this.label6);
			this.grundangaben.Controls.Add(this.cboPermission);
			this.grundangaben.Controls.Add(this.groupBox1);
			this.grundangaben.Controls.Add(this.fraBedienung);
			this.grundangaben.Controls.Add(this.fraFormel);
			this.grundangaben.Controls.Add(this.cmdÜbernehmen);
			resources.ApplyResources(this.grundangaben, "grundangaben");
			this.grundangaben.Name = "grundangaben";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// cboPermission
			// 
			resources.ApplyResources(this.cboPermission, "cboPermission");
			this.cboPermission.Items.AddRange(new object[] {
            resources.GetString("cboPermission.Items"),
            resources.GetString("cboPermission.Items1"),
            resources.GetString("cboPermission.Items2"),
            resources.GetString("cboPermission.Items3")});
			this.cboPermission.Name = "cboPermission";
			this.cboPermission.DropDownStyle = ComboBoxStyle.DropDownList;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cboAusgangsTyp);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.txtCaption);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtOriginalCaption);
			this.groupBox1.Controls.Add(this.label17);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// cboAusgangsTyp
			// 
			resources.ApplyResources(this.cboAusgangsTyp, "cboAusgangsTyp");
			this.cboAusgangsTyp.Items.AddRange(new object[] {
            resources.GetString("cboAusgangsTyp.Items"),
            resources.GetString("cboAusgangsTyp.Items1"),
            resources.GetString("cboAusgangsTyp.Items2"),
            resources.GetString("cboAusgangsTyp.Items3"),
            resources.GetString("cboAusgangsTyp.Items4"),
            resources.GetString("cboAusgangsTyp.Items5"),
            resources.GetString("cboAusgangsTyp.Items6"),
            resources.GetString("cboAusgangsTyp.Items7")});
			this.cboAusgangsTyp.Name = "cboAusgangsTyp";
			this.cboAusgangsTyp.DropDownStyle = ComboBoxStyle.DropDownList;
			// 
			// label5
			// 
			this.label5.FontBold = false;
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.label5.UseMnemonic = false;
			// 
			// txtCaption
			// 
			resources.ApplyResources(this.txtCaption, "txtCaption");
			this.txtCaption.MaxLength = 30;
			this.txtCaption.Name = "txtCaption";
			this.txtCaption.GotFocus += new System.EventHandler(this.txtCaption_GotFocus);
			// 
			// label1
			// 
			this.label1.FontBold = false;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.UseMnemonic = false;
			// 
			// txtOriginalCaption
			// 
			resources.ApplyResources(this.txtOriginalCaption, "txtOriginalCaption");
			this.txtOriginalCaption.MaxLength = 30;
			this.txtOriginalCaption.Name = "txtOriginalCaption";
			this.txtOriginalCaption.LostFocus += new System.EventHandler(this.txtOriginalCaption_LostFocus);
			// 
			// label17
			// 
			this.label17.FontBold = false;
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			this.label17.UseMnemonic = false;
			// 
			// fraBedienung
			// 
			this.fraBedienung.Controls.Add(this.cmdDel);
			this.fraBedienung.Controls.Add(this.infoBox1);
			this.fraBedienung.Controls.Add(this.label3);
			this.fraBedienung.Controls.Add(this.numWert);
			this.fraBedienung.Controls.Add(this.label2);
			resources.ApplyResources(this.fraBedienung, "fraBedienung");
			this.fraBedienung.Name = "fraBedienung";
			this.fraBedienung.TabStop = false;
			// 
			// cmdDel
			// 
			resources.ApplyResources(this.cmdDel, "cmdDel");
			this.cmdDel.Name = "cmdDel";
			this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
			// 
			// infoBox1
			// 
			resources.ApplyResources(this.infoBox1, "infoBox1");
			this.infoBox1.Name = "infoBox1";
			this.infoBox1.BackColor = System.Drawing.Color.Transparent;
			this.infoBox1.TabStop = true;
			this.infoBox1.LinkClicked += link => this.infoBox1_LinkClicked(this.infoBox1, link);
			// 
			// label3
			// 
			this.label3.FontBold = false;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.label3.UseMnemonic = false;
			// 
			// numWert
			// 
			resources.ApplyResources(this.numWert, "numWert");
			this.numWert.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.numWert.Name = "numWert";
			this.numWert.TabStop = false;
			this.numWert.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numWert.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numWert_KeyDown);
			// 
			// label2
			// 
			this.label2.FontBold = false;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.label2.UseMnemonic = false;
			// 
			// fraFormel
			// 
			this.fraFormel.Controls.Add(this.lblResult);
			this.fraFormel.Controls.Add(this.label4);
			this.fraFormel.Controls.Add(this.txtFormula);
			this.fraFormel.Controls.Add(this.cmdKlammerZu);
			this.fraFormel.Controls.Add(this.cmdKlammerAuf);
			this.fraFormel.Controls.Add(this.cmdDiv);
			this.fraFormel.Controls.Add(this.cmdMulti);
			this.fraFormel.Controls.Add(this.cmdSubstr);
			this.fraFormel.Controls.Add(this.cmdAdd);
			resources.ApplyResources(this.fraFormel, "fraFormel");
			this.fraFormel.Name = "fraFormel";
			this.fraFormel.TabStop = false;
			// 
			// lblResult
			// 
			resources.ApplyResources(this.lblResult, "lblResult");
			this.lblResult.Name = "lblResult";
			this.lblResult.UseMnemonic = false;
			// 
			// label4
			// 
			this.label4.FontBold = false;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.label4.UseMnemonic = false;
			// 
			// txtFormula
			// 
			resources.ApplyResources(this.txtFormula, "txtFormula");
			this.txtFormula.MaxLength = 2000;
			this.txtFormula.Multiline = true;
			this.txtFormula.Name = "txtFormula";
			this.txtFormula.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtFormula.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFormula.WordWrap = true;
			this.txtFormula.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFormula_KeyPress);
			// 
			// cmdKlammerZu
			// 
			resources.ApplyResources(this.cmdKlammerZu, "cmdKlammerZu");
			this.cmdKlammerZu.Name = "cmdKlammerZu";
			this.cmdKlammerZu.Click += new System.EventHandler(this.cmd_Click);
			// 
			// cmdKlammerAuf
			// 
			resources.ApplyResources(this.cmdKlammerAuf, "cmdKlammerAuf");
			this.cmdKlammerAuf.Name = "cmdKlammerAuf";
			this.cmdKlammerAuf.Click += new System.EventHandler(this.cmd_Click);
			// 
			// cmdDiv
			// 
			resources.ApplyResources(this.cmdDiv, "cmdDiv");
			this.cmdDiv.Name = "cmdDiv";
			this.cmdDiv.Click += new System.EventHandler(this.cmd_Click);
			// 
			// cmdMulti
			// 
			resources.ApplyResources(this.cmdMulti, "cmdMulti");
			this.cmdMulti.Name = "cmdMulti";
			this.cmdMulti.Click += new System.EventHandler(this.cmd_Click);
			// 
			// cmdSubstr
			// 
			resources.ApplyResources(this.cmdSubstr, "cmdSubstr");
			this.cmdSubstr.Name = "cmdSubstr";
			this.cmdSubstr.Click += new System.EventHandler(this.cmd_Click);
			// 
			// cmdAdd
			// 
			resources.ApplyResources(this.cmdAdd, "cmdAdd");
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Click += new System.EventHandler(this.cmd_Click);
			// 
			// hilfe
			// 
			this.hilfe.Controls.Add(this.infoBox2);
			this.hilfe.Controls.Add(this.grid);
			resources.ApplyResources(this.hilfe, "hilfe");
			this.hilfe.Name = "hilfe";
			// 
			// infoBox2
			// 
			this.infoBox2.Cursor = System.Windows.Forms.Cursors.IBeam;
			resources.ApplyResources(this.infoBox2, "infoBox2");
			this.infoBox2.Name = "infoBox2";
			this.infoBox2.TabStop = true;
			this.infoBox2.Text = resources.GetString("infoBox2.Text");
			// 
			// grid
			// 
			this.grid.AktDataColumn = null;
			this.grid.AktDataRow = null;
			this.grid.ContentsHaveChanged = false;
			this.grid.DataSource = null;
			this.grid.DragableRows = false;
			this.grid.DynamicDT = null;
			this.grid.NoData = false;
			this.grid.PrintPreviewMode = false;
			resources.ApplyResources(this.grid, "grid");
			this.grid.Name = "grid";
			this.grid.Sortiert = false;
			this.grid.Zahlenpos = null;
			this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
			// 
			// cmdÜbernehmen
			// 
			resources.ApplyResources(this.cmdÜbernehmen, "cmdÜbernehmen");
			this.cmdÜbernehmen.Name = "cmdÜbernehmen";
			this.cmdÜbernehmen.Click += new System.EventHandler(this.cmdÜbernehmen_Click);
			// 
			// errExt
			// 
			this.errExt.NextFactor = 1.5D;
			this.errExt.ContainerControl = this;
			// 
			// UserColumn
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserColumn";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.panelButton.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.grundangaben.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.fraBedienung.ResumeLayout(false);
			this.fraBedienung.PerformLayout();
			this.fraFormel.ResumeLayout(false);
			this.fraFormel.PerformLayout();
			this.hilfe.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		#region Hilfsfunktionen für Filter-Felder

		/// <summary>
		/// Ermittelt, ob es die übergebene Spalte schon im Filter der aktuellen Ansicht gibt
		/// </summary>
		/// <param name="key"></param>
		/// <param name="ignoreField">hier könnte ein Spaltenname angegeben werden, der bei der Abfrage zu ignorieren ist</param>
		/// <returns></returns>
		private bool ColumnAliasExists(string key, string ignoreField)
		{
			GlobalColumns glcols;
			// External ("_U") entries search the original global columns, others the instance from
			// GetInstance; a found key counts as a clash unless it equals ignoreField, and a null
			// ignoreField ignores nothing.
			if (_cboMain.SelectedItem.DataValue.ToString().Substring(0, 2) != "_U")
			{
				//bei internen Spalten
				glcols = GlobalColumns.GetInstance(_browserView);
				//hier benötigt man das wirkliche Global, die Kopie mit einer Spalte nicht.
			}
			else
			{
				glcols = GlobalColumns.GetOriginalInstance(_browserView);
			}
			GlobalColumnSettings col = glcols.SearchColumn(Key => Key.Key == key);
			if (col != null)
			{
				if (col.Key != ignoreField)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Ermittelt, ob es den übergebenen Wert als Displaywert im Filter der aktuellen Ansicht gibt
		/// </summary>
		/// <param name="val"></param>
		/// <param name="ignoreField">hier könnte ein Spaltenname angegeben werden, der bei der Abfrage zu ignorieren ist</param>
		/// <returns></returns>
		private bool ColumnDisplayMemberExists(string val, string ignoreField)
		{
			GlobalColumns glcols;
			if (_cboMain.SelectedItem.DataValue.ToString().Substring(0, 2) != "_U")
			{
				glcols = GlobalColumns.GetInstance(_browserView);
			}
			else
			{
				glcols = GlobalColumns.GetOriginalInstance(_browserView);
			}
			// Same search as ColumnAliasExists, but matching and ignoring by DisplayMember instead
			// of Key.
			GlobalColumnSettings col = glcols.SearchColumn(Key => Key.DisplayMember == val);
			if (col != null)
			{
				if (col.DisplayMember != ignoreField)
				{
					return true;
				}
			}
			return false;
		}

		private bool IsColumnValid(DataColumn col)
		{
			//sie darf keine ValueList haben und nicht vom Typ Image sein
			if (col.ExtendedProperties[ "DisplayMembers.IsFormatted"] != null || (DataTypes)col.ExtendedProperties[ "ViewManager.ColType"] == DataTypes.Image)
			{
				return false;
			}
			return true;
		}

		#endregion
	}
}
