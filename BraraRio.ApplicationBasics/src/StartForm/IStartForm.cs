/*
 * Declares the contracts between the start form and the code hosted in it. A client implementing
 * IClientMethods gets the form's IFormMethods through Initialize. Through it the client subscribes
 * to toolbar, explorer-bar, status-panel and key events, and reaches the form's tools and groups.
 * ITaskUIElement describes a task for the task bar, with lifecycle events, On-methods and an
 * options control.
 */
using System;
using System.Windows.Forms;
using BraraRio.Shared;
using Infragistics.Win.UltraWinStatusBar;

namespace BraraRio.ApplicationBasics.StartForm
{
	public interface IClientMethods
	{
		/// <summary>
		/// The only member here that hands IFormMethods to the client; the client keeps it to reach
		/// the form later.
		/// </summary>
		void Initialize(IFormMethods formInterface);

		/// <summary>
		/// The client receives the form's FormClosingEventArgs, whose Cancel property it can set.
		/// </summary>
		void Closing(FormClosingEventArgs e);

		/// <summary>
		/// Pairs with the read-only IFormMethods.SmallSizeMode, which the client can read when
		/// notified.
		/// </summary>
		void SmallSizeModeChanged();

		Layout.ToolBarBuilder ToolbarBuilder { get; }
	}


	public interface IFormMethods
	{
		event Infragistics.Win.UltraWinToolbars.ToolClickEventHandler ToolBarToolClicked;
	
		event Infragistics.Win.UltraWinToolbars.ToolEventHandler ToolBarToolValueChanged;

		event BraraRio.ExplorerBar.ExplorerTree.GroupSelectDelegate ExplorerbarGroupClicked;

		event BraraRio.ExplorerBar.ExplorerTree.ItemSelectDelegate ExplorerbarItemClicked;

		event Infragistics.Win.UltraWinStatusBar.PanelClickEventHandler PanelClicked;

		event KeyEventHandler FrontEndKeyDown;

		/// <summary>
		/// Write-only, like CaptionText: the client can set these but not read them back.
		/// </summary>
		System.Drawing.Icon FormIcon { set; }

		string CaptionText { set; }

		bool NavigationPinned { get; set; }

		ViewStyles ViewStyle { get; set; }

		Cursor Cursor { get; set; }

		bool SmallSizeMode { get; }

		void AddChildForm(Form childForm);

		bool IsTabbedMdi { get; set; }

		void UnselectNode();

		bool CloseLocked { get; set; }

		void ShowNotifier(string title, string message);

		Form[] FindMDIChildForm(string formName);

        BraraRio.ExplorerBar.ExplorerTreeGroupCollection ExplorerBarGroups { get; }

        UltraStatusPanelsCollection StatusPanels { get; }

        Infragistics.Win.UltraWinToolbars.ToolbarsCollection ToolBars { get; }

        Layout.ToolBarBuilder ToolbarBuilder { get; }

        Infragistics.Win.UltraWinToolbars.RootToolsCollection Tools { get; }

        Notifier NotifyIcon { get; }
    }


	public interface ITaskUIElement
	{
		event EventHandler Started;
		event EventHandler GotNews;
		event EventHandler Finished;
		event EventHandler Closed;

		string Title { get; }

		string ToolTitle { get; }

		bool Closeable { get; }

		bool FlyOutOnNews { get; }

		bool HasTool { get; }

		bool Paused { get; set; }

		/// <summary>
		/// Exposes the control with Load and Save that ShowOptions presumably relates to.
		/// </summary>
		StartForm.TaskBar.ITaskBarOptionControl Options { get; }

		void Start();

		void OnClose();

		void OnFinished();

		void OnNews();

		void OnStarted();

		void ShowOptions();
	}
	}
