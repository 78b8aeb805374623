/*
 * Modal dialog for entering a new caption for a view. The caller can prefill and later read the
 * caption through NewCaption. The OK button closes the dialog with result OK only after the error
 * extender accepts the required caption field. Cancel, Escape or closing the window ends it
 * without that result.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BraraRio.Browser
{
	public class ViewRename : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private BraraRio.CtrlLib.ErrorExtender extError;
		private BraraRio.CtrlLib.CueExtender extCue;
		private System.Windows.Forms.TabControl tabControls;
		private System.Windows.Forms.TabPage tpgMain;
		private BraraRio.CtrlLib.Textbox txtCaption;
		private System.Windows.Forms.Button cmdRename;
		private System.Windows.Forms.Button cmdCancel;
		private BraraRio.CtrlLib.Label label2;
		
	
		public ViewRename()
		{
			//
			// Required for Designer support
			//
			InitializeComponent();
		}
		
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			// F1 opens help with an empty subnavigation key and marks the request handled.
			HelpManager.ShowSubnavigation(string.Empty);
			hevent.Handled = true;
			base.OnHelpRequested (hevent);
		}
		
		#region Properties
		
		public string NewCaption
		{
			// Reads and writes the textbox directly, so a value set before showing prefills the
			// field, limited to 64 characters.
			get { return txtCaption.Text; }
			set { txtCaption.Text = value; }
		}
		#endregion
		
		#region Clicks
	
		private void cmdRename_Click(object sender, System.EventArgs e)
		{
			// Turning markers on before validating makes a rejected empty caption visible to the
			// user.
			this.extError.EnableErrorMarker = true;
			
			// Validation failure keeps the dialog open: the OK button has no DialogResult of its own,
			// the result OK is set (and the dialog closed) only once the caption is valid.
			if (!this.extError.ValidateControls())
			{
				this.DialogResult = DialogResult.None;
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
		
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// cmdCancel also carries DialogResult.Cancel, so the caller sees Cancel after this
			// Close.
			this.Close ();
		}
		
		#endregion
		
		#region Designer Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns the textbox and both extenders created in InitializeComponent.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
			#region Windows Form Designer generated code
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ViewRename));
				this.label2 = new BraraRio.CtrlLib.Label();
				this.txtCaption = new BraraRio.CtrlLib.Textbox(this.components);
				this.cmdRename = new System.Windows.Forms.Button();
				this.cmdCancel = new System.Windows.Forms.Button();
				this.tabControls = new System.Windows.Forms.TabControl();
				this.tpgMain = new System.Windows.Forms.TabPage();
				this.extError = new BraraRio.CtrlLib.ErrorExtender(this.components);
				this.extCue = new BraraRio.CtrlLib.CueExtender(this.components);
				this.tabControls.SuspendLayout();
				this.tpgMain.SuspendLayout();
				this.SuspendLayout();
				// 
				// label2
				// 
				this.label2.Location = new System.Drawing.Point(5, 5);
				this.label2.Name = "label2";
				this.label2.Size = new System.Drawing.Size(140, 16);
				this.label2.TabIndex = 23;
				this.label2.Text = "Bezeichnung der Ansicht";
				// 
				// txtCaption
				// 
				this.txtCaption.Required = true;
				this.txtCaption.ConditionalStyle = ((BraraRio.CtrlLib.CTextBoxConditionalStyle)((((BraraRio.CtrlLib.CTextBoxConditionalStyle.UppercaseFirstLetter | BraraRio.CtrlLib.CTextBoxConditionalStyle.MultipleWhiteSpacesAsOne)
							| BraraRio.CtrlLib.CTextBoxConditionalStyle.EatNewLines)
							| BraraRio.CtrlLib.CTextBoxConditionalStyle.EatEnterKeys)));
				this.extError.SetDisplayMember(this.txtCaption, "Caption");
				this.txtCaption.Location = new System.Drawing.Point(9, 27);
				this.txtCaption.MaxLength = 64;
				this.txtCaption.Name = "txtCaption";
				this.txtCaption.Size = new System.Drawing.Size(315, 20);
				this.txtCaption.TabIndex = 0;
				this.txtCaption.Tag = "Caption";
				// 
				// cmdRename
				// 
				this.cmdRename.Location = new System.Drawing.Point(161, 95);
				this.cmdRename.Name = "cmdRename";
				this.cmdRename.Size = new System.Drawing.Size(75, 23);
				this.cmdRename.TabIndex = 1;
				this.cmdRename.Text = "OK";
				this.cmdRename.Click += new System.EventHandler(this.cmdRename_Click);
				// 
				// cmdCancel
				// 
				this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.cmdCancel.Location = new System.Drawing.Point(257, 95);
				this.cmdCancel.Name = "cmdCancel";
				this.cmdCancel.Size = new System.Drawing.Size(75, 23);
				this.cmdCancel.TabIndex = 2;
				this.cmdCancel.Text = "Abbrechen";
				this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
				// 
				// tabControls
				// 
				this.tabControls.Controls.Add(this.tpgMain);
				this.tabControls.Location = new System.Drawing.Point(5, 5);
				this.tabControls.Name = "tabControls";
				this.tabControls.SelectedIndex = 0;
				this.tabControls.Size = new System.Drawing.Size(359, 80);
				this.tabControls.TabIndex = 29;
				// 
				// tpgMain
				// 
				this.tpgMain.Controls.Add(this.label2);
				this.tpgMain.Controls.Add(this.txtCaption);
				this.tpgMain.Location = new System.Drawing.Point(4, 22);
				this.tpgMain.Name = "tpgMain";
				this.tpgMain.Size = new System.Drawing.Size(351, 54);
				this.tpgMain.TabIndex = 0;
				this.tpgMain.Text = "Details";
				// 
				// extCue
				// 
				this.extCue.SetCueBanner(this.txtCaption, "Caption of the view");
				// 
				// ViewRename
				// 
				this.AcceptButton = this.cmdRename;
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
				this.CancelButton = this.cmdCancel;
				this.ClientSize = new System.Drawing.Size(375, 130);
				this.Controls.Add(this.tabControls);
				this.Controls.Add(this.cmdCancel);
				this.Controls.Add(this.cmdRename);
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "ViewRename";
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Text = "View Rename";
				this.tabControls.ResumeLayout(false);
				this.tpgMain.ResumeLayout(false);
				this.tpgMain.PerformLayout();
				this.ResumeLayout(false);
			}
			#endregion
		#endregion
	}
}
