/*
 * Asks for a row number within a range held directly in the spinner's limits, so MinValue,
 * MaxValue and UserInput all read and write the spinner itself. OnLoad writes the range into the
 * label and attaches the handlers, and OnClosed detaches them again. Values below the minimum are
 * pushed back on change and reported on leaving the field or on OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BraraRio.CtrlLib;
using Resources;

namespace BraraRio.Browser
{
  /// <summary>
  /// Dialog that asks for a row number between MinValue and MaxValue; the caller reads UserInput
  /// after OK.
  /// </summary>
  public class frmGoToRow : Form
  {
    
    private IContainer components = new Container();
    private BraraRio.CtrlLib.NumericUpDown numericUpDown1;
    private BraraRio.CtrlLib.Label label1;
    private BraraRio.CtrlLib.Button button1;
    private BraraRio.CtrlLib.Button button2;

    public frmGoToRow()
    {
      this.InitializeComponent();
      // Replaces the "Go to row" title set in InitializeComponent.
      this.Text = "Gehe zu Zeile";
      this.button1.Text = BraraRio.Browser.Resource.Strings.ControlTexts.OkButton;
      this.button2.Text = BraraRio.Browser.Resource.Strings.ControlTexts.CancelButton;
    }

    private void numericUpDown1_ValueChanged(object sender, EventArgs e)
    {
      // Clamps the value back to the minimum when it drops below it.
      if (this.numericUpDown1.Value < this.MinValue)
      {
        this.numericUpDown1.Value = this.MinValue;
      }
    }
    private void numericUpDown1_LostFocus(object sender, EventArgs e)
    {
      if (this.numericUpDown1.Value < this.MinValue)
      {
        // Only reports the range; it leaves the value unchanged.
        this.Korrektur();
      }
    }

    public int MinValue
    {
      get
      { return Convert.ToInt32(this.numericUpDown1.MinValue);}
      
      
      set
      {
        // MinValue and MaxValue are stored in the spinner's own limits, so setting Minimum above
        // Maximum follows the NumericUpDown rules.
        numericUpDown1.MinValue = Convert.ToDecimal(value);
      }
    }
    public int MaxValue
    { 
      // The decimal limit is rounded to an int, so a whole-number limit comes back unchanged.
      get
      { return Convert.ToInt32(this.numericUpDown1.MaxValue);}
      
      set
      {
        numericUpDown1.MaxValue = Convert.ToDecimal(value);
      }

    }

    public int UserInput
    {
      // Convert.ToInt32 rounds a fractional value to the nearest integer, with ties going to even:
      // 2.5 gives 2 and 3.5 gives 4.
      get { return Convert.ToInt32(this.numericUpDown1.Value); }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      FormHelper.ResetFormsStartLocation(this);
      // Built once when the form loads, so limits changed afterwards are not reflected in the
      // label.
      this.label1.Text = string.Format("Zeilennummer ({0} bis {1}):", this.MinValue, this.MaxValue);

      // Handlers are attached on load and detached on close, so they stay active only while the
      // dialog is open.
      this.numericUpDown1.LostFocus += new EventHandler(this.numericUpDown1_LostFocus);
      this.numericUpDown1.ValueChanged += new EventHandler(this.numericUpDown1_ValueChanged);
    }
    protected override void OnClosed(EventArgs e)
    {
      this.numericUpDown1.LostFocus -= new EventHandler(this.numericUpDown1_LostFocus);
      this.numericUpDown1.ValueChanged -= new EventHandler(this.numericUpDown1_ValueChanged);
      base.OnClosed(e);
    }

    protected override void OnHelpRequested(HelpEventArgs hevent)
    {
      // Marks help as handled so the help button does nothing.
      hevent.Handled = true;
    }

    private void button1_Click(object sender, EventArgs e)
    {
      // A value below the minimum shows the range message, but the dialog still closes with OK.
      if (this.numericUpDown1.Value < this.MinValue)
      {
        this.Korrektur();
      }
      // button1 also has DialogResult OK set in InitializeComponent, so the dialog closes with OK
      // either way.
      this.DialogResult = DialogResult.OK;
    }

    private void Korrektur()
    {

      // The message is formatted with the current minimum and maximum.
      MessageBoxHH.Show(string.Format(Messages.Eingabefehler, MinValue, this.MaxValue));
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.numericUpDown1 = new BraraRio.CtrlLib.NumericUpDown();
      this.label1 = new BraraRio.CtrlLib.Label();
      this.button1 = new BraraRio.CtrlLib.Button();
      this.button2 = new BraraRio.CtrlLib.Button();
      ((System.ComponentModel.ISupportInitialize) numericUpDown1).BeginInit();
      base.SuspendLayout();
      this.numericUpDown1.KeyActionEnter = BraraRio.CtrlLib.KeyAction.PerformClick;
      this.numericUpDown1.Location = new System.Drawing.Point(10, 126);
      this.numericUpDown1.Name = "numericUpDown1";
      this.numericUpDown1.Size = new System.Drawing.Size(109, 20);
      this.numericUpDown1.TabIndex = 0;
      this.label1.Location = new System.Drawing.Point(8, 8);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(109, 111);
      this.label1.TabIndex = 7;
      this.label1.Text = " ";
      this.button1.BackColor = System.Drawing.Color.LightGreen;
      this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.button1.Location = new System.Drawing.Point(13, 156);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(88, 24);
      this.button1.TabIndex = 8;
      this.button1.Click += new System.EventHandler(button1_Click);
      this.button2.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
      this.button2.BackColor = System.Drawing.Color.Salmon;
      this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.button2.Location = new System.Drawing.Point(112, 156);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(88, 24);
      this.button2.TabIndex = 9;
      this.AcceptButton = this.button1;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.CancelButton = this.button2;
      base.ClientSize = new System.Drawing.Size(208, 190);
      base.ControlBox = false;
      base.Controls.Add(this.button2);
      base.Controls.Add(this.button1);
      base.Controls.Add(this.label1);
      base.Controls.Add(this.numericUpDown1);
      base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      base.HelpButton = true;
      base.MaximizeBox = false;
      base.MinimizeBox = false;
      base.Name = "frmGoToRow";
      base.ShowInTaskbar = false;
      base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      base.Text = "Go to row";
      ((System.ComponentModel.ISupportInitialize) numericUpDown1).EndInit();
      base.ResumeLayout(false);
    }
  }
}
