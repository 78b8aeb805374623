using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;

using BraraRio.ApplicationBasics.Layout;
using BraraRio.ExplorerBar;
using BraraRio.Shared;
using System.Threading;
using System.Linq;

namespace BraraRio.ApplicationBasics.StartForm
{
	public class MainForm : FormBase, IFormMethods
	{
		public new event Infragistics.Win.UltraWinToolbars.ToolClickEventHandler ToolBarToolClicked;
		public new event Infragistics.Win.UltraWinToolbars.ToolEventHandler ToolBarToolValueChanged;
		public new event ExplorerTree.GroupSelectDelegate ExplorerbarGroupClicked;
		public new event ExplorerTree.ItemSelectDelegate ExplorerbarItemClicked;
		public event PanelClickEventHandler PanelClicked;
		public new event KeyEventHandler FrontEndKeyDown;

		string MNUCTX_AUTOMATICHIDE = "AutoHideExplorer";

		#region "私有成员变量"
		Notifier _notifier;
		IClientMethods _backEnd;
		System.Drawing.Rectangle _normalRect;
		FormBorderStyle _lastBorderStyle = FormBorderStyle.Sizable;
		Properties _view = new Properties();
		bool _isResizeSmallMode = false;
		TaskbarNotifier _taskbarnotifier;
		IContainer components;
		Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
		Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager tabbedMdi;
		NotifyIcon notifyIcon;
		List<Form> _childs = new List<Form>();
		ExplorerTree explorer;
		Infragistics.Win.UltraWinDock.WindowDockingArea leftDockingArea;
		Infragistics.Win.UltraWinDock.DockableWindow leftDockableWindow;
		Panel taskBar;
		Infragistics.Win.UltraWinDock.WindowDockingArea rightDockingArea;
		Infragistics.Win.UltraWinDock.DockableWindow rightDockableWindow;
		System.Windows.Forms.Timer _timerTaskbarBlink;
		object _lastBlinkInvoker;
		#endregion

		//For designer only
		public MainForm()
		{
			InitializeComponent();
			InitializeEx();
		}

		public MainForm(IClientMethods backEnd)
		{
			this.SynchronizationContext = AsyncOperationManager.SynchronizationContext;
			this.MainThread = System.Threading.Thread.CurrentThread;
			
			InitializeComponent();
			_backEnd = backEnd;
			InitializeEx();
		}
		
		private void InitializeEx()
		{
			ToolbarInitialize();

			try
			{
                // 设置主窗体图标
				Stream iconStream = this.GetType().Assembly.GetManifestResourceStream("BraraRio.Res.assets.ico.red_crown.ico");
				this.Icon = new Icon(iconStream);					
			}
			catch { }

			this._notifier = new Notifier(this.notifyIcon);

            // 初始化任务栏提示窗体
            this._taskbarnotifier = new TaskbarNotifier();
            this._taskbarnotifier.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(249)), ((System.Byte)(249)), ((System.Byte)(249)));
            this._taskbarnotifier.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(159)), ((System.Byte)(150)), ((System.Byte)(139)));
            this._taskbarnotifier.CloseClickable = true;
            this._taskbarnotifier.ContentClickable = true;
            this._taskbarnotifier.EnableSelectionRectangle = false;
            this._taskbarnotifier.KeepVisibleOnMousOver = true;
            this._taskbarnotifier.ReShowOnMouseOver = true;
			
			this._taskbarnotifier.CloseClick += new EventHandler(_taskbarnotifier_CloseClick);
			this._taskbarnotifier.ContentClick += new EventHandler(_taskbarnotifier_ContentClick);
			this._taskbarnotifier.TitleClick += new EventHandler(_taskbarnotifier_TitleClick);
		}

		protected virtual void ToolbarInitialize()
		{
			// 各子类可重载此方法改变窗体加载时的工具条工具可见性和状态，如toolName == ToolbarEx.CREATE_TASKTOOL
		}
		
		public override void InitializeViewManager(int userId, string formKey, BraraRio.DataCrownCap.Main dataAccess)
		{
			base.InitializeViewManager(userId, formKey, dataAccess);

			//
			// UI资源列表加载
			//
			this.InitializeResources();						
		}

		protected override ViewBase GetViewObject()
		{
			return _view;
		}

		public SynchronizationContext SynchronizationContext
		{
			get;
			private set;
		}

		public Thread MainThread
		{
			get;
			private set;
		}

		/// <summary>
		/// 窗体是否显示为MDI标签页
		/// </summary>
		public bool IsTabbedMdi
		{
			get { return true; }
			set { ; }
		}

		public void UnselectNode()
		{
			#if BraraRio
			this.explorer.SelectItemByPath( IexpBraraRio.PORTAL_PATH);
			this.explorer.SelectItemByPath( IexpBraraRio.FAVORITE_PATH );  //选中用户个人中心节点
			#endif
		}

		public string CaptionText
		{
			set { this.Text = value; }
		}

		public bool SmallSizeMode
		{
			get { return _isResizeSmallMode; }
		}

		public void AddChildForm(Form childForm)
		{
			this.SynchronizationContext.Post(delegate { InternalAddChildForm(childForm); }, null);
		}

		public override ViewStyles ViewStyle
		{
			get { return base.ViewStyle; }
			set { base.ViewStyle = value; }
		}

		public bool NavigationPinned
		{
			get { return !dockManager.Panes[0].Closed; }
			set {
					if( value )
					{
						dockManager.Dock(dockManager.Panes[0], DockedLocation.DockedLeft);
					}
					else
					{
						dockManager.Panes[0].Close();
						dockManager.Panes[0].ClientSize = new Size(this._view.NavigationUnpinedWidth, dockManager.Panes[0].ClientSize.Height); 
					}
				}
		}
		
		public bool TaskbarPinned
		{
			get 
			{
				if( _view.TaskBarWidth == 0 ) //如果等于0需要强制转为非pin
					return false;
				return ! this.rightDockableWindow.Closed && this.rightDockableWindow.Pinned;
			}
			set {
					if( value == true )
					{
						this.rightDockableWindow.ShowPin = true;
						this.rightDockableWindow.Pinned = true;
						dockManager.DockTo( this.rightDockableWindow , this.rightDockingArea , DockedLocation.DockedRight );
					}
					else if( this.rightDockableWindow.Pinned == true )
					{
						this.rightDockableWindow.Pinned = false;
						dockManager.AutoHideControl( this.rightDockableWindow , this.rightDockingArea , true );
					}
				}
		}

		public Size ClientAreaSize
		{
			get { return this.rightDockingArea.Panes[0].ClientSize; }
		}
		
		public UltraTabbedMdiManager TabbedMdiManager
		{
			get { 
				return this.tabbedMdi;
				}
		}
		
		public Icon FormIcon
		{
			set	{ this.Icon = value; }
		}

		public ExplorerTree ExplorerBar
		{
			get { return explorer; }
		}
		
		public Panel TaskBar
		{
			get { return taskBar; }
		}

		public ExplorerTreeGroupCollection ExplorerBarGroups
		{
			get { return explorer.ExplorerBarGroups; }
		}

		public UltraStatusPanelsCollection StatusPanels
		{
			get { return this.statusBar.Panels; }
		}
		
		public ToolbarsCollection ToolBars	//缺省的工具栏
		{
			get { return this.ultraToolbarsManager1.Toolbars; }
		}

		public RootToolsCollection Tools	//缺省的工具
		{
			get { return this.ultraToolbarsManager1.Tools; }
		}
		
		public Notifier NotifyIcon
		{
			get { return _notifier; }
		}

		public void ShowNotifier(string title, string message)
		{
			this.SynchronizationContext.Post(delegate { ShowNotify( title, message); } , null  );
		}

		private void ShowNotify(string title, string message)
		{
			this._taskbarnotifier.Show(title, message, 500, 10000, 200);
		}
		
		public Form[] FindMDIChildForm(string formName)
		{
			return _childs.FindAll( delegate(Form n) {return n.Name == formName;} ).ToArray<Form>();
		}

		public bool BringMDIChildToFront(string formName)
		{
			Form[] children = this.FindMDIChildForm(formName);
			if (children.Length > 0)
			{
				children[0].WindowState = FormWindowState.Maximized;
				children[0].Activate();
				return true;
			}
			else
				return false;
		}
		
		public void MdiChildrenReOrder()
		{
			if ( this.TabbedMdiManager != null && this.TabbedMdiManager.MdiParent == this && this.TabbedMdiManager.TabGroups.Count > 0 )
			{
				MdiTabGroup firstGroup = this.TabbedMdiManager.TabGroups[0];
				foreach ( MdiTabGroup tg in this.TabbedMdiManager.TabGroups.Cast<MdiTabGroup>().ToList() )
				{
					if ( tg == firstGroup )
						continue;

					foreach ( MdiTab ut in tg.Tabs.Cast<MdiTab>().ToList() )
					{
						ut.MoveToGroup( firstGroup );
					}				
				}
			}
		}
		
		//通知在任务总线上显示任务UI
		public void RegisterTask( TaskUIBase taskUI)
		{
			this.SynchronizationContext.Post( delegate
												{																										
													// 从任务栏中删除旧的，因为只是位置需要调整，还是利用原对象即可
													TaskUIBase ui = (TaskUIBase)taskBar.Controls[taskUI.Name];
													if ( ui != null && ui != taskUI )
														taskBar.Controls.Remove(ui);
																												    													
													// 加入新的子窗体按钮
													taskUI.SynchronizationContext = this.SynchronizationContext;
													taskBar.Controls.Add(taskUI);
													// 新加入的放在最上方
													taskBar.Controls.SetChildIndex(taskUI, 0);
																																																					
													taskUI.Started -= ui_Started;
													taskUI.Started += ui_Started;
													
													taskUI.Closed -= ui_Closed;
													taskUI.Closed += ui_Closed;
													
													taskUI.Finished -= ui_Finished;
													taskUI.Finished += ui_Finished;												
													
													taskUI.GotNews -= ui_GotNews;
													taskUI.GotNews += ui_GotNews;

													taskUI.MouseClick -= new MouseEventHandler(ui_MouseClick);
													taskUI.MouseClick += new MouseEventHandler(ui_MouseClick);
											}, null);
		}

		public TaskUIBase[] GetTasks()
		{
			int count = 0;
			foreach ( UserControl control in taskBar.Controls )
			{
				if ( control is TaskUIBase )
					count++;
			}
			
			TaskUIBase[] arr = new TaskUIBase[count];
			int i = 0;
			foreach ( UserControl control in taskBar.Controls )
			{
				if ( control is TaskUIBase )
					arr[i++] = (TaskUIBase)control;
			}				
			
			return arr;
		}
		
		#region "事件处理"
		/// <summary>
		/// 收到ChildForm通过总线发来的此子窗体要加入taskbar的消息
		/// </summary>
		private void taskBar_ControlAdded(object sender, ControlEventArgs e)
		{
		}	
		/// <summary>
		/// 收到ChildForm通过总线发来的此子窗体要结束任务退出taskbar的消息
		/// </summary>
		private void taskBar_ControlRemoved(object sender, ControlEventArgs e)
		{
		}
		
		// 收到任务要求显示消息，程序将此任务窗口激活，并置前
		private void taskBar_MouseClick(object sender, MouseEventArgs e)
		{ }
		// 收到ChildForm通过总线发来的此子窗体载入完成的消息
		private void ui_Started(object sender, EventArgs e)
		{ }
		// 收到ChildForm通过总线发来的此子窗体有新消息的消息
		private void ui_GotNews(object sender, EventArgs e)
		{ 
		}
		// 收到ChildForm通过总线发来的此子窗体完成任务自动关闭的消息
		private void ui_Finished(object sender, EventArgs e)
		{
			TaskUIBase ui = (TaskUIBase)sender;
			if (ui.TaskStatus == ITaskStatus.Closed || ui.TaskStatus == ITaskStatus.Finished)
			{
				Form[] childForms = this.FindMDIChildForm(ui.Name);
				if (childForms.Length > 0)
					childForms[0].Close();	//关闭子窗体
			}

			taskBar.Controls.Remove(ui);	//从任务栏中删除
			ui.Dispose();	//彻底删除对象，让其不可恢复
		}
		// 收到ChildForm通过总线发来的此子窗体关闭的消息
		private void ui_Closed(object sender, EventArgs e)
		{
				Form[] childForms = this.FindMDIChildForm(((TaskUIBase)sender).Name);
				if (childForms.Length > 0)
					childForms[0].Close();	//关闭子窗体

				taskBar.Controls.Remove((TaskUIBase)sender);	//从任务栏中删除
				((TaskUIBase)sender).Dispose();	//彻底删除对象，让其不可恢复
		}

		private void ui_MouseClick(object sender, MouseEventArgs e)
		{
			if ( _timerTaskbarBlink.Tag != null )
			{
				_timerTaskbarBlink.Enabled = false;
				_timerTaskbarBlink.Interval = 500;

				// 给前台显示层来通知不停闪烁了
				if ( this.FrontEndKeyDown != null && _lastBlinkInvoker is ToolBase )
				{
					UltraToolbarsManager ubm = ( (ToolBase)_lastBlinkInvoker ).Manager;
					if ( ubm!= null && this.FrontEndKeyDown != null)
						this.FrontEndKeyDown(this, new KeyEventArgs(Keys.F5));
				}
			}				
		}
		
		private void _timerTaskbarBlink_Tick(object sender, EventArgs e)
		{
			// 闪烁结束；关闭窗体时的延时结束后关闭窗体
			_timerTaskbarBlink.Enabled = false;
			bool closing = "closing".Equals(_timerTaskbarBlink.Tag);
			_timerTaskbarBlink.Tag = null;
			if ( closing )
				this.Close();
		}
		#endregion

		#region "窗体状态和正常大小变化处理"

		public UltraDockManager DockManager
		{
			get { return this.dockManager; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			RestoreNormalWindow();
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
		}

		//系统缺省的OnResizeEnd不会调整最顶层MdiParent的窗体，所以要自行处理
		protected override void OnResizeEnd(EventArgs e)
		{
			base.OnResizeEnd (e);
			firstTimeToShow = false;	//清Resize引起的最大化，但自定义弹出窗体，可以最大化

			if( this.ClientSize.Height < 400 || this.ClientSize.Width < 200 )
			{ 
				if ( this._view != null  )
					this._view.ViewChange -= new SubscribeInvoker(HandleViewChange);

				this.Size = new Size( Math.Max( 600 ,this.ClientSize.Width ), Math.Max( 400, this.ClientSize.Height ) ); 

				if( this._view != null  )
					this._view.ViewChange += new SubscribeInvoker(HandleViewChange);

				return;
			}

			if ( this.rightDockableWindow.Pinned == false )
				rightDockableWindow.ClientSize = new Size( this._view.TaskBarUnpinedWidth , rightDockableWindow.ClientSize.Height );

			if( this.tabbedMdi != null && this.tabbedMdi.MdiParent == this ) 
			{
				foreach( Form frm in this.MdiChildren ) 
				{
					if( frm != null  )
					{
						Size clientSize = frm.ClientSize;
						bool isAssigned = IsViewAssigned(frm);

						if (clientSize.Width > 10 && clientSize.Height > 10)
						{
							if(isAssigned == false)
								isAssigned = AssignDataProperty((object)frm, this.Name, this._formKey, dataAccess, false, this._viewStyle);
							if(isAssigned == true)
							{
								this.SetSlaveForm(frm);	//对附属窗体调用SizeChanged
								((ViewBase)frm.Tag).ResizeWindow(frm.Width, frm.Height);
							}
						}
					}
				}
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// 不停闪烁的按钮，延时2秒钟才能关闭窗体
			if ( _timerTaskbarBlink.Tag != null && !_timerTaskbarBlink.Tag.Equals("closing") )
			{
				this._timerTaskbarBlink.Tag = "closing";
				this._lastBlinkInvoker = null;
				this._timerTaskbarBlink.Interval = 2000;
				e.Cancel = true;
				this._timerTaskbarBlink.Enabled = true;
			}

			if ( _backEnd != null && !e.Cancel )
				_backEnd.Closing(e);

			base.OnFormClosing (e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// 导航栏和任务栏的宽度（固定或自动隐藏时）存入布局
			// 非固定时存窗口本身的宽度（NavigationPinned 和 OnResizeEnd 设的也是它）
			if ( this.NavigationPinned )
				this._view.NavigationWidth = this.leftDockingArea.Width;
			else
				this._view.NavigationUnpinedWidth = dockManager.Panes[0].ClientSize.Width;
			if ( this.rightDockableWindow.Pinned )
				this._view.TaskBarWidth = this.rightDockingArea.Width;
			else
				this._view.TaskBarUnpinedWidth = this.rightDockableWindow.ClientSize.Width;
			base.OnFormClosed (e);
		}

		// 读出布局后恢复导航栏和任务栏的宽度
		protected override void HandleViewChange()
		{
			base.HandleViewChange();
			this.leftDockingArea.Width = this._view.NavigationWidth;
			this.rightDockingArea.Width = this._view.TaskBarWidth;
		}
		
		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			if ( this.FrontEndKeyDown != null )
				this.FrontEndKeyDown(sender, e);
		}

		private void Form_ToolBarToolClicked(object sender, ToolClickEventArgs e)
		{
			#region 转发工具条工具的点击事件
			
			if (this.ToolBarToolClicked != null)
				this.ToolBarToolClicked(sender, e);
			#endregion
		}

		private void StatusBar_ButtonClick(object sender, PanelEventArgs e)
		{
			#region 转发状态栏上Panel的点击事件
			// 状态栏上的信息图标闪烁10秒
			if ( e.Panel.Key == "panel10" )
			{
				this._timerTaskbarBlink.Enabled = false;
				this._timerTaskbarBlink.Interval = 10000;
				this._timerTaskbarBlink.Tag = "panel10";
				this._lastBlinkInvoker = e.Panel;
				this._timerTaskbarBlink.Enabled = true;

				// 给前台显示层来通知不停闪烁了
				if ( this.FrontEndKeyDown != null && e.Panel.StatusBar != null)
					this.FrontEndKeyDown(this, new KeyEventArgs(Keys.F5));
				return;
			}
			
			if ( this.PanelClicked != null )
				this.PanelClicked(this, new PanelClickEventArgs(e.Panel, MouseButtons.Left));
			#endregion
		}

		private void StatusBar_PanelClick(object sender, PanelClickEventArgs e)
		{
			if ( this.PanelClicked != null )
				this.PanelClicked(this, e);
		}

		private void dockManager_DoubleClickSplitterBar(object sender, PanesEventArgs e)
		{
		}
		#endregion
		
		#region 浏览器、工具栏、关联窗体等的控制
		private void explorer_ToolClicked(object sender, ToolClickEventArgs e)
		{
			this.ActivateListView(explorer.SelectedTag as string);
		}

		#region NotifyIcon

		private void _taskbarnotifier_CloseClick(object sender, EventArgs e)
		{
		}

		//在System Tray窗体中点击窗体进入新查询
		private void _taskbarnotifier_ContentClick(object sender, EventArgs e)
		{
		}

		//在System Tray窗体中点击窗体标题进入某一个指定窗体
		private void _taskbarnotifier_TitleClick(object sender, EventArgs e)
		{
		}
		#endregion
		#endregion
		
		#region "内部使用的函数"

		#region  ChildForms

		private void InternalAddChildForm(Form childForm)
		{
			if (TabbedMdiManager != null && TabbedMdiManager.MdiParent == null)
				TabbedMdiManager.MdiParent = this;

			childForm.MdiParent = this;
			childForm.Shown += new EventHandler(childForm_Shown);
			childForm.FormClosed += new FormClosedEventHandler(childForm_FormClosed);
			this._childs.Add(childForm);
			childForm.Show();
		}

		private void childForm_Shown(object sender, EventArgs e)
		{
		}

		private void childForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			this._childs.Remove((Form)sender);
		}

		private void SetFullWindow()
		{
			RestoreNormalWindow(); // to remove standard border

			if (WindowState == FormWindowState.Minimized) // to reset it atproper position
			{
				WindowState = FormWindowState.Normal;
				Location = _normalRect.Location;
				WindowState = FormWindowState.Minimized;
			}

			_lastBorderStyle = FormBorderStyle;

			DesktopBounds = MdiParent.RectangleToClient(
				MdiParent.DisplayRectangle);

			FormBorderStyle = FormBorderStyle.None;
		}

		private void RestoreNormalWindow()
		{
			if (FormBorderStyle != System.Windows.Forms.FormBorderStyle.Sizable)
				FormBorderStyle = _lastBorderStyle;

			// New location and size of form in control of MainForm
			if (!_normalRect.IsEmpty)
				Bounds = _normalRect;
		}

		private bool IsViewAssigned(Form frm)
		{
			return frm.Tag is ViewBase;
		}

		#endregion
		#endregion
		
		#region "公共函数"
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{

				if( components != null )
				{
					components.Dispose();
				}



			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Panel panel1;
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
			panel1 = new System.Windows.Forms.Panel();
			this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
			this.leftDockableWindow = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.rightDockableWindow = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.tabbedMdi = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.explorer = new BraraRio.ExplorerBar.ExplorerTree();
			this.leftDockingArea = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.rightDockingArea = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.taskBar = new System.Windows.Forms.Panel();
			this._timerTaskbarBlink = new System.Windows.Forms.Timer(this.components);
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
			this.leftDockableWindow.SuspendLayout();
			this.rightDockableWindow.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabbedMdi)).BeginInit();
			this.explorer.SuspendLayout();
			this.SuspendLayout();
			// 
			// dockManager
			// 
			this.dockManager.DoubleClickSplitterBar += new Infragistics.Win.UltraWinDock.PanesEventHandler(this.dockManager_DoubleClickSplitterBar);
			// 
			// leftDockableWindow
			// 
			this.leftDockableWindow.Controls.Add(this.explorer);
			this.leftDockableWindow.Name = "leftDockableWindow";
			this.leftDockableWindow.Owner = this.dockManager;
			this.leftDockableWindow.Caption = "Navigation";
			this.rightDockableWindow.Caption = "Task";
			// 
			// leftDockingArea
			// 
			this.leftDockingArea.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftDockingArea.Name = "leftDockingArea";
			this.leftDockingArea.Owner = this.dockManager;
			this.leftDockingArea.Size = new System.Drawing.Size(220, 593);
			this.dockManager.DockTo(this.leftDockableWindow, this.leftDockingArea, DockedLocation.DockedLeft);
			// 
			// rightDockingArea
			// 
			this.rightDockingArea.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightDockingArea.Name = "rightDockingArea";
			this.rightDockingArea.Owner = this.dockManager;
			this.rightDockingArea.Size = new System.Drawing.Size(200, 593);
			this.dockManager.DockTo(this.rightDockableWindow, this.rightDockingArea, DockedLocation.DockedRight);
			// 
			// rightDockableWindow
			// 
			this.rightDockableWindow.Controls.Add(panel1);
			this.rightDockableWindow.Name = "rightDockableWindow";
			this.rightDockableWindow.Owner = this.dockManager;
			this.rightDockableWindow.Text = "Task";
			// 
			// panel1
			// 
			panel1.Controls.Add(this.taskBar);
			panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// tabbedMdi
			// 
			appearance46.BackColor = System.Drawing.SystemColors.Window;
			appearance46.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			appearance46.BorderColor2 = System.Drawing.SystemColors.InactiveCaption;
			appearance46.BorderColor3DBase = System.Drawing.SystemColors.InactiveCaption;
			appearance46.FontData.Name = "Calibri";
			appearance46.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance46.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
			this.tabbedMdi.ClientAreaAppearance = appearance46;
			this.tabbedMdi.MdiParent = this;
			// 
			// statusBar
			// 
			this.statusBar.PanelClick += new Infragistics.Win.UltraWinStatusBar.PanelClickEventHandler(this.StatusBar_PanelClick);
			this.statusBar.ButtonClick += new Infragistics.Win.UltraWinStatusBar.PanelEventHandler(this.StatusBar_ButtonClick);
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.Form_ToolBarToolClicked);
			this.ultraToolbarsManager1.ToolValueChanged += delegate(object sender, ToolEventArgs e) { if (this.ToolBarToolValueChanged != null) this.ToolBarToolValueChanged(sender, e); };
			// 
			// explorer
			// 
			this.explorer.ActiveTabIndex = 0;
			appearance49.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			appearance49.BorderColor2 = System.Drawing.SystemColors.InactiveCaption;
			appearance49.BorderColor3DBase = System.Drawing.SystemColors.InactiveCaption;
			appearance49.FontData.Name = "Calibri";
			appearance49.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance49.ForeColorDisabled = System.Drawing.SystemColors.GrayText;
			this.explorer.ClientAreaAppearance = appearance49;
			this.explorer.CommonToolbarsManager = null;
			this.explorer.Location = new System.Drawing.Point(36, 83);
			this.explorer.Name = "explorer";
			this.explorer.Size = new System.Drawing.Size(201, 148);
			this.explorer.TabIndex = 8;
			this.explorer.Text = "explorerTree1";
			this.explorer.ToolClicked += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.explorer_ToolClicked);
			this.explorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.explorer.GroupSelected += delegate(ExplorerTreeGroup group) { if (this.ExplorerbarGroupClicked != null) this.ExplorerbarGroupClicked(group); };
			this.explorer.ItemSelected += delegate(ExplorerTreeGroup group, ExplorerTreeItem item) { if (this.ExplorerbarItemClicked != null) this.ExplorerbarItemClicked(group, item); };
			// 
			// taskBar
			// 
			this.taskBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
			this.taskBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.taskBar.Location = new System.Drawing.Point(28, 13);
			this.taskBar.Name = "taskBar";
			this.taskBar.Size = new System.Drawing.Size(19, 193);
			this.taskBar.TabIndex = 0;
			this.taskBar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.taskBar_MouseClick);
			this.taskBar.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.taskBar_ControlAdded);
			this.taskBar.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.taskBar_ControlRemoved);
			// 
			// _timerTaskbarBlink
			// 
			this._timerTaskbarBlink.Interval = 10000;
			this._timerTaskbarBlink.Tick += new System.EventHandler(this._timerTaskbarBlink_Tick);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(922, 593);
			this.Controls.Add(this.leftDockingArea);
			this.Controls.Add(this.rightDockingArea);
			this.KeyPreview = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
			this.Name = "MainForm";
			panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
			this.leftDockableWindow.ResumeLayout(false);
			this.rightDockableWindow.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabbedMdi)).EndInit();
			this.explorer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		#endregion
	}
	
	public class Notifier
	{
		NotifyIcon _notifyIcon;	//系统托盘区的图标
		string _popupKey;		//控制System Tray的PopupMenu

		internal Notifier( NotifyIcon notifyIcon )
		{
			_notifyIcon = notifyIcon;
		}

		public String Text
		{
			get { return _notifyIcon.Text; }
			set { _notifyIcon.Text = value; }
		}

		public Icon Icon
		{
			get { return _notifyIcon.Icon; }
			set { _notifyIcon.Icon = value; }
		}

		public bool Visible
		{
			get { return _notifyIcon.Visible; }
			set { _notifyIcon.Visible = value; }			
		}
		
		public String PopupMenuKey
		{
			get { return _popupKey; }
			set { _popupKey = value; }			
		}
	}
	
	//工作变量
	internal class Properties : ViewBase
	{
		string _explorerStyle;
		string _viewStyle;
		public Properties()
		{
		}

		[DefaultValue(220)]
		[XMLTag("NavWidth")]
		public int NavigationWidth
		{
			get; set;
		}

		[DefaultValue(30)]
		[XMLTag("NavUnpinedWidth")]
		public int NavigationUnpinedWidth
		{
			get; set;
		}

		[DefaultValue(200)]
		[XMLTag("InfoWidth")]
		public int TaskBarWidth
		{
			get; set;
		}

		[DefaultValue(30)]
		[XMLTag("InfoUnpinedWidth")]
		public int TaskBarUnpinedWidth
		{
			get; set;
		}

		[DefaultValue(false)]
		[XMLTag("InfoAutoHide")]
		public bool TaskBarAutoHide
		{
			get; set;
		}

		[DefaultValue("")]
		[XMLTag("ExplStyle")]
		public string ExplorerStyle
		{
			get { return _explorerStyle; }
			set { _explorerStyle = value; }
		}

		[DefaultValue(false)]
		[XMLTag("ExplAutoHide")]
		public bool ExplorerAutoHide
		{
			get;
			set;
		}

		[DefaultValue("")]
		[XMLTag("Style")]
		public string ViewStyle
		{
			get { return _viewStyle; }
			set { _viewStyle = value; }
		}

		[DefaultValue("Maximized")]
		[XMLTag("State")]
		public string FormWindowState
		{
			get;
			set;
		}
	}
}
