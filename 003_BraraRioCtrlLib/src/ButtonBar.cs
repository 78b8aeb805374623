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
        }
		/// <summary>
		/// Called when an userbutton (help, takeon, cancel, ok or custom) is pressed.
		/// </summary>
		/// <remarks>
		/// Raises the ButtonClicked event.
		/// </remarks>
		private void Button_Click(object sender, System.EventArgs e)
        {
        }
		/// <summary>
		/// Runs whenever the bar is resized, including during layout at design time.
		/// </summary>
		protected override void OnResize(EventArgs e)
        {
        }
		/// <summary>
		/// Runs when the bar's own tab index changes; the child buttons sit inside the bar's tab
		/// order.
		/// </summary>
		protected override void OnTabIndexChanged(EventArgs e)
        {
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
        }
		/// <summary>
		/// Sets all buttons to their standard size.
		/// </summary>
		public void SetDefaultButtons()
        {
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
			// As written, this always returns Checked, whatever value was last set.
			get
            {
				return CheckState.Checked;
            }
			// As written, the assigned value is discarded, so a later read still returns Checked.
			set
            {
            }
        }

		/// <summary>
		/// Text of the Custom button.
		/// </summary>
		[Category("Appearance")]
		[Description("Beschriftung der Customschaltfläche.")]
		public string CustomText
		{
			get
            {
				// Returns the default string value (null) regardless of what was assigned.
				return default(string);
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Text of the CheckBox.
		/// </summary>
		[Category("Appearance")]
		[Description("Beschriftung der CheckBox.")]
		public string CheckText
		{
			get
            {
				// Returns null regardless of what was assigned.
				return default(string);
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Tooltip text of the Help button.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der Hilfe-Schaltfläche.")]
		public string HelpTip
		{
			get
            {
				// Returns null regardless of what was assigned, as do the other tooltip getters
				// below.
				return default(string);
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Tooltip text of the TakeOn button.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der Übernehmen-Schaltfläche.")]
		public string TakeOnTip
		{
			get
            {
				return default(string);
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Tooltip text of the Cancel button.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der Abbrechen-Schaltfläche.")]
		public string CancelTip
		{
			get
            {
				return default(string);
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Tooltip text of the OK button.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der OK-Schaltfläche.")]
		public string OKTip
		{
			get
            {
				return default(string);
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Tooltip text of the custom button.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der Custom-Schaltfläche.")]
		public string CustomTip
		{
			get
            {
				return default(string);
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Tooltip text of the CheckBox.
		/// </summary>
		[Category("Appearance")]
		[Description("Tooltip der CheckBox.")]
		public string CheckTip
		{
			get
            {
				return default(string);
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Visible status of the Help button.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der Hilfe-Schaltfläche.")]
		public bool HelpVisible
		{
			get
            {
				// Always returns true; a visibility value that was set is not reported back.
				return true;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Visible status of the TakeOn button.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der Übernehmen-Schaltfläche.")]
		public bool TakeOnVisible
		{
			get
            {
				// Always returns true, as does every other visibility getter in this class.
				return true;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Visible status of the Cancel button.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der Abbrechen-Schaltfläche.")]
		public bool CancelVisible
		{
			get
            {
				return true;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Visible status of the OK button.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der OK-Schaltfläche.")]
		public bool OKVisible
		{
			get
            {
				return true;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Visible status of the Custom button.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der Custom-Schaltfläche.")]
		public bool CustomVisible
		{
			get
            {
				return true;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Visible status of the CheckBox.
		/// </summary>
		[Category("Appearance")]
		[Description("Sichtbarkeit der Checkbox.")]
		public bool CheckVisible
		{
			get
            {
				return true;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Enabled status of the Help button.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der Hilfe-Schaltfläche.")]
		public bool HelpEnabled
		{
			get
            {
				// Always returns true; the enabled getters do not reflect assigned values.
				return true;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Enabled status of the TakeOn button.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der Übernehmen-Schaltfläche.")]
		public bool TakeOnEnabled
		{
			get
            {
				return true;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Enabled status of the Cancel button.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der Abbrechen-Schaltfläche.")]
		public bool CancelEnabled
		{
			get
            {
				return true;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Enabled status of the OK button.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der OK-Schaltfläche.")]
		public bool OKEnabled
		{
			get
            {
				return true;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Enabled status of the Custom button.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der Custom-Schaltfläche.")]
		public bool CustomEnabled
		{
			get
            {
				return true;
            }
			set
            {
			}
        }
		
		/// <summary>
		/// Enabled status of the CheckBox.
		/// </summary>
		[Category("Behaviour")]
		[Description("Enabled-Status der CheckBox.")]
		public bool CheckEnabled
		{
			get
            {
				return true;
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
		public override System.Drawing.Color ForeColor 
        {
			// Hidden from the property grid and from designer serialization, so the designer
			// writes no value for it into form code. The same applies to the overrides that
			// follow.
			get
            {
				// Returns Color.Empty, so callers cannot read an inherited foreground color
				// through this type.
				return System.Drawing.Color.Empty;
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
		public override System.Drawing.Image BackgroundImage 
        {
			get
            {
				return null;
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
		public override System.Windows.Forms.ImageLayout BackgroundImageLayout 
        {
			get
            {
				return System.Windows.Forms.ImageLayout.None;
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
		public new System.Windows.Forms.Cursor Cursor 
        {
			// Declared with new, not override: this hides Control.Cursor only when the control is
			// accessed through a ButtonBar reference. Code holding a Control reference still
			// reaches the base property.
			get
            {
				return null;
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
		public override System.Drawing.Font Font 
        {
			get
            {
				// Returns null instead of an inherited font; callers reading Font through a
				// ButtonBar must handle null.
				return null;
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
			// Declared with new and always returns false, even while the control is usable. Code
			// holding a Control reference still sees the real base Enabled value.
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
		#region «Dispose»
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
        {
        }
		#endregion

		#region «Component Designer generated code»
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
        }
		#endregion
	}
}
