using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using BraraRio.ApplicationBasics.Layout;
using BraraRio.CtrlLib;
using Infragistics.Win.UltraWinToolbars;
using BraraRio.ApplicationBasics.StartForm.TaskBar;

namespace BraraRio.ApplicationBasics.StartForm
{
	/// <summary>
	/// Summary description for TaskUIBase.
	/// </summary>
	public class TaskUIBase : System.Windows.Forms.UserControl, ITaskUIElement
	{
		#region Fields (11) 

		private bool _hover = false;
		private System.Windows.Forms.PictureBox btnOptionen;
		private System.Windows.Forms.PictureBox btnClose;
		private PopupControlContainerTool _popup;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ToolTipHH toolTipHH1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private bool _started = false;
		private BraraRio.ApplicationBasics.Layout.ToolBarBuilder _toolbarBuilder = null;
		private System.Windows.Forms.Panel btnContainer;
		private bool _paused = false;
		private ITaskStatus _taskStatus = ITaskStatus.Created;

		#endregion Fields 

		#region Events (4) 

		// Define the event handlers.
		
        /// <summary>
        /// Occurs when [started].
        /// </summary>
        public event EventHandler Started;
        

        /// <summary>
        /// Occurs when [got news].
        /// </summary>
        public event EventHandler GotNews;
        

        /// <summary>
        /// Occurs when [finished].
        /// </summary>
        public event EventHandler Finished;
        

        /// <summary>
        /// Occurs when [closed].
        /// </summary>
        public event EventHandler Closed;

		#endregion Events 

		#region Constructors (1) 

		/// <summary>
        /// Initializes a new instance of the <see cref="TaskUIBase"/> class.
        /// </summary>
        public TaskUIBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion Constructors 

		#region Methods 

		// Protected Methods 

		/// <summary>
        /// Raises the <see cref="Control.ParentChanged" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnParentChanged(EventArgs e)
		{
			if(Parent != null)
			{
				// A new builder wraps ultraToolbarsManager1 each time the tile gets a parent, so
				// ToolbarBuilder stays null until the control is placed.
				ToolbarBuilder = new ToolBarBuilder(ultraToolbarsManager1);
			}
			else
			{
				// Losing the parent disposes the whole control, including the components
				// container, so a tile taken off its form must not be added to another one.
				Dispose(true);
			}
			base.OnParentChanged (e);
		}

		/// <summary>
        /// Raises the <see cref="Control.Paint" /> event.
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs" /> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			if (_hover)
			{
				// The outline covers its right and bottom pixels, so it is shrunk by one to stay
				// visible. For a 370 by 29 tile it runs from 0,0 to 369,28.
				e.Graphics.DrawRectangle (new Pen(BraraRio.Color.LightBlue), new Rectangle(0, 0, Width - 1, Height- 1));
			}
		}

		/// <summary>
        /// Raises the <see cref="Control.Resize" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// The border depends on Width and Height, so the tile repaints at once after a resize;
			// otherwise an outline at the old size would remain.
			Refresh();
		}

		/// <summary>
        /// Raises the <see cref="Control.MouseEnter" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);
			_hover = true;
			// Refresh repaints at once, so the border appears together with the hover state rather
			// than on a later paint.
			Refresh();
		}

		/// <summary>
        /// Raises the <see cref="Control.MouseLeave" /> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs" /> that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			_hover=false;
			Refresh();
		}

    /// <summary>
    /// Raises the <see cref="Control.ControlAdded" /> event.
    /// </summary>
    /// <param name="e">A <see cref="ControlEventArgs" /> that contains the event data.</param>
        protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded (e);
		}

		/// <summary>
    /// Raises the <see cref="Control.ControlRemoved" /> event.
    /// </summary>
    /// <param name="e">A <see cref="ControlEventArgs" /> that contains the event data.</param>
        protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved (e);
		}
        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public virtual string Title
		{
			get
			{
				return null;
			}
		}
        /// <summary>
        /// Gets the tool title.
        /// </summary>
        /// <value>The tool title.</value>
        public virtual string ToolTitle
		{
			get
			{
				return null;
			}
		}
        /// <summary>
        /// Gets a value indicating whether this <see cref="TaskUIBase"/> is closeable.
        /// </summary>
        /// <value><c>true</c> if closeable; otherwise, <c>false</c>.</value>
        public virtual bool Closeable
		{
			get
			{
				return true;
			}
		}
        /// <summary>
        /// Gets the fly out on news.
        /// </summary>
        /// <value>The fly out on news.</value>
        public virtual	bool FlyOutOnNews
		{
			get
			{
				return false;
			}
			protected set
			{
			}
		}
        /// <summary>
        /// Gets a value indicating whether this instance has tool.
        /// </summary>
        /// <value><c>true</c> if this instance has tool; otherwise, <c>false</c>.</value>
        public virtual	bool HasTool
		{
			get
			{
				return false;
			}
		}
        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <value>The options.</value>
        public virtual ITaskBarOptionControl Options
		{
			get
			{
				return null;
			}
		}
        /// <summary>
        /// Gets the toolbar builder.
        /// </summary>
        /// <value>The toolbar builder.</value>
        protected ToolBarBuilder ToolbarBuilder
		{
			get { return _toolbarBuilder; }
			private set { _toolbarBuilder = value; }
		}
        /// <summary>
        /// Gets the tooltip manager.
        /// </summary>
        /// <value>The tooltip manager.</value>
        protected ToolTipHH TooltipManager
		{
			get { return toolTipHH1; }
		}
        /// <summary>
        /// Gets the button container.
        /// </summary>
        /// <value>The button container.</value>
        protected System.Windows.Forms.Panel ButtonContainer
		{
			get { return btnContainer; }
			private set { btnContainer = value; }
		}

		// Public Methods 

		/// <summary>
        /// Builds the button.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <returns></returns>
        protected System.Windows.Forms.PictureBox BuildButton(Bitmap image)
		{
			PictureBox btn = new PictureBox();
			// Images are scaled to 14 by 14, the same size as the designer's option and close
			// buttons.
			btn.Image = BraraRio.Resource.SharedResource.ResizeBitmap (image, 14, 14);
			btn.Dock = DockStyle.Right;
			// Adding the button raises ControlAdded on the container, which hooks the hover
			// forwarding. Suspending layout lets the panel lay out only once per button.
			btnContainer.SuspendLayout();
			btnContainer.Controls.Add(btn);
			btnContainer.ResumeLayout();

			// InitialDelay belongs to the shared ToolTipHH component, so setting it here applies
			// to every button, not just this one.
			toolTipHH1.InitialDelay = 500;
			toolTipHH1.SetToolTipText(btn , "This Assembl rer r" );
			return btn;
		}

		/// <summary>
        /// The main window's context, set when the tile is registered on its task bar.
        /// </summary>
        public System.Threading.SynchronizationContext SynchronizationContext { get; set; }

        /// <summary>
        /// Gets the state of the task, set by OnStarted, OnNews, OnFinished and OnClose.
        /// </summary>
        public ITaskStatus TaskStatus
		{
			get { return _taskStatus; }
		}

        /// <summary>
        /// Gets a value indicating whether this instance is paused.
        /// </summary>
        /// <value><c>true</c> if this instance is paused; otherwise, <c>false</c>.</value>
        public virtual bool Paused
		{
			get { return _paused;}
			set { _paused = value;}
		}
        /// <summary>
        /// Starts this instance.
        /// </summary>
        public virtual void Start()
		{
			// Start only clears a pause. Started is raised separately through OnStarted.
			if (Paused) Paused = false;
		}
        /// <summary>
        /// Raises the <see cref="E:Started" /> event.
        /// </summary>
        public virtual void OnStarted()
		{
			// Started, Finished, GotNews and Closed are raised with null EventArgs, so handlers
			// must not use e.
			_taskStatus = ITaskStatus.Started;
			if (Started != null)
				Started(this, null);
		}
        /// <summary>
        /// Raises the <see cref="E:Finished" /> event.
        /// </summary>
        public virtual void OnFinished()
		{
			_taskStatus = ITaskStatus.Finished;
			if(Finished != null)
				Finished(this, null);
		}
        /// <summary>
        /// Raises the <see cref="E:GotNews" /> event.
        /// </summary>
        public virtual void OnNews()
		{
			_taskStatus = ITaskStatus.News;
			if(GotNews != null)
				GotNews(this, null);
		}
        /// <summary>
        /// Shows the options.
        /// </summary>
        public virtual void ShowOptions()
		{
		}
        /// <summary>
        /// Raises the <see cref="E:Closed" /> event.
        /// </summary>
        public virtual void OnClose()
		{
			_taskStatus = ITaskStatus.Closed;
			if(Closed != null)
				Closed(this, null);
		}

        /// <summary>
        /// Handles the MouseEnter event of the Control control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Control_MouseEnter(object sender, EventArgs e)
		{
			// A child button raises MouseEnter and MouseLeave on its own. Forwarding them keeps
			// the tile's border lit while the pointer is over a button, instead of clearing it
			// when the pointer moves onto a child.
			OnMouseEnter(e);
		}

        /// <summary>
        /// Handles the MouseLeave event of the Control control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Control_MouseLeave(object sender, EventArgs e)
		{
			OnMouseLeave(e);
		}

        /// <summary>
        /// Handles the AfterToolCloseup event of the ToolbarsManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ToolDropdownEventArgs"/> instance containing the event data.</param>
        private void ToolbarsManager_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
		{
			_hover = false;
			Refresh();
		}

        /// <summary>
        /// Handles the ControlAdded event of the pnlButtonContainer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ControlEventArgs"/> instance containing the event data.</param>
        private void pnlButtonContainer_ControlAdded(object sender, ControlEventArgs e)
		{
			// Every control added to the button container, both the designer buttons and those
			// from BuildButton, forwards its hover events to the tile.
			e.Control.MouseEnter += new EventHandler(Control_MouseEnter);
			e.Control.MouseLeave += new EventHandler(Control_MouseLeave);
		}

		// Private Methods 

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns ultraToolbarsManager1 and toolTipHH1, so disposing it also
				// disposes both of them.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool1 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("_popup");
			this.btnOptionen = new System.Windows.Forms.PictureBox();
			this.btnClose = new System.Windows.Forms.PictureBox();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.toolTipHH1 = new BraraRio.CtrlLib.ToolTipHH(this.components);
			this.btnContainer = new System.Windows.Forms.Panel();
			this.btnContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOptionen
			// 
			this.btnOptionen.BackColor = System.Drawing.Color.Transparent;
			this.btnOptionen.Location = new System.Drawing.Point(328, 6);
			this.btnOptionen.Name = "btnOptionen";
			this.btnOptionen.Size = new System.Drawing.Size(14, 14);
			this.btnOptionen.TabIndex = 10;
			this.btnOptionen.TabStop = false;
			this.btnOptionen.Visible = false;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnClose.Location = new System.Drawing.Point(348, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(14, 14);
			this.btnClose.TabIndex = 10;
			this.btnClose.TabStop = false;
			this.btnClose.Visible = false;
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.ultraToolbarsManager1.Enabled = false;
			this.ultraToolbarsManager1.ImageTransparentColor = System.Drawing.Color.Transparent;
			popupControlContainerTool1.SharedPropsInternal.Caption = "PopupControlContainerTool";
			// 
			// btnContainer
			// 
			this.btnContainer.AutoSize = true;
			this.btnContainer.Controls.Add(this.btnClose);
			this.btnContainer.Controls.Add(this.btnOptionen);
			this.btnContainer.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnContainer.Location = new System.Drawing.Point(360, 0);
			this.btnContainer.Name = "btnContainer";
			this.btnContainer.Padding = new System.Windows.Forms.Padding(0, 5, 10, 5);
			this.btnContainer.Size = new System.Drawing.Size(370, 29);
			this.btnContainer.TabIndex = 11;
			this.btnContainer.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.pnlButtonContainer_ControlAdded);
			// 
			// TaskUIBase
			// 
			this.Controls.Add(this.btnContainer);
			this.Name = "TaskUIBase";
			this.btnContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	
		private void Button_ResetBackColor(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			PictureBox btn = sender as PictureBox;

			btn.BackColor = System.Drawing.Color.Transparent;
		}

		private void Button_HighlightBackColor(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			PictureBox btn = sender as PictureBox;

			btn.BackColor = SystemColors.ControlLight;
		}
		#endregion Methods 

		#region Private Methods (1) 

		/// <summary>
        /// Handles the BeforeToolDropdown event of the ToolbarsManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs"/> instance containing the event data.</param>
        private void ToolbarsManager_BeforeToolDropdown(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e)
		{
			// Together with ToolbarsManager_AfterToolCloseup, this keeps the hover border shown
			// while a toolbar dropdown is open and clears it when the dropdown closes.
			_hover = true;
			Refresh();
		}
		#endregion Private Methods 
	}
}
