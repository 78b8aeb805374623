using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace BraraRio.CtrlLib
{
	/// <summary>
	/// Dialog button bar holding help, take-on, cancel, OK, a custom button and a checkbox. Each
	/// sits in its own panel, and each has text, tooltip, visibility and enabled-state properties.
	/// </summary>
	public class ButtonBar : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Container for designer-created components such as the tooltip; Dispose is where it would
		/// be released.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Each button or checkbox is hosted in a panel of its own, so hiding an item can be done
		/// through the panel that holds it.
		/// </summary>
		private System.Windows.Forms.Panel panelHelp;
		private BraraRio.CtrlLib.Button help;
		private System.Windows.Forms.Panel panelTakeOn;
		private BraraRio.CtrlLib.Button takeOn;
		private System.Windows.Forms.Panel panelCancel;
		private BraraRio.CtrlLib.Button cancel;
		private System.Windows.Forms.Panel panelOk;
		private BraraRio.CtrlLib.Button ok;
		/// <summary>
		/// One shared tooltip serves all six items; the *Tip properties hold the text shown for
		/// each item.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Panel panelCustomButton;
		private BraraRio.CtrlLib.Button customButton;
		private System.Windows.Forms.Panel panelCheck;
		/// <summary>
		/// The checkbox is the library's own Checkbox type, not the standard Windows Forms one.
		/// </summary>
		private BraraRio.CtrlLib.Checkbox checkBox;

		/// <summary>
		/// Raised when the CheckedValue of the CheckBox changes.
		/// </summary>
		public event EventHandler CheckedChanged;

		/// <summary>
		/// Raised when a userbutton is pressed.
		/// </summary>
		public event ButtonClickDelegate ButtonClicked;
		
		#region «ButtonBar»
		/// <summary>
		/// InitializeComponent must run before any property is read or set, because the properties
		/// refer to the child controls it creates.
		/// </summary>
		public ButtonBar()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
		}
		#endregion
		#region «Events»
        /// <summary>
        /// Handles the embedded checkbox's change, the source for the public CheckedChanged event.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
			if (CheckedChanged != null)
				CheckedChanged(this, e);
        }
		/// <summary>
		/// Called when an userbutton (help, takeon, cancel, ok or custom) is pressed.
		/// </summary>
		/// <remarks>
		/// Raises the ButtonClicked event.
		/// </remarks>
		private void Button_Click(object sender, System.EventArgs e)
        {
			ButtonBarButtons button = sender == help ? ButtonBarButtons.Help : sender == takeOn ? ButtonBarButtons.TakeOn
				: sender == cancel ? ButtonBarButtons.Cancel : sender == ok ? ButtonBarButtons.OK : ButtonBarButtons.Custom;
			if (ButtonClicked != null)
				ButtonClicked(this, new ButtonClickEventArgs(button));
        }
		/// <summary>
		/// Runs whenever the bar is resized, including during layout at design time.
		/// </summary>
		protected override void OnResize(EventArgs e)
        {
			base.OnResize(e);
			// Buttons and checkbox centred in the height of their panels.
			foreach (Control panel in Controls)
				foreach (Control c in panel.Controls)
					c.Top = (panel.Height - c.Height) / 2;
        }
		/// <summary>
		/// Runs when the bar's own tab index changes; the child buttons sit inside the bar's tab
		/// order.
		/// </summary>
		protected override void OnTabIndexChanged(EventArgs e)
        {
			base.OnTabIndexChanged(e);
			// Tab order inside the bar: help, checkbox, custom, OK, cancel, take-on.
			int index = 0;
			foreach (Control panel in new Control[] { panelHelp, panelCheck, panelCustomButton, panelOk, panelCancel, panelTakeOn })
				panel.TabIndex = index++;
        }
		#endregion
		#region «Methods»
		/// <summary>
		/// Perform any necessary startup or initialization-time operations.
		/// </summary>
		/// <remarks>
		/// Sets all buttons to their standard size, adapts panel size.
		/// </remarks>
		protected override void InitLayout()
        {
			base.InitLayout();
			SetDefaultButtons();
        }
		/// <summary>
		/// Sets all buttons to their standard size.
		/// </summary>
		public void SetDefaultButtons()
        {
			foreach (BraraRio.CtrlLib.Button but in new[] { help, takeOn, cancel, ok, customButton })
			{
				but.Size = new Size(75, 23);
				but.Left = 3;
				but.Parent.Width = but.Width + 6;
			}
			checkBox.Size = checkBox.PreferredSize;
			checkBox.Left = 3;
			panelCheck.Width = checkBox.Width + 6;
			OnResize(EventArgs.Empty);
        }
		#endregion
		#region «Properties»
		/// <summary>
		/// Status of CheckBox.
		/// Gets or sets the value of the CheckBox control.
		/// </summary>
		[Category("Data")]
		[Description("Status der CheckBox.")]
		public CheckState CheckValue
        {
			get { return checkBox.CheckState; }
			set { checkBox.CheckState = value; }
        }

		/// <summary>
		/// Text of the Custom button.
		/// </summary>
		[Category("Appearance")]
		[Description("Beschriftung der Customschaltfläche.")]
		public string CustomText
		{
			get { return customButton.Text; }
			set { customButton.Text = value; }
        }
		
		/// <summary>
		/// Text of the CheckBox.
		/// </summary>
		[Category("Appearance")]
		[Description("Beschriftung der CheckBox.")]
		public string CheckText
		{
			get { return checkBox.Text; }
			set { checkBox.Text = value; SetDefaultButtons(); }
        }
		
		/// <summary>
		/// Tooltip text of the Help button.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der Hilfe-Schaltfläche.")]
		public string HelpTip
		{
			get { return toolTip.GetToolTip(help); }
			set { toolTip.SetToolTip(help, value); }
        }
		
		/// <summary>
		/// Tooltip text of the TakeOn button.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der Übernehmen-Schaltfläche.")]
		public string TakeOnTip
		{
			get { return toolTip.GetToolTip(takeOn); }
			set { toolTip.SetToolTip(takeOn, value); }
        }
		
		/// <summary>
		/// Tooltip text of the Cancel button.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der Abbrechen-Schaltfläche.")]
		public string CancelTip
		{
			get { return toolTip.GetToolTip(cancel); }
			set { toolTip.SetToolTip(cancel, value); }
        }
		
		/// <summary>
		/// Tooltip text of the OK button.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der OK-Schaltfläche.")]
		public string OKTip
		{
			get { return toolTip.GetToolTip(ok); }
			set { toolTip.SetToolTip(ok, value); }
        }
		
		/// <summary>
		/// Tooltip text of the custom button.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der Custom-Schaltfläche.")]
		public string CustomTip
		{
			get { return toolTip.GetToolTip(customButton); }
			set { toolTip.SetToolTip(customButton, value); }
        }
		
		/// <summary>
		/// Tooltip text of the CheckBox.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der CheckBox.")]
		public string CheckTip
		{
			get { return toolTip.GetToolTip(checkBox); }
			set { toolTip.SetToolTip(checkBox, value); }
        }
		
		/// <summary>
		/// Visible status of the Help button.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der Hilfe-Schaltfläche.")]
		public bool HelpVisible
		{
			get { return !_hidden.Contains(panelHelp); }
			set { SetShown(panelHelp, value); }
        }
		
		/// <summary>
		/// Visible status of the TakeOn button.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der Übernehmen-Schaltfläche.")]
		public bool TakeOnVisible
		{
			get { return !_hidden.Contains(panelTakeOn); }
			set { SetShown(panelTakeOn, value); }
        }
		
		/// <summary>
		/// Visible status of the Cancel button.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der Abbrechen-Schaltfläche.")]
		public bool CancelVisible
		{
			get { return !_hidden.Contains(panelCancel); }
			set { SetShown(panelCancel, value); }
        }
		
		/// <summary>
		/// Visible status of the OK button.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der OK-Schaltfläche.")]
		public bool OKVisible
		{
			get { return !_hidden.Contains(panelOk); }
			set { SetShown(panelOk, value); }
        }
		
		/// <summary>
		/// Visible status of the Custom button.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der Custom-Schaltfläche.")]
		public bool CustomVisible
		{
			get { return !_hidden.Contains(panelCustomButton); }
			set { SetShown(panelCustomButton, value); }
        }
		
		/// <summary>
		/// Visible status of the CheckBox.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der Checkbox.")]
		public bool CheckVisible
		{
			get { return !_hidden.Contains(panelCheck); }
			set { SetShown(panelCheck, value); }
        }
		
		/// <summary>
		/// Enabled status of the Help button.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der Hilfe-Schaltfläche.")]
		public bool HelpEnabled
		{
			get { return help.Enabled; }
			set { help.Enabled = value; }
        }
		
		/// <summary>
		/// Enabled status of the TakeOn button.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der Übernehmen-Schaltfläche.")]
		public bool TakeOnEnabled
		{
			get { return takeOn.Enabled; }
			set { takeOn.Enabled = value; }
        }
		
		/// <summary>
		/// Enabled status of the Cancel button.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der Abbrechen-Schaltfläche.")]
		public bool CancelEnabled
		{
			get { return cancel.Enabled; }
			set { cancel.Enabled = value; }
        }
		
		/// <summary>
		/// Enabled status of the OK button.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der OK-Schaltfläche.")]
		public bool OKEnabled
		{
			get { return ok.Enabled; }
			set { ok.Enabled = value; }
        }
		
		/// <summary>
		/// Enabled status of the Custom button.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der Custom-Schaltfläche.")]
		public bool CustomEnabled
		{
			get { return customButton.Enabled; }
			set { customButton.Enabled = value; }
        }
		
		/// <summary>
		/// Enabled status of the CheckBox.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der CheckBox.")]
		public bool CheckEnabled
		{
			get { return checkBox.Enabled; }
			set { checkBox.Enabled = value; }
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Color ForeColor 
        {
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Image BackgroundImage 
        {
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Windows.Forms.ImageLayout BackgroundImageLayout 
        {
			get { return base.BackgroundImageLayout; }
			set { base.BackgroundImageLayout = value; }
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new System.Windows.Forms.Cursor Cursor 
        {
			get { return base.Cursor; }
			set { base.Cursor = value; }
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Font Font 
        {
			get { return base.Font; }
			set { base.Font = value; }
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Windows.Forms.RightToLeft RightToLeft 
        {
			get
            {
				return System.Windows.Forms.RightToLeft.No;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool UseWaitCursor 
        {
			// Declared with new, so the hiding applies only when accessed through a ButtonBar
			// reference.
			get
            {
				return false;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AllowDrop 
        {
			get
            {
				return false;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoSize
		{
			// Always reports false; assigning true has no effect through this property.
			get
            {
				return false;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Windows.Forms.AutoValidate AutoValidate 
        {
			get
            {
				return System.Windows.Forms.AutoValidate.Disable;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool Enabled 
        {
			get { return base.Enabled; }
			set { base.Enabled = value; }
        }
		
		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new System.Windows.Forms.ImeMode ImeMode 
        {
			// Declared with new; reads through ButtonBar always give NoControl.
			get
            {
				return System.Windows.Forms.ImeMode.NoControl;
            }
			set
            {
			}
        }
		#endregion
		#region «Helpers»
		/// <summary>
		/// Panels hidden through the *Visible properties (a panel's own Visible is false while the bar is hidden).
		/// </summary>
		private readonly System.Collections.Generic.HashSet<Control> _hidden = new System.Collections.Generic.HashSet<Control>();

		private void SetShown(Control panel, bool value)
		{
			if (value)
				_hidden.Remove(panel);
			else
				_hidden.Add(panel);
			panel.Visible = value;
		}

		/// <summary>
		/// A panel docked at the side holding one button whose Click raises ButtonClicked.
		/// </summary>
		private BraraRio.CtrlLib.Button AddButton(ref System.Windows.Forms.Panel panel, string panelName, string name, string text, DockStyle dock)
		{
			panel = new System.Windows.Forms.Panel { Name = panelName, Dock = dock };
			BraraRio.CtrlLib.Button but = new BraraRio.CtrlLib.Button { Name = name, Text = text };
			but.Click += new System.EventHandler(this.Button_Click);
			panel.Controls.Add(but);
			this.Controls.Add(panel);
			return but;
		}
		#endregion
		#region «Dispose»
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
        {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
        }
		#endregion

		#region «Component Designer generated code»
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// Right (docked from the last added): take-on outermost, then cancel, OK and the custom button; left: help and the checkbox.
			this.customButton = AddButton(ref this.panelCustomButton, "panelCustomButton", "customButton", string.Empty, DockStyle.Right);
			this.ok = AddButton(ref this.panelOk, "panelOk", "ok", Strings.OK, DockStyle.Right);
			this.cancel = AddButton(ref this.panelCancel, "panelCancel", "cancel", Strings.Cancel, DockStyle.Right);
			this.takeOn = AddButton(ref this.panelTakeOn, "panelTakeOn", "takeOn", "Übernehmen", DockStyle.Right);
			this.help = AddButton(ref this.panelHelp, "panelHelp", "help", "Hilfe", DockStyle.Left);
			this.panelCheck = new System.Windows.Forms.Panel { Name = "panelCheck", Dock = DockStyle.Left };
			this.checkBox = new BraraRio.CtrlLib.Checkbox { Name = "checkBox" };
			this.checkBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
			this.panelCheck.Controls.Add(this.checkBox);
			this.Controls.Add(this.panelCheck);
			this.panelCheck.BringToFront();
			this.Name = "ButtonBar";
			this.Size = new System.Drawing.Size(480, 32);
			this.ResumeLayout(false);
        }
		#endregion
	}
}
