/*
 * Wraps a page-setup control in a fixed-size dialog with OK, Cancel, Help and a "set as default"
 * checkbox. Callers set the Allow* flags and PageSettings before showing it. OnLoad then copies
 * the flags onto the control, while PageSettings reads and writes straight through to the control.
 * The checkbox reaches the control only through its CheckedChanged handler, so AlwaysPersist is
 * read back from the control. Only the OK button sets DialogResult.OK. Cancel and a printer
 * failure close the dialog without setting it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace BraraRio.ApplicationBasics.PageSetupDialog
{
	/// <summary>
	/// Dialog that allows the user to change page settings, including margins, orientation, and paper size.
	/// </summary>
	public class PageSetupDialogHH : Layout.FormBase
	{
		private System.ComponentModel.IContainer components;
		#region Ctrls
        private System.Windows.Forms.Panel panel1;
        private BraraRio.CtrlLib.Panel panelButtons;
		private System.Windows.Forms.Button cmdHelp;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private BraraRio.Shared.HelpProvider helpProvider1;
		private BraraRio.CtrlLib.ctlPageSetup ctlPageSetup1;
		private BraraRio.CtrlLib.Checkbox chkAlwaysPersist;
		#endregion
        #region Intermal Variables
        private int _HelpContextID;
		private bool _AllowMargins;
		private bool _AllowOrientation;
		private bool _AllowPaper;
		private bool _AllowPrinter;
		private bool _AllowPersist;
		#endregion

		#region Constructor and Destructor
        /// <summary>
        /// Cinstructor
        /// </summary>
		public PageSetupDialogHH() : base ()
		{
			InitializeComponent();

            // Every section starts enabled. Callers switch parts off before showing the form,
            // because the setters below refuse changes once Visible is true.
            this._AllowMargins = true;
			this._AllowOrientation = true;
			this._AllowPaper = true;
			this._AllowPrinter = true;
			this._AllowPersist = true;
		}

		#endregion        
		#region Properties
		/// <summary>
		/// Sets/gets the help context id.
		/// </summary>
		public int HelpContextID
		{
			set {this._HelpContextID = value;}
			get {return _HelpContextID;}
		}

		/// <summary>
		/// Sets/gets whether margins controls are visible.
		/// </summary>
		public bool AllowMargins
		{
			set
			{
				// The flags are read only in OnLoad, so a change while the form is visible would
				// never reach the control and is rejected instead.
				if (Visible)
					throw new InvalidOperationException("can't be set dynamically. Use the PageSettings object.");
				_AllowMargins = value;
			}
			get
			{
				return _AllowMargins;
			}
		}

		/// <summary>
		/// Sets/gets whether orientation controls are visible.
		/// </summary>
		public bool AllowOrientation
		{
			set
			{
				if (Visible)
					throw new InvalidOperationException("can't be set dynamically. Use the PageSettings object.");
				_AllowOrientation = value;
			}
			get
			{
				return _AllowOrientation;
			}
		}

		/// <summary>
		/// Sets/gets whether paper controls are visible.
		/// </summary>
		public bool AllowPaper
		{
			set
			{
				if (Visible)
					throw new InvalidOperationException("can't be set dynamically. Use the PageSettings object.");
				_AllowPaper = value;
			}
			get
			{
				return _AllowPaper;
			}
		}

		/// <summary>
		/// Sets/gets whether Printer button is visible.
		/// </summary>
		public bool AllowPrinter
		{
			set
			{
				if (Visible)
					throw new InvalidOperationException("can't be set dynamically. Use the PageSettings object.");
				_AllowPrinter = value;
			}
			get
			{
				return _AllowPrinter;
			}
		}

		/// <summary>
		/// Sets/gets whether persistence is visible.
		/// </summary>
		public bool AllowPersist
		{
			set
			{
				if (Visible)
					throw new InvalidOperationException("can't be set dynamically. Use the PageSettings object.");
				_AllowPersist = value;
			}
			get
			{
				return _AllowPersist;
			}
		}

		/// <summary>
		/// Sets/gets the page settings for this dialog.
		/// </summary>
		public PageSettings PageSettings
		{
			set
			{
				// Reads and writes go straight to the embedded control; this form keeps no page
				// settings of its own.
				ctlPageSetup1.PageSettings = value;
			}
			get
			{
				return ctlPageSetup1.PageSettings;
			}
		}

		/// <summary>
		/// Gets whether persistence should be forced, overriding the 'Always' checkbox.
		/// </summary>
		public bool AlwaysPersist
		{
			// The checkbox hands the value on to the control.
			set
			{
				// Setting Checked lets chkAlwaysPersist_CheckedChanged forward the value to the
				// control, which is what the getter reads back.
				this.chkAlwaysPersist.Checked = value;
			}
			get
			{
				return ctlPageSetup1.AlwaysPersist;
			}
		}

		/// <summary>
		/// Return true if printer name exists
		/// </summary>
		/// <param name="printerName"></param>
		/// <returns></returns>
		public static bool IsPrinterExists(string printerName)
		{
			if(PrinterSettings.InstalledPrinters.Count > 0)
			{
				foreach(String pName in PrinterSettings.InstalledPrinters)
				{  
                    // The comparison is exact and case-sensitive. With no installed printers or no
                    // matching name, the method falls through to false.
                    if (pName == printerName)
						return true;
                }
			}
			return false;
		}

		#endregion

		#region Events
		protected override void OnLoad(EventArgs e)
		{
			// The flags are pushed to the control before base.OnLoad, so its sections are
			// configured before any Load handlers run.
			ctlPageSetup1.AllowMargins = this.AllowMargins;
			ctlPageSetup1.AllowOrientation = this.AllowOrientation;
			ctlPageSetup1.AllowPaper = this.AllowPaper;
			ctlPageSetup1.AllowPrinter = this.AllowPrinter;
			ctlPageSetup1.AllowPersist = this.AllowPersist;
			base.OnLoad(e);
        }

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// This is the only place that marks the result OK, so callers can tell a confirmed
			// setup from one closed any other way.
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void cmdHelp_Click(object sender, EventArgs e)
		{
			// A false return from ShowHelp is treated as "no help file", and the user gets a
			// message box instead.
			if (!helpProvider1.ShowHelp())
				MessageBoxHH.Show("No help file is installed.", this.Text);
		}

		private void ctlPageSetup1_PrinterFailed(string printer)
		{
			// The control raises PrinterFailed when a printer cannot be used. The dialog then
			// closes without an OK result.
			cmdCancel.Focus();
			Close();
		}

		private void chkAlwaysPersist_CheckedChanged(object sender, EventArgs e)
		{
			this.ctlPageSetup1.AlwaysPersist = this.chkAlwaysPersist.Checked;
		}
		#endregion

		#region Misc
		protected override void Dispose( bool disposing )
		{
            if(disposing)
			{
				if(components != null)
				{
					// components holds helpProvider1, which InitializeComponent created with this
					// container, so it is disposed here too.
					components.Dispose();
				}
			}
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ctlPageSetup1 = new BraraRio.CtrlLib.ctlPageSetup();
			this.panelButtons = new BraraRio.CtrlLib.Panel();
			this.chkAlwaysPersist = new BraraRio.CtrlLib.Checkbox();
			this.cmdHelp = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.helpProvider1 = new BraraRio.Shared.HelpProvider(this.components);
			this.panel1.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.ctlPageSetup1);
			this.panel1.Controls.Add(this.panelButtons);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(188, 457);
			this.panel1.TabIndex = 21;
			// 
			// ctlPageSetup1
			// 
			this.ctlPageSetup1.AlwaysPersist = false;
			this.ctlPageSetup1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPageSetup1.Location = new System.Drawing.Point(0, 0);
			this.ctlPageSetup1.Name = "ctlPageSetup1";
			this.ctlPageSetup1.Size = new System.Drawing.Size(188, 404);
			this.ctlPageSetup1.TabIndex = 23;
			this.ctlPageSetup1.PrinterFailed += new BraraRio.CtrlLib.PrinterFailedDelegate(this.ctlPageSetup1_PrinterFailed);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.chkAlwaysPersist);
			this.panelButtons.Controls.Add(this.cmdHelp);
			this.panelButtons.Controls.Add(this.cmdOK);
			this.panelButtons.Controls.Add(this.cmdCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Location = new System.Drawing.Point(0, 404);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(188, 53);
			this.panelButtons.TabIndex = 25;
			// 
			// chkAlwaysPersist
			// 
			this.chkAlwaysPersist.AllowMouseState = false;
			this.chkAlwaysPersist.ControlText = "Set these settings as the &default";
			this.chkAlwaysPersist.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkAlwaysPersist.Location = new System.Drawing.Point(4, 4);
			this.chkAlwaysPersist.Name = "chkAlwaysPersist";
			this.chkAlwaysPersist.Size = new System.Drawing.Size(176, 16);
			this.chkAlwaysPersist.TabIndex = 28;
			this.chkAlwaysPersist.CheckedChanged += new System.EventHandler(this.chkAlwaysPersist_CheckedChanged);
			// 
			// cmdHelp
			// 
			this.cmdHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdHelp.Location = new System.Drawing.Point(112, 24);
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.Size = new System.Drawing.Size(64, 24);
			this.cmdHelp.TabIndex = 27;
			this.cmdHelp.Text = "&Help";
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(8, 24);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(64, 24);
			this.cmdOK.TabIndex = 25;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(80, 24);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 24);
			this.cmdCancel.TabIndex = 26;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = null;
			// 
			// PageSetupDialogHH
			// 
            this.ClientSize = new System.Drawing.Size(188, 457);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PageSetupDialogHH";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Document Setup";
			this.panel1.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.panelButtons.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
