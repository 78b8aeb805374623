/*
 * Modal dialog for choosing the summary format text of a column. On load it lists every
 * SummaryFormat entry and keeps each entry's format string in the item's Tag, so picking an item
 * copies that string into the format text box. When no text was preset, the data type handler
 * supplies its allowed summary indicators, so DataTypeHandler must be assigned before the form
 * loads. The caller reads the result back through Summarytext after DialogResult.OK. Help requests
 * are passed on through the HelpRequested event with the mouse position.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using BraraRio.DataCrownCap;
using BraraRio.ApplicationBasics;
using BraraRio.ApplicationBasics.Layout;



#endregion

namespace BraraRio.Browser
{
	internal class SummaryForm : Form
	{
		/// <summary>
		/// Backing delegate for HelpRequested, combined and removed by the explicit add and remove
		/// accessors.
		/// </summary>
		private HelpRequestEventHandler _helpRequested;

		private IDataTypeHandler _dataTypeHandler = null;
		private System.ComponentModel.IContainer components;
		private Panel panel;
		private TabControl tabControl;
		private TabPage tabFormat;
		private ListView listFormat;
		private BraraRio.CtrlLib.Textbox txtFormat;
		private BraraRio.CtrlLib.ErrorExtender extError;
		private BraraRio.CtrlLib.Textbox txtDisplay;
		private BraraRio.CtrlLib.Label label1;
		private BraraRio.CtrlLib.Label label2;
		private Panel panelButton;
		private Button butOK;
		private Button butCancel;
		private Button butHelp;
		private string _noSummary;

		/// <summary>
		/// Interne Spaltenbezeichnung
		/// </summary>
		private string _spalteIntern;

		/// <summary>
		/// Sichtbare Spaltenbezeichnung, auch zur Parametermarkierung verwendet
		/// </summary>
		private string _spalteName;

		public event HelpRequestEventHandler HelpRequested
		{
			add => _helpRequested = (HelpRequestEventHandler)Delegate.Combine( _helpRequested, value);
			remove => _helpRequested = (HelpRequestEventHandler)Delegate.Remove( _helpRequested, value);
		}

		#region Constructor definition

		public SummaryForm()
		{
			InitializeComponent();

			SetTexts();
		}

		private void SetTexts()
		{
			_noSummary = WDataResources.RM.GetString("SumF_NoSummary");
		}
		#endregion

		#region Public Properties definition

		public IDataTypeHandler DataTypeHandler
		{
			get
			{
				return _dataTypeHandler;
			}
			// Assigning a handler refreshes the window title (the localized title plus the
			// handler's Caption) and both labels from the resources.
			set
			{
				if (_dataTypeHandler != null)
				{
					SetDataFromTypeHandler();
				}
				_dataTypeHandler = value;
				SetDataFromTypeHandler();
			}
		}

		/// <summary>
		/// Reads and writes the format text box directly; null is stored as an empty string, which
		/// OnLoad takes as "nothing chosen".
		/// </summary>
		public string Summarytext
		{
			get { return txtFormat.Text; }
			set { txtFormat.Text = value ?? ""; }
		}

		public string SpalteName
		{
			get { return _spalteName; }
			set { _spalteName = value ?? "";}
		}
		#endregion

		#region Event definition

		/// <summary>
		/// Load
		/// </summary>
		protected override void OnLoad( EventArgs e)
		{
			base.OnLoad( e);
			try
			{
				// Each list item shows the format's Description, and its Tag holds the Format
				// string that listFormat_SelectedIndexChanged copies into the text box.
				List<SummaryFormat> formats = SummaryFormat.FormatListe;
				foreach (SummaryFormat current in formats)
				{
					ListViewItem newItem = new ListViewItem( current.Description);
					newItem.Tag = current.Format;
					listFormat.Items.Add( newItem);
				}

				//Falls nichts als selektiert angegeben ist, soll Summarytext frei sein
				if( Summarytext == "")
				{//automatische Ausgabe aller für diesen Datentyp erlaubten Summenbildungen
					// A handler must be set by now; otherwise this throws and the error goes to
					// the catch below.
					Summarytext = _dataTypeHandler.GetSummaryIndicators();
				}
				// Called with null arguments only to sync the text with a preselected item; with
				// no single selection it changes nothing.
				listFormat_SelectedIndexChanged( null, null);

				butOK.Focus();
			}
			catch( Exception err)
			{
				// Errors while loading are reported through ExceptionHandler and the form stays
				// open.
				ExceptionHandler.HandleException( this, err);
			}
		}

		/// <summary>
		/// Help-Taste
		/// </summary>
		protected override void OnHelpRequested( HelpEventArgs hevent)
		{
			base.OnHelpRequested( hevent);

			if( _helpRequested != null)
			{
				_helpRequested( this, new HelpRequestEventArgs( hevent.MousePos));
			}
		}

		private void SetDataFromTypeHandler()
		{
			//Labels und Texte setzen
			Text = string.Concat( WDataResources.RM.GetString( "SumF_Title"), " ", _dataTypeHandler.Caption );
			label1.Text = WDataResources.RM.GetString( "SumF_Description");
			label2.Text = WDataResources.RM.GetString( "SumF_Format");
		}

		#endregion

		#region Control event definition

		private void button_Click( object sender, EventArgs e)
		{
			// OK closes with the chosen text (read back through Summarytext); Help takes no action
			// here.
			if( (Control)sender == butOK)
			{
				DialogResult = DialogResult.OK;
			}
			else if( (Control)sender == butCancel)
			{
				// Reloads the localized texts before closing with Cancel.
				SetTexts();
				DialogResult = DialogResult.Cancel;
			}
		}

		private void txtFormat_TextChanged( object sender, EventArgs e)
		{
			// Any edit of the format text enables OK, and nothing here disables it again.
			if( !butOK.Enabled)
			{
				butOK.Enabled = true;
			}
		}

		private void listFormat_SelectedIndexChanged( object sender, EventArgs e)
		{
			// MultiSelect is off, so one selected item is the normal case; with none selected the
			// text is left as it is.
			if( listFormat.SelectedItems.Count == 1)
			{
				//Anzeige muss aktualisiert werden.
				string summarytext = (string)((ListViewItem)listFormat.SelectedItems[0]).Tag;
				Summarytext = summarytext;
			}
		}
		#endregion

		#region Private method definition

		protected override void Dispose( bool disposing)
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryForm));
			this.panel = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabFormat = new System.Windows.Forms.TabPage();
			this.listFormat = new System.Windows.Forms.ListView();
			this.txtFormat = new BraraRio.CtrlLib.Textbox();
			this.extError = new BraraRio.CtrlLib.ErrorExtender(this.components);
			this.txtDisplay = new BraraRio.CtrlLib.Textbox();
			this.label1 = new BraraRio.CtrlLib.Label();
			this.label2 = new BraraRio.CtrlLib.Label();
			this.panelButton = new System.Windows.Forms.Panel();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.butHelp = new System.Windows.Forms.Button();
			this.panel.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabFormat.SuspendLayout();
			this.panelButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Controls.Add(this.tabControl);
			this.panel.Controls.Add(this.panelButton);
			resources.ApplyResources(this.panel, "panel");
			this.panel.Name = "panel";
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabFormat);
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			// 
			// tabFormat
			// 
			this.tabFormat.Controls.Add(this.listFormat);
			this.tabFormat.Controls.Add(this.txtFormat);
			this.tabFormat.Controls.Add(this.txtDisplay);
			this.tabFormat.Controls.Add(this.label1);
			this.tabFormat.Controls.Add(this.label2);
			resources.ApplyResources(this.tabFormat, "tabFormat");
			this.tabFormat.Name = "tabFormat";
			// 
			// listFormat
			// 
			resources.ApplyResources(this.listFormat, "listFormat");
			this.listFormat.HideSelection = false;
			this.listFormat.MultiSelect = false;
			this.listFormat.Name = "listFormat";
			this.listFormat.UseCompatibleStateImageBehavior = false;
			this.listFormat.View = System.Windows.Forms.View.List;
			this.listFormat.SelectedIndexChanged += new System.EventHandler(this.listFormat_SelectedIndexChanged);
			// 
			// txtFormat
			// 
			resources.ApplyResources(this.txtFormat, "txtFormat");
			this.txtFormat.Name = "txtFormat";
			this.txtFormat.Required = true;
			this.txtFormat.TextChanged += new System.EventHandler(this.txtFormat_TextChanged);
			// 
			// extError
			// 
			this.extError.NextFactor = 1.5D;
			this.extError.ContainerControl = this;
			// 
			// txtDisplay
			// 
			this.txtDisplay.BackColor = System.Drawing.SystemColors.Control;
			this.txtDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtDisplay, "txtDisplay");
			this.txtDisplay.MaxLength = 100;
			this.txtDisplay.Name = "txtDisplay";
			this.txtDisplay.ReadOnly = true;
			this.txtDisplay.TabStop = false;
			// 
			// label1
			// 
			this.label1.FontBold = true;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.UseMnemonic = false;
			// 
			// label2
			// 
			this.label2.FontBold = true;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.label2.UseMnemonic = false;
			// 
			// panelButton
			// 
			this.panelButton.Controls.Add(this.butOK);
			this.panelButton.Controls.Add(this.butCancel);
			this.panelButton.Controls.Add(this.butHelp);
			resources.ApplyResources(this.panelButton, "panelButton");
			this.panelButton.Name = "panelButton";
			// 
			// butOK
			// 
			resources.ApplyResources(this.butOK, "butOK");
			this.butOK.Name = "butOK";
			this.butOK.Click += new System.EventHandler(this.button_Click);
			// 
			// butCancel
			// 
			resources.ApplyResources(this.butCancel, "butCancel");
			this.butCancel.Name = "butCancel";
			this.butCancel.Click += new System.EventHandler(this.button_Click);
			// 
			// butHelp
			// 
			resources.ApplyResources(this.butHelp, "butHelp");
			this.butHelp.Name = "butHelp";
			this.butHelp.Click += new System.EventHandler(this.button_Click);
			// 
			// SummaryForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SummaryForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.panel.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabFormat.ResumeLayout(false);
			this.tabFormat.PerformLayout();
			this.panelButton.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
