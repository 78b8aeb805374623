using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using BraraRio.Shared;

namespace BraraRio.ApplicationBasics.Layout
{
	/// <summary>
	/// Base of the program's forms: a toolbar manager with its ToolBarBuilder, a status bar (shown once
	/// it has panels) and the view manager, which reads the window's layout per user and form key from
	/// the database when InitializeViewManager is called and saves it when the form closes.
	/// </summary>
	public class FormBase : Form
	{
		private IContainer formBaseComponents = new Container();
		protected UltraToolbarsManager ultraToolbarsManager1;
		protected UltraStatusBar statusBar;
		private ToolBarBuilder _toolbarBuilder;

		// Handles of the view manager, set by InitializeViewManager
		protected int _userId = 0;
		protected string _formKey = "";
		protected BraraRio.DataCrownCap.Main dataAccess = null;
		protected ViewStyles _viewStyle = ViewStyles.Office2007;

		/// <summary>
		/// True until the user has resized the window for the first time.
		/// </summary>
		protected bool firstTimeToShow = true;

		public FormBase()
		{
			this.ultraToolbarsManager1 = new UltraToolbarsManager(this.formBaseComponents);
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.statusBar = new UltraStatusBar();
			this.statusBar.Name = "statusBar";
			this.statusBar.Visible = false;
			this.statusBar.ItemAdded += (s, e) => this.statusBar.Visible = true;
			this.Controls.Add(this.statusBar);
			this._toolbarBuilder = new ToolBarBuilder(this.ultraToolbarsManager1, this);
		}

		/// <summary>
		/// While true the user can't close the form.
		/// </summary>
		public bool CloseLocked { get; set; }

		public ToolBarBuilder ToolbarBuilder
		{
			get { return _toolbarBuilder; }
		}

		/// <summary>
		/// The first toolbar of the form; a form without one gets it on first use.
		/// </summary>
		public UltraToolbar ToolBar
		{
			get { return ultraToolbarsManager1.Toolbars.Count > 0 ? ultraToolbarsManager1.Toolbars[0] : _toolbarBuilder.AddToolbar(this.Name); }
		}

		/// <summary>
		/// Die Statusleiste meldet, dass Daten ausgewählt (gelesen) werden.
		/// </summary>
		protected void SetStatusSelect()
		{
			if (!statusBar.Panels.Exists("panelStatus"))
				statusBar.Panels.Add("panelStatus").Spring = true;
			statusBar.Panels["panelStatus"].Text = "Daten werden ausgewählt ...";
		}

		public virtual ViewStyles ViewStyle
		{
			get { return _viewStyle; }
			set
			{
				_viewStyle = value;
				_toolbarBuilder.Style = value;
			}
		}

		/// <summary>
		/// The layout object of this form; derived forms give their own with more properties.
		/// </summary>
		private ViewBase _baseView;
		protected virtual ViewBase GetViewObject()
		{
			if (_baseView == null)
				_baseView = new ViewBase();
			return _baseView;
		}

		/// <summary>
		/// Connects the form's layout to the database and applies the stored layout of this user and form.
		/// </summary>
		public virtual void InitializeViewManager(int userId, string formKey, BraraRio.DataCrownCap.Main dataAccess)
		{
			this._userId = userId;
			this._formKey = formKey;
			this.dataAccess = dataAccess;

			ViewBase view = GetViewObject();
			view.SetHandles(userId, formKey, dataAccess);
			view.ViewChange -= new SubscribeInvoker(HandleViewChange);
			view.ViewChange += new SubscribeInvoker(HandleViewChange);
			view.ReadProperties();
		}

		/// <summary>
		/// Applies the resources of the layout that are not the window's place: the font size.
		/// </summary>
		protected void InitializeResources()
		{
			ViewBase view = GetViewObject();
			if (this.dataAccess != null && view.FontSize > 0)
				this.Font = new Font(this.Font.FontFamily, view.FontSize);
		}

		/// <summary>
		/// Puts the window where the layout says; derived forms apply their own layout values too.
		/// </summary>
		protected virtual void HandleViewChange()
		{
			ViewBase view = GetViewObject();
			this.StartPosition = FormStartPosition.Manual;
			this.Bounds = new Rectangle(view.Left, view.Top, view.Width, view.Height);
			FormWindowState state;
			if (Enum.TryParse(StateProperty(view).GetValue(view, null) as string, out state) && state != FormWindowState.Minimized)
				this.WindowState = state;
		}

		/// <summary>
		/// Gives a form a layout object of its own (in its Tag) under the key formKey.name.
		/// </summary>
		/// <returns>true when the form has a layout object</returns>
		protected bool AssignDataProperty(object form, string name, string formKey, BraraRio.DataCrownCap.Main dataAccess, bool readLayout, ViewStyles viewStyle)
		{
			Form frm = form as Form;
			if (frm == null || dataAccess == null || this._userId == 0)
				return false;
			ViewBase view = new ViewBase();
			view.SetHandles(this._userId, formKey + "." + (frm.Name == "" ? name : frm.Name), dataAccess);
			if (readLayout)
				view.ReadProperties();
			frm.Tag = view;
			if (frm is FormBase)
				((FormBase)frm).ViewStyle = viewStyle;
			return true;
		}

		/// <summary>
		/// Lets an attached form lay itself out after its size changed.
		/// </summary>
		protected void SetSlaveForm(Form frm)
		{
			if (frm is FormBase)
				((FormBase)frm).OnSizeChanged(EventArgs.Empty);
			else
				frm.PerformLayout();
		}

		/// <summary>
		/// Brings the child form with this name to the front.
		/// </summary>
		protected void ActivateListView(string key)
		{
			foreach (Form child in this.MdiChildren)
			{
				if (child.Name == key)
				{
					child.Activate();
					return;
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			// Docked first, so the status bar takes the whole width at the bottom.
			this.statusBar.SendToBack();
			base.OnLoad(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (this.CloseLocked && e.CloseReason == CloseReason.UserClosing)
				e.Cancel = true;
			base.OnFormClosing(e);
		}

		/// <summary>
		/// Saves the window's place to the layout of this user and form.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (this.dataAccess != null)
			{
				ViewBase view = GetViewObject();
				Rectangle bounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
				view.Left = bounds.Left;
				view.Top = bounds.Top;
				view.Width = bounds.Width;
				view.Height = bounds.Height;
				view.FontSize = (int)Math.Round(this.Font.Size);
				StateProperty(view).SetValue(view, this.WindowState.ToString(), null);
				view.SaveProperties();
			}
			base.OnFormClosed(e);
		}

		/// <summary>
		/// The window state property of the layout object; a derived layout may declare its own.
		/// </summary>
		private static System.Reflection.PropertyInfo StateProperty(ViewBase view)
		{
			return view.GetType().GetProperty("FormWindowState");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				formBaseComponents.Dispose();
			base.Dispose(disposing);
		}
	}
}
