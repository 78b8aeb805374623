using System;
using System.Windows.Forms;
using BraraRio.ApplicationBasics.Layout;
using BraraRio.ApplicationBasics.StartForm;
using BraraRio.ExplorerBar;
using Infragistics.Win.UltraWinToolbars;

namespace BraraRio.Start
{
	/// <summary>
	/// The client module of the main window: fills the navigation, the toolbar and the status bar, and
	/// opens the parts' forms as tabbed MDI children when their navigation items are clicked.
	/// </summary>
	internal class ClientModule : IClientMethods
	{
		internal const string GROUP_PROGRAMM = "Programm";
		internal const string ITEM_CTRLLIB = "CtrlLibBeispiel";
		internal const string ITEM_AUFTRAEGE = "Auftraege";
		internal const string ITEM_ARBEITSZEITEN = "Arbeitszeiten";
		internal const string TOOLBAR_MAIN = "Standard";
		internal const string TOOL_FENSTER = "Fenster";
		internal const string TOOL_SCHLIESSEN = "Schliessen";

		private IFormMethods _form;

		public ToolBarBuilder ToolbarBuilder
		{
			get { return _form == null ? null : _form.ToolbarBuilder; }
		}

		public void Initialize(IFormMethods formInterface)
		{
			_form = formInterface;
			_form.CaptionText = "BraraRio";

			ExplorerTreeGroup group = new ExplorerTreeGroup(GROUP_PROGRAMM, "Programm", null, null);
			group.Add(ITEM_CTRLLIB, "CtrlLib-Beispiel", null);
			group.Add(ITEM_AUFTRAEGE, "Aufträge", null);
			group.Add(ITEM_ARBEITSZEITEN, "Arbeitszeiten", null);
			_form.ExplorerBarGroups.Add(group);

			ToolbarBuilder.AddToolbar(TOOLBAR_MAIN);
			ToolbarBuilder.AddToolbarTool(TOOLBAR_MAIN, TOOL_FENSTER, "Fenster", ToolBarBuilder.ToolType.MDIWindowList);
			ToolbarBuilder.AddToolbarTool(TOOLBAR_MAIN, TOOL_SCHLIESSEN, "Schließen");
			ToolbarBuilder.GetTool(TOOLBAR_MAIN, TOOL_SCHLIESSEN).SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;

			_form.StatusPanels.Add("panelInfo").Text = "Bereit";

			_form.ExplorerbarItemClicked += Form_ExplorerbarItemClicked;
			_form.ToolBarToolClicked += Form_ToolBarToolClicked;
		}

		public void Closing(FormClosingEventArgs e)
		{
			// Open child forms are closed with the main window; one that refuses keeps it open.
			foreach (Form child in ((Form)_form).MdiChildren)
			{
				child.Close();
				if (!child.IsDisposed && child.Visible)
				{
					e.Cancel = true;
					return;
				}
			}
		}

		public void SmallSizeModeChanged()
		{
			_form.NavigationPinned = !_form.SmallSizeMode;
		}

		private void Form_ExplorerbarItemClicked(ExplorerTreeGroup group, ExplorerTreeItem item)
		{
			Form[] open = _form.FindMDIChildForm(item.Key);
			if (open.Length > 0)
			{
				open[0].Activate();
				return;
			}
			if (item.Key == ITEM_CTRLLIB)
				OpenChild(new CtrlLibBeispiel(), item);
			else if (item.Key == ITEM_AUFTRAEGE)
				OpenChild(AuftraegeOeffnen(), item);
			else if (item.Key == ITEM_ARBEITSZEITEN)
			{
				try
				{
					OpenChild(ArbeitszeitenOeffnen(), item);
				}
				catch (BraraRio.TomTomService.TomTomServiceException ex)
				{
					// A refused login or query: the service's message, and no form.
					MessageBoxHH.Show(ex.Message, item.Caption, MsgBoxHH.MsgBoxButtons.OK, MsgBoxHH.MsgBoxIcon.Error);
					return;
				}
			}
			_form.StatusPanels["panelInfo"].Text = item.Caption;
		}

		/// <summary>
		/// The Browser grid over the orders (table Auftrag), read through DataCrownCap.Main with the program's connection.
		/// </summary>
		private Form AuftraegeOeffnen()
		{
			BraraRio.DataCrownCap.Main db = new BraraRio.DataCrownCap.Main(BraraRio.DataCrownCap.DataSystems.SQLServer);
			db.Initialize(System.Configuration.ConfigurationManager.ConnectionStrings["BraraRio"].ConnectionString);
			BraraRio.Browser.SqlBuilder.Database = db;
			Form form = new Form { Text = "Aufträge" };
			BraraRio.Browser.DataGrid grid = new BraraRio.Browser.DataGrid { Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			System.Data.DataTable auftraege = db.GetDT("SELECT AuftragId, Kunde, Ort, Menge, Betrag, Datum FROM Auftrag");
			auftraege.TableName = "Auftrag";	// der Schlüssel des Bandes, unter dem die Ansichten gespeichert werden
			grid.DataSource = auftraege;
			grid.InitializeData(new BraraRio.Browser.ViewDataHandlerDatabase(db, new BraraRio.Browser.ViewUser(int.Parse(System.Configuration.ConfigurationManager.AppSettings["UserId"]), "", BraraRio.Browser.DataGrid.PermissionLevels.Level0), "Auftrag", new System.Collections.Generic.List<BraraRio.Browser.ViewUser>()));
			return form;
		}

		/// <summary>
		/// The Browser grid over the WEBFLEET working times of the last twelve months (the range TOTomTomService takes
		/// for "all"), one column per field of Arbeitszeit; login from the settings, endpoint from system.serviceModel.
		/// </summary>
		private Form ArbeitszeitenOeffnen()
		{
			BraraRio.DataCrownCap.Main db = new BraraRio.DataCrownCap.Main(BraraRio.DataCrownCap.DataSystems.SQLServer);
			db.Initialize(System.Configuration.ConfigurationManager.ConnectionStrings["BraraRio"].ConnectionString);
			BraraRio.Browser.SqlBuilder.Database = db;
			System.Collections.Specialized.NameValueCollection settings = System.Configuration.ConfigurationManager.AppSettings;
			BraraRio.TomTomService.TOTomTomService dienst = new BraraRio.TomTomService.TOTomTomService(settings["WebfleetAccount"], settings["WebfleetUser"], settings["WebfleetPassword"]);
			System.Data.DataTable table = new System.Data.DataTable("Arbeitszeit");
			System.Reflection.PropertyInfo[] felder = typeof(BraraRio.TomTomService.Arbeitszeit).GetProperties();
			foreach (System.Reflection.PropertyInfo feld in felder)
				table.Columns.Add(feld.Name, feld.PropertyType);
			foreach (BraraRio.TomTomService.Arbeitszeit zeit in dienst.GetArbeitszeiten(DateTime.Now.AddHours(-8760), DateTime.Now))
				table.Rows.Add(Array.ConvertAll(felder, feld => feld.GetValue(zeit)));
			Form form = new Form { Text = "Arbeitszeiten" };
			BraraRio.Browser.DataGrid grid = new BraraRio.Browser.DataGrid { Dock = DockStyle.Fill };
			form.Controls.Add(grid);
			grid.DataSource = table;
			grid.InitializeData(new BraraRio.Browser.ViewDataHandlerDatabase(db, new BraraRio.Browser.ViewUser(int.Parse(settings["UserId"]), "", BraraRio.Browser.DataGrid.PermissionLevels.Level0), "Arbeitszeit", new System.Collections.Generic.List<BraraRio.Browser.ViewUser>()));
			return form;
		}

		/// <summary>
		/// Opens the form as a tabbed MDI child named after the item, with its task tile on the task bar.
		/// </summary>
		private void OpenChild(Form child, ExplorerTreeItem item)
		{
			child.Name = item.Key;
			FensterAufgabe task = new FensterAufgabe(item.Key, item.Caption);
			task.MouseClick += delegate { child.Activate(); };
			// Closing the form ends its task; the main window then takes the tile off the task bar.
			child.Disposed += delegate { task.OnClose(); };
			_form.AddChildForm(child);
			((MainForm)_form).RegisterTask(task);
			task.OnStarted();
		}

		private void Form_ToolBarToolClicked(object sender, ToolClickEventArgs e)
		{
			if (e.Tool.Key == TOOL_SCHLIESSEN && ((Form)_form).ActiveMdiChild != null)
				((Form)_form).ActiveMdiChild.Close();
		}
	}

	/// <summary>
	/// Task tile of an open child form: shows the form's title; a click on it brings the form to the front.
	/// </summary>
	internal class FensterAufgabe : TaskUIBase
	{
		private readonly string _title;

		public FensterAufgabe(string name, string title)
		{
			_title = title;
			Name = name;
			Dock = DockStyle.Top;
			Height = 29;
			Label caption = new Label { Text = title, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
			caption.MouseClick += delegate(object sender, MouseEventArgs e) { OnMouseClick(e); };
			Controls.Add(caption);
		}

		public override string Title
		{
			get { return _title; }
		}
	}
}
