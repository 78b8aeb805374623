/*
 * Edits the ordered conditional formats of one column in a list view and writes them back only
 * when OK succeeds. OnLoad fills the operator combo, whose display strings map back to operators
 * through _operanten, then adds one list item per rule with the rule object in its Tag. Selecting
 * an item copies its rule into the editors. AddCondition builds a new rule from the editors and
 * either replaces the selected item or appends it. UpdatePreview mirrors the chosen style on the
 * preview label and the selected item. Speichern replaces the column's rules with the list's tags,
 * in list order.
 */
using BraraRio.CtrlLib;
using Infragistics.Win;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Resources;

namespace BraraRio.Browser
{
  /// <summary>
  /// Dialog for editing the ordered list of conditional formats of one column. DataTypeHandler and
  /// Column must be set before it is shown, because OnLoad uses both.
  /// </summary>
  internal class ConditionalFormatForm : Form
  {
    private IContainer components = null;
    private System.Windows.Forms.Panel panel;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabFormat;
    private ErrorExtender extError;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button butOK;
    private System.Windows.Forms.Button butCancel;
    private System.Windows.Forms.Button butHelp;
    private System.Windows.Forms.ListView listCondition;
    private BraraRio.CtrlLib.Label label4;
    private Combobox cboOperator;
    private BraraRio.CtrlLib.Label lblVorschau;
    private BraraRio.CtrlLib.Label label5;
    private Separator separator1;
    private Textbox txtWert;
    private Combobox cboBool;
    private DateTimebox dtDatum;
    private Checkbox chkItalic;
    private Checkbox chkBold;
    private ColorPickerSmall colorForeground;
    private BraraRio.CtrlLib.Label label7;
    private ColorPickerSmall colorBackground;
    private BraraRio.CtrlLib.Label label6;
    private Checkbox chkStrikeout;
    private BraraRio.CtrlLib.Button cmdAddNew;
    private BraraRio.CtrlLib.Button cmdDown;
    private BraraRio.CtrlLib.Button cmdUp;
    private BraraRio.CtrlLib.Button cmdRemove;
    private Combobox cboStandards;
    private BraraRio.CtrlLib.Label label8;
    private BraraRio.CtrlLib.Button cmdÜbernehmen;
    private System.Windows.Forms.Panel panelStandards;
    private BraraRio.CtrlLib.Button button1;
    private System.Windows.Forms.GroupBox fraBearbeiten;
    private System.Windows.Forms.Panel panelBearbeiten;
    private System.Windows.Forms.Panel panelBedingungen;
    private System.Windows.Forms.GroupBox fraStandards;
    private System.Windows.Forms.GroupBox fraBedingungen;
    private BraraRio.CtrlLib.Label lblNoData;
    private TimeSpanUpDown tsWert;
    private BraraRio.CtrlLib.NumericUpDown numWert;
    /// <summary>
    /// Supplies the supported operators, validates new rules and formats their values for display.
    /// </summary>
    private IDataTypeHandler _dataTypeHandler;
    private Column _column;
    /// <summary>
    /// Keys are the combo display strings and values are ConditionOperator members; it is rebuilt
    /// on every FillCombo, so its keys always match the current combo items.
    /// </summary>
    private System.Collections.Hashtable _operanten;
    private ListViewItem _currentItem;
    /// <summary>
    /// The value editor chosen for the current operator, or null when the column type has none;
    /// while it is null, AddCondition stores no value and selecting a list item loads none.
    /// </summary>
    private Control _wertControl;
    private HelpRequestEventHandler _helpRequested;

    /// <summary>
    /// The explicit accessors keep the subscribers in _helpRequested.
    /// </summary>
    public event HelpRequestEventHandler HelpRequested
    {
      add
      {                
        this._helpRequested += value;
      }
      remove
      {
        this._helpRequested -= value;
      }
    }

    public ConditionalFormatForm()
    {
      this.InitializeComponent();

    }

    public IDataTypeHandler DataTypeHandler
    {
      get => this._dataTypeHandler;
      // Only stores the handler; the operator combo is built from it in FillCombo, which runs only
      // in OnLoad, so a later change does not refill the combo.
      set
      {
        this._dataTypeHandler = value;
      }
    }

    public Column Column
    {
      get => this._column;
      // The dialog reads this column's ConditionalFormats in FillConditionList and replaces them
      // in Speichern, so on OK the caller's column object is changed in place.
      set
      {
        this._column = value;
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      FormHelper.ResetFormsStartLocation(this);
      // The operator combo has to be filled before the list is loaded, because selecting a list
      // item looks up its operator among the combo entries.
      this.FillCombo();
      this.FillConditionList();
      // Attached only after the initial fill so that loading the list does not raise selection
      // events.
      this.listCondition.SelectedIndexChanged += new EventHandler(this.listCondition_SelectedIndexChanged);
      // ResetForm clears _currentItem, which was set by FillConditionList; selecting the first
      // item below sets it again.
      this.ResetForm();
      if (this.listCondition.Items.Count > 0)
        this.listCondition.Items[0].Selected = true;
    }

    private void FillConditionList()
    {
      // Counts the items added so far, so that only the first one becomes _currentItem.
      int addedCount = 0;
      // Items are appended without clearing the list, so this relies on running once on an empty
      // list, as OnLoad does.
      for (int index = 0; index < this._column.ConditionalFormats.Count; ++index)
      {
        // The Tag holds the column's own rule object, not a copy.
        ConditionalFormat format = this._column.ConditionalFormats[index];
        // "%Operand" in the localized operator text is replaced by the rule's value, and a Bool
        // value is shown as the drop-down label rather than True or False.
        ListViewItem listViewItem = new ListViewItem()
        {
          Text = (this._column.DataType == DataTypes.Boolean ? format.Operator.ToDisplayName().Replace("%Operand", DropDownManager.BooleanToDropDownValue(Convert.ToBoolean(format.Value)).ToString<DropDownManager.DropDownValue>()) : format.Operator.ToDisplayName().Replace("%Operand", format.Value)), 
          Tag = format
        };
        // The item shows the rule's own colours; Color.Empty leaves the list view's default
        // colour.
        listViewItem.ForeColor = format.ForeColor;
        listViewItem.BackColor = format.BackColor;
        // The style flags are OR-ed together; Regular is zero, so any unset flag adds nothing.
        Font font = new Font(this.Font, (!format.Bold ? FontStyle.Regular : FontStyle.Bold) | (!format.Italic ? FontStyle.Regular : FontStyle.Italic) | (!format.Strikeout ? FontStyle.Regular : FontStyle.Strikeout));
        listViewItem.Font = font;
        this.listCondition.Items.Add(listViewItem);
        if (addedCount == 0)
          this._currentItem = listViewItem;
        ++addedCount;
      }
    }

    private void FillCombo()
    {
      this.cboOperator.BeginUpdate();
      this.cboOperator.Items.Clear();
      this._operanten = new System.Collections.Hashtable();
      // Each display string maps back to its operator; Hashtable.Add throws if two operators
      // produce the same text.
      foreach (ConditionOperator conditionOperator in this.DataTypeHandler.GetSupporteOperators())
      {

        string str;
        if (this.Column.DataType == DataTypes.Date)
          str = conditionOperator.ToDisplayName().Replace("%Operand", " <DATE>");
        else 
          str = conditionOperator.ToDisplayName().Replace("%Operand", " '...'");
        this.cboOperator.Items.Add(str);
        this._operanten.Add(str, conditionOperator);
      }
      this.cboOperator.EndUpdate();

      this.cboStandards.BeginUpdate();
      this.cboStandards.Items.Clear();
      // The preset combo is refilled from the enum names, which replaces the items set in
      // InitializeComponent.
      foreach (string str in Enum.GetNames(typeof(ConditionalFormats.ConditionalFormatsDefaults)))
        this.cboStandards.Items.Add(str);
      this.cboStandards.EndUpdate();
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
    }

    protected override void OnHelpRequested(HelpEventArgs hevent)
    {
     }

    private void button_Click(object sender, EventArgs e)
    {
      // One handler serves cmdAddNew, cmdRemove, cmdUp, cmdDown, butOK, butCancel and butHelp; the
      // sender decides the action.
      if (sender == this.cmdAddNew)
      {
        this.AddCondition();
      }
      else if (sender == this.cmdRemove)
      {
        if (this.listCondition.SelectedItems.Count == 0)
          return;
        // Only the list item is removed; the column keeps the rule until OK rebuilds its list.
        this.listCondition.Items.Remove(this.listCondition.SelectedItems[0]);
        this.UpdatePreview();
      }
      else if (sender == this.cmdUp)
      {
        // Moving up is done by taking the item above and reinserting it after the selection, which
        // leaves the selected item in place at index-1.
        if (this.listCondition.SelectedIndices.Count == 0 || this.listCondition.SelectedIndices[0] <= 0)
          return;
        this.listCondition.BeginUpdate();
        // With items A, B, C and C selected at index 2, B is removed to give A, C, and is then
        // inserted at index 2 to give A, C, B.
        int index = this.listCondition.SelectedIndices[0];
        ListViewItem current = this.listCondition.Items[index - 1];
        this.listCondition.Items.RemoveAt(index - 1);
        this.listCondition.Items.Insert(index, current);
        this.listCondition.EndUpdate();
        this.UpdatePreview();
      }
      else if (sender == this.butOK)
      {
        // Speichern sets DialogResult only when AddCondition succeeds; otherwise the dialog stays
        // open with the focus on the faulty field.
        this.Speichern();
      }
      else if (sender == this.butCancel)
      {
        // The column's rules are written only in Speichern, so changes made in the list view are
        // dropped here.
        this.DialogResult = DialogResult.Cancel;
      }
      else
      {
        // Any other sender, including the Help button, also lands in this branch and simply
        // returns.
        if (sender != this.cmdDown || this.listCondition.SelectedIndices.Count == 0 || this.listCondition.SelectedIndices[0] >= this.listCondition.Items.Count - 1)
          return;
        this.listCondition.BeginUpdate();
        // With items A, B, C and A selected at index 0, A is removed to give B, C, and is then
        // inserted at index 1 to give B, A, C.
        int index = this.listCondition.SelectedIndices[0];
        ListViewItem current = this.listCondition.SelectedItems[0];
        this.listCondition.Items.RemoveAt(index);
        this.listCondition.Items.Insert(index + 1, current);
        this.listCondition.EndUpdate();
        this.UpdatePreview();
      }
    }

    /// <summary>
    /// Handles cmdÜbernehmen. A missing selection and the entry at index 0, which maps to the zero
    /// enum value, both reach the default branch, show the message and add nothing. The Szenario
    /// methods choose the operator and value by column type.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
      // The combo holds the enum names in enum order, so the index picks the enum value (0, 1, 2,
      // 4, 8); the background presets move the preset's colour to the background.
      switch (this.cboStandards.SelectedIndex < 0 ? 0 : (int)Enum.GetValues(typeof(ConditionalFormats.ConditionalFormatsDefaults)).GetValue(this.cboStandards.SelectedIndex))
      {
        case 1:
          this.SzenarioPositiveZahlenGrün();
          break;
        case 2:
          this.SzenarioNegativeZahlenRot();
          break;
        case 4:
          this.SzenarioPositiveZahlenGrün();
          this.AlsHintergrund();
          break;
        case 8:
          this.SzenarioNegativeZahlenRot();
          this.AlsHintergrund();
          break;
        default:
          MessageBoxHH.Show(Messages.ConditionalFormatForm_Unbekannter);
          return;
      }
      // The added preset is selected, so the editor shows it and OK keeps it.
      this.listCondition.Items[this.listCondition.Items.Count - 1].Selected = true;
      this.UpdatePreview();
    }

    /// <summary>Die Farbe der zuletzt angefügten Vorlage gilt für den Hintergrund statt für die Schrift.</summary>
    private void AlsHintergrund()
    {
      ListViewItem item = this.listCondition.Items[this.listCondition.Items.Count - 1];
      ConditionalFormat format = (ConditionalFormat)item.Tag;
      // The assignments run from right to left: the rule's background first takes its foreground
      // colour, and only afterwards is the foreground cleared below, so swapping the two lines
      // would lose the colour.
      item.BackColor = format.BackColor = format.ForeColor;
      item.ForeColor = format.ForeColor = Color.Empty;
    }

    private void cboOperator_SelectedIndexChanged(object sender, EventArgs e)
    {

        // Without a chosen operator no editor is picked, and the previous editor stays as it is.
        if (this.cboOperator.SelectedItem == null)
        {
            return;
        }
            
      
      // The editor depends only on the handler and the column type, not on which operator was
      // picked; the selection change is just the trigger.
      Control Ctl = null;
      // The exact handler type (for Boolean columns the column's type) chooses which value editor
      // is shown; any other handler type shows the no-data label and no editor.
      if (this._dataTypeHandler.GetType() == typeof (DataTypeString))
      {
        Ctl = this.txtWert;
      }
      else if (this.Column.DataType == DataTypes.Boolean)
      {
        Ctl = this.cboBool;
      }
      else if (this._dataTypeHandler.GetType() == typeof (DataTypeDate))
      {
        Ctl = this.dtDatum;
      }
      else if (this._dataTypeHandler.GetType() == typeof (DataTypeDouble) || this._dataTypeHandler.GetType() == typeof (DataTypeInt))
      {
        Ctl = this.numWert;
      }
      else if (this._dataTypeHandler.GetType() == typeof (DataTypeTimeSpan) || this._dataTypeHandler.GetType() == typeof (DataTypeSingleTimeSpan))
      {
        Ctl = this.tsWert;
      }
      this.lblNoData.Visible = Ctl == null;
      // Hides the previous editor only when it differs from the new one, so the same editor does
      // not flicker.
      if (this._wertControl != null && this._wertControl != Ctl)
        this._wertControl.Visible = false;
      if (Ctl != null)
      {
        Ctl.Visible = true;
        Ctl.Enabled = true;
        Ctl.BringToFront();
      }
      // Remembered so the next call can hide this editor and so AddCondition knows which value to
      // read.
      this._wertControl = Ctl;
    }

    private void listCondition_SelectedIndexChanged(object sender, EventArgs e)
    {
      // An empty selection leaves the editors unchanged.
      if (this.listCondition.SelectedItems.Count == 0)
        return;
      ConditionalFormat tag = this.listCondition.SelectedItems[0].Tag as ConditionalFormat;
      
      this._currentItem = this.listCondition.SelectedItems[0];
      foreach (object item in this.cboOperator.Items)
      {
        // Finds the combo entry whose mapped operator equals the rule's operator; if none matches,
        // the previous selection stays.
        if ((ConditionOperator) this._operanten[item] == tag.Operator)
        {
          this.cboOperator.SelectedItem = item;
          break;
        }
      }
      this.chkBold.Checked = tag.Bold;
      this.chkItalic.Checked = tag.Italic;
      this.chkStrikeout.Checked = tag.Strikeout;
      // A rule with no colour is loaded as Color.Empty wrapped in a nullable, not as a null
      // selection.
      this.colorForeground.SelectedColor = new Color?(tag.ForeColor);
      this.colorBackground.SelectedColor = new Color?(tag.BackColor);
      // _wertControl is set by cboOperator_SelectedIndexChanged; while it is null, the stored
      // value is not loaded into any editor.
      if (this._wertControl == null)
        return;
      if (this.Column.DataType == DataTypes.Boolean)
      {
        // The stored "True" or "False" is turned back into the drop-down label shown in cboBool.
        this.cboBool.Text = DropDownManager.BooleanToDropDownValue(Convert.ToBoolean(tag.Value)).ToString<DropDownManager.DropDownValue>();
      }
      else if (this.Column.DataType == DataTypes.Date)
      {
        DateTime date;
        // Dates are stored with the invariant culture, so they are parsed back the same way; text
        // that does not parse clears the picker.
        if (DateTime.TryParse(tag.Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
          this.dtDatum.Value = date;
        else
          this.dtDatum.Value = DateTime.MinValue;
      }
      else if (this.Column.DataType == DataTypes.Int)
      {
        // Numbers are stored with the invariant culture, for example "1.5", so they are converted
        // back the same way.
        this.numWert.Value = Convert.ToDecimal(tag.Value, CultureInfo.InvariantCulture);
      }
      else
      {
        this._wertControl.Text = tag.Value;
      }
      this._wertControl.Visible = true;
    }

    private void chkStrikeout_CheckedChanged(object sender, EventArgs e)
    {
      this.UpdatePreview();
    }

    private void chkItalic_CheckedChanged(object sender, EventArgs e)
    {
      this.UpdatePreview();
    }

    private void chkBold_CheckedChanged(object sender, EventArgs e)
    {
      this.UpdatePreview();
    }

    private void colorBackground_ColorChanged(object sender, EventArgs e)
    {
      this.UpdatePreview();
    }

    private void colorForeground_ColorChanged(object sender, EventArgs e)
    {
      this.UpdatePreview();
    }

    /// <summary>
    /// Returns true when a rule was stored in the list. The checks run in order: style present,
    /// operator chosen, value not empty, handler validation. The first one that fails returns false
    /// without touching the list.
    /// </summary>
    private bool AddCondition()
    {
      // A rule with no colour and no style would change nothing, so it is refused.
      if ((!this.colorForeground.SelectedColor.HasValue || this.colorForeground.SelectedColor.Value == Color.Transparent) && (!this.colorBackground.SelectedColor.HasValue || this.colorBackground.SelectedColor.Value == Color.Transparent) && (!this.chkBold.Checked && !this.chkItalic.Checked) && !this.chkStrikeout.Checked)
      {

        MessageBoxHH.Show(Messages.DarzustellendeFormat, "", MsgBoxHH.MsgBoxButtons.OK, MsgBoxHH.MsgBoxIcon.Question);
        this.chkBold.Focus();
        return false;
      }

      // No message is shown here; only the focus moves to the operator combo.
      if (this.cboOperator.SelectedItem == null)
      {
        this.cboOperator.Focus();
        return false;
      }

      Control Ctl = this._wertControl;
      // An editor that is shown and enabled must not be empty.
      if (Ctl != null && Ctl.Visible && Ctl.Enabled && Ctl.Text.Length == 0)
      {
        this.ControlSetFocus(Ctl, string.Format(Messages.Wert_fehlt, this.cboOperator.SelectedItem));
        return false;       
      }

      // The combo's display text is mapped back to the operator through _operanten, which
      // FillCombo filled with the same strings.
      ConditionOperator conditionOperator = (ConditionOperator) this._operanten[this.cboOperator.SelectedItem];
      ConditionalFormat conditionalFormat1 = new ConditionalFormat();
      // A colour that was not picked is stored as Color.Empty.
      conditionalFormat1.ForeColor = this.colorForeground.SelectedColor.HasValue ? this.colorForeground.SelectedColor.Value : Color.Empty;
      conditionalFormat1.BackColor = this.colorBackground.SelectedColor.HasValue ? this.colorBackground.SelectedColor.Value : Color.Empty;
      conditionalFormat1.Bold = this.chkBold.Checked;
      conditionalFormat1.Italic = this.chkItalic.Checked;
      conditionalFormat1.Strikeout = this.chkStrikeout.Checked;
      conditionalFormat1.Operator = conditionOperator;
      if (this._wertControl != null)
      {
        // The Bool value becomes "True" only when the drop-down text maps to true; an unknown text
        // is stored as "False".
        if (this.Column.DataType == DataTypes.Boolean)
          conditionalFormat1.Value = (DropDownManager.GetBoolean(this.cboBool.Text) == true).ToString();
        else if (this.Column.DataType == DataTypes.Date)
          conditionalFormat1.Value = Convert.ToString(this.dtDatum.Value, CultureInfo.InvariantCulture);
        else if (this.Column.DataType == DataTypes.Int)
          conditionalFormat1.Value = this.numWert.Value.ToString(CultureInfo.InvariantCulture);
        else
        {
          // String, Double and time span columns store the editor's text exactly as shown.
          conditionalFormat1.Value = this._wertControl.Text;
        }
      }

      // The handler can reject the value, for example text that is not valid for the column type;
      // the list is then left unchanged.
      if (!this.DataTypeHandler.ValidateConditionalFormat(conditionalFormat1))
      {
        if (this._wertControl != null)
        {
            this.ControlSetFocus(this._wertControl, string.Format(Messages.ConditionalFormatForm_Der, this._wertControl.Text));
        }
        return false;

      }
      ListViewItem listViewItem = new ListViewItem()
      {
        Text = (this.Column.DataType == DataTypes.Boolean ? conditionOperator.ToDisplayName().Replace("%Operand", DropDownManager.BooleanToDropDownValue(Convert.ToBoolean(conditionalFormat1.Value)).ToString<DropDownManager.DropDownValue>()) : conditionOperator.ToDisplayName().Replace("%Operand", this.DataTypeHandler.OutputToString(conditionalFormat1.Value).ToString())),
        Tag = conditionalFormat1,
        ForeColor = this.colorForeground.SelectedColor.HasValue ? this.colorForeground.SelectedColor.Value : Color.Empty,
        BackColor = this.colorBackground.SelectedColor.HasValue ? this.colorBackground.SelectedColor.Value : Color.Empty,
        Font = new Font(this.Font, FontStyle.Regular | (this.chkBold.Checked ? FontStyle.Bold : FontStyle.Regular) | (this.chkItalic.Checked ? FontStyle.Italic : FontStyle.Regular) | (this.chkStrikeout.Checked ? FontStyle.Strikeout : FontStyle.Regular))
      };


      // With an item selected the entry replaces it; otherwise it is appended. The entry stays
      // selected, so a second apply (or OK) changes it again instead of adding a copy.
      if (this.listCondition.SelectedIndices.Count > 0)
        this.listCondition.Items[this.listCondition.SelectedIndices[0]] = listViewItem;
      else
        this.listCondition.Items.Add(listViewItem);
      // Selecting the new item makes UpdatePreview restyle this item and not the previous one.
      listViewItem.Selected = true;
      this.UpdatePreview();
      return true;
    }

    /// <summary>
    /// Shows the current style in the preview label and copies it onto the selected list item, so
    /// the list reflects the edit right away.
    /// </summary>
    private void UpdatePreview()
    {
      this.listCondition.BeginUpdate();
      // The style flags are combined the same way as in FillConditionList, so the preview and the
      // list items use identical fonts.
      Font font = new Font(this.Font, (this.chkBold.Checked ? FontStyle.Bold : FontStyle.Regular) | (this.chkItalic.Checked ? FontStyle.Italic : FontStyle.Regular) | (this.chkStrikeout.Checked ? FontStyle.Strikeout : FontStyle.Regular));
      this.lblVorschau.Font = font;
      // Assigning Color.Empty to a WinForms control resets that colour to its default, so a colour
      // that was not picked shows the normal label colour.
      this.lblVorschau.ForeColor = this.colorForeground.SelectedColor.HasValue ? this.colorForeground.SelectedColor.Value : Color.Empty;
      this.lblVorschau.BackColor = this.colorBackground.SelectedColor.HasValue ? this.colorBackground.SelectedColor.Value : Color.Empty;
      // Only the colours and font of the selected item are restyled; its Tag, and so the stored
      // rule, changes only in AddCondition.
      if (this.listCondition.SelectedItems.Count > 0)
      {
        this.listCondition.SelectedItems[0].ForeColor = this.lblVorschau.ForeColor;
        this.listCondition.SelectedItems[0].BackColor = this.lblVorschau.BackColor;
        this.listCondition.SelectedItems[0].Font = font;
      }
      this.listCondition.EndUpdate();
    }

    /// <summary>
    /// Returns every editor to its empty state and clears the operator, the chosen editor and the
    /// styles.
    /// </summary>
    private void ResetForm()
    {
      this.cboOperator.Text = null;
      this.txtWert.Text = null;
      this.cboBool.Text = null;
      this.dtDatum.Value = DateTime.MinValue;

      this.tsWert.Value = TimeSpanHH.Zero;
      this.numWert.Value = 0;
      // The editors are shown while the values are reset (the date box takes MinValue only with a
      // handle); afterwards only the editor of the chosen operator is shown.
      foreach (Control editor in new Control[] { this.txtWert, this.cboBool, this.dtDatum, this.tsWert, this.numWert })
        editor.Visible = false;
      // Cleared so the next operator choice does not try to hide an editor that is already hidden.
      this._wertControl = null;
      this._currentItem = null;
      this.chkBold.Checked = false;
      this.chkItalic.Checked = false;
      this.chkStrikeout.Checked = false;
      this.colorBackground.SelectedColor = new Color?();
      this.colorForeground.SelectedColor = new Color?();
      // In OnLoad no item is selected yet, so this only resets the preview label.
      this.UpdatePreview();
    }

    /// <summary>
    /// Only when the current entry is valid is the column's list rebuilt in the order shown in the
    /// list and the dialog result set to OK.
    /// </summary>
    private void Speichern()
    {
      // AddCondition also applies the current editors, replacing the selected entry or appending
      // one, so pressing OK stores what the editors show.
      if (!this.AddCondition())
        return;
      // Rules that were loaded and left untouched are added back as the same objects, because the
      // item tags still point at them.
      this._column.ConditionalFormats.RemoveAll();
      foreach (ListViewItem listViewItem in this.listCondition.Items)
        this._column.ConditionalFormats.Add(listViewItem.Tag as ConditionalFormat);
      this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Appends a rule that colours the text green: for Date columns a value after today's date, for
    /// Bool columns the value True, and otherwise a value above "0". The selection is not changed
    /// here.
    /// </summary>
    private void SzenarioPositiveZahlenGrün()
    {
      ConditionalFormat conditionalFormat = new ConditionalFormat();
      conditionalFormat.BackColor = Color.Empty;
      conditionalFormat.Bold = false;
      conditionalFormat.ForeColor = Color.Green;
      conditionalFormat.Italic = false;
      conditionalFormat.Strikeout = false;
      if (this.Column.DataType == DataTypes.Date)
      {
        conditionalFormat.Operator = ConditionOperator.GreaterThan;
        // Stores today's date at midnight, so the rule keeps the day on which it was added and
        // does not move with the current date.
        conditionalFormat.Value = Convert.ToString(DateTime.Now.Date, CultureInfo.InvariantCulture);
      }
      else if (this.Column.DataType == DataTypes.Boolean)
      {
        conditionalFormat.Operator = ConditionOperator.Equals;
        conditionalFormat.Value = bool.TrueString;
      }
      else
      {
        conditionalFormat.Operator = ConditionOperator.GreaterThan;
        conditionalFormat.Value = "0";
      }
      // No font is set, so the item uses the list view's default font, which matches the preset's
      // unset style flags.
      ListViewItem listViewItem = new ListViewItem();
      listViewItem.Tag = conditionalFormat;
      listViewItem.Text = (this.Column.DataType == DataTypes.Boolean ? conditionalFormat.Operator.ToDisplayName().Replace("%Operand", DropDownManager.BooleanToDropDownValue(true).ToString<DropDownManager.DropDownValue>()) : conditionalFormat.Operator.ToDisplayName().Replace("%Operand", this.DataTypeHandler.OutputToString(conditionalFormat.Value).ToString()));
      listViewItem.ForeColor = Color.Green;
      listViewItem.BackColor = Color.Empty;
      this.listCondition.Items.Add(listViewItem);
    }

    /// <summary>
    /// Mirrors SzenarioPositiveZahlenGrün with red text: for Date columns a value before today, for
    /// Bool columns the value False, and otherwise a value below "0".
    /// </summary>
    private void SzenarioNegativeZahlenRot()
    {
      ConditionalFormat conditionalFormat = new ConditionalFormat();
      
      conditionalFormat.BackColor = Color.Empty;
      conditionalFormat.Bold = false;
      conditionalFormat.ForeColor = Color.Red;
      conditionalFormat.Italic = false;
      conditionalFormat.Strikeout = false;
      if (this.Column.DataType == DataTypes.Date)
      {
        conditionalFormat.Operator = ConditionOperator.LessThan;
        conditionalFormat.Value = Convert.ToString(DateTime.Now.Date, CultureInfo.InvariantCulture);
      }
      else if (this.Column.DataType == DataTypes.Boolean)
      {
        conditionalFormat.Operator = ConditionOperator.Equals;
        conditionalFormat.Value = bool.FalseString;
      }
      else
      {
        conditionalFormat.Operator = ConditionOperator.LessThan;
        conditionalFormat.Value = "0";
      }
      ListViewItem listViewItem = new ListViewItem();
      listViewItem.Tag = conditionalFormat;
      listViewItem.Text = (this.Column.DataType == DataTypes.Boolean ? conditionalFormat.Operator.ToDisplayName().Replace("%Operand", DropDownManager.BooleanToDropDownValue(false).ToString<DropDownManager.DropDownValue>()) : conditionalFormat.Operator.ToDisplayName().Replace("%Operand", this.DataTypeHandler.OutputToString(conditionalFormat.Value).ToString()));
      listViewItem.ForeColor = Color.Red;
      listViewItem.BackColor = Color.Empty;
      this.listCondition.Items.Add(listViewItem);
    }

    /// <summary>
    /// Always returns Cancel; callers ignore the result.
    /// </summary>
    private DialogResult ControlSetFocus(Control Ctl, string message)
    {
      // The message is shown before the focus moves, so the faulty editor is active once the box
      // closes.
      MessageBoxHH.Show(message, "", MsgBoxHH.MsgBoxButtons.OK, MsgBoxHH.MsgBoxIcon.Info);
      Ctl.Focus();
      return DialogResult.Cancel;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Wires button_Click to the list, edit and dialog buttons and button1_Click to cmdÜbernehmen;
    /// button1 gets no handler. listCondition's SelectedIndexChanged is attached only in OnLoad.
    /// The list's single column header is read from resources through ResxColumnHeader.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (ConditionalFormatForm));
      this.panel = new System.Windows.Forms.Panel();
      this.tabControl = new System.Windows.Forms.TabControl();
      this.tabFormat = new System.Windows.Forms.TabPage();
      this.dtDatum = new DateTimebox();
      this.cboBool = new Combobox();
      this.fraStandards = new System.Windows.Forms.GroupBox();
      this.panelStandards = new System.Windows.Forms.Panel();
      this.cmdÜbernehmen = new BraraRio.CtrlLib.Button();

      this.label8 = new BraraRio.CtrlLib.Label();
      this.cboStandards = new Combobox();
      this.fraBedingungen = new System.Windows.Forms.GroupBox();
      this.panelBedingungen = new System.Windows.Forms.Panel();
      this.cmdDown = new BraraRio.CtrlLib.Button();
      this.cmdUp = new BraraRio.CtrlLib.Button();
      this.cmdRemove = new BraraRio.CtrlLib.Button();
      this.listCondition = new System.Windows.Forms.ListView();
      this.fraBearbeiten = new System.Windows.Forms.GroupBox();
      this.panelBearbeiten = new System.Windows.Forms.Panel();
      this.tsWert = new TimeSpanUpDown();
      this.numWert = new BraraRio.CtrlLib.NumericUpDown();
      this.chkStrikeout = new Checkbox();
      this.cmdAddNew = new BraraRio.CtrlLib.Button();
      this.lblNoData = new BraraRio.CtrlLib.Label();
      this.colorBackground = new ColorPickerSmall();
      this.label6 = new BraraRio.CtrlLib.Label();
      this.colorForeground = new ColorPickerSmall();
      this.label7 = new BraraRio.CtrlLib.Label();
      this.chkBold = new Checkbox();
      this.chkItalic = new Checkbox();
      this.separator1 = new Separator();
      this.lblVorschau = new BraraRio.CtrlLib.Label();
      this.label5 = new BraraRio.CtrlLib.Label();
      this.cboOperator = new Combobox();
      this.label4 = new BraraRio.CtrlLib.Label();
      this.txtWert = new Textbox();
      this.extError = new ErrorExtender(this.components);
      this.panel1 = new System.Windows.Forms.Panel();
      this.button1 = new BraraRio.CtrlLib.Button();
      this.butHelp = new System.Windows.Forms.Button();
      this.butCancel = new System.Windows.Forms.Button();
      this.butOK = new System.Windows.Forms.Button();
      this.panel.SuspendLayout();
      this.tabControl.SuspendLayout();
      this.tabFormat.SuspendLayout();
      this.fraStandards.SuspendLayout();
      this.panelStandards.SuspendLayout();
      this.fraBedingungen.SuspendLayout();
      this.panelBedingungen.SuspendLayout();
      this.fraBearbeiten.SuspendLayout();
      this.panelBearbeiten.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      componentResourceManager.ApplyResources(this.panel, "panel");
      this.panel.Controls.Add(this.tabControl);
      this.panel.Controls.Add(this.panel1);
      componentResourceManager.ApplyResources(this.tabControl, "tabControl");
      this.tabControl.Controls.Add(this.tabFormat);
      this.tabControl.Multiline = true;
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      componentResourceManager.ApplyResources(this.tabFormat, "tabFormat");
      this.tabFormat.Controls.Add(this.dtDatum);
      this.tabFormat.Controls.Add(this.cboBool);
      this.tabFormat.Controls.Add(this.fraStandards);
      this.tabFormat.Controls.Add(this.fraBedingungen);
      this.tabFormat.Controls.Add(this.fraBearbeiten);
      this.tabFormat.Name = "tabFormat";
      this.tabFormat.UseVisualStyleBackColor = true;
      componentResourceManager.ApplyResources(this.dtDatum, "dtDatum");
      this.dtDatum.KeyActionEnter = KeyAction.PerformClick;
      this.dtDatum.NullAllowed = true;
      this.dtDatum.Name = "dtDatum";
      componentResourceManager.ApplyResources(this.cboBool, "cboBool");
      this.cboBool.Items.AddRange(new object[]
      {
        componentResourceManager.GetString("cboBool.Items"),
        componentResourceManager.GetString("cboBool.Items1")
      });
      this.cboBool.KeyActionEnter = KeyAction.PerformClick;
      this.cboBool.Name = "cboBool";
      this.cboBool.ShowImagesInItems = true;
      this.cboBool.UseAppStyling = false;
      componentResourceManager.ApplyResources(this.fraStandards, "fraStandards");
      this.fraStandards.Controls.Add(this.panelStandards);
      this.fraStandards.Name = "fraStandards";
      this.fraStandards.TabStop = false;
      componentResourceManager.ApplyResources(this.panelStandards, "panelStandards");
      this.panelStandards.Controls.Add(this.cmdÜbernehmen);
      this.panelStandards.Controls.Add(this.label8);
      this.panelStandards.Controls.Add(this.cboStandards);
      this.panelStandards.Name = "panelStandards";
      componentResourceManager.ApplyResources(this.cmdÜbernehmen, "cmdÜbernehmen");
      this.cmdÜbernehmen.Name = "cmdÜbernehmen";
      this.cmdÜbernehmen.Click += new EventHandler(this.button1_Click);
      componentResourceManager.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      componentResourceManager.ApplyResources(this.cboStandards, "cboStandards");
      this.cboStandards.Items.AddRange(new object[]
      {
        componentResourceManager.GetString("cboStandards.Items"),
        componentResourceManager.GetString("cboStandards.Items1"),
        componentResourceManager.GetString("cboStandards.Items2"),
        componentResourceManager.GetString("cboStandards.Items3"),
        componentResourceManager.GetString("cboStandards.Items4")
      });
      this.cboStandards.KeyActionEnter = KeyAction.PerformClick;
      this.cboStandards.Name = "cboStandards";
      this.cboStandards.ShowImagesInItems = true;
      componentResourceManager.ApplyResources(this.fraBedingungen, "fraBedingungen");
      this.fraBedingungen.Controls.Add(this.panelBedingungen);
      this.fraBedingungen.Name = "fraBedingungen";
      this.fraBedingungen.TabStop = false;
      componentResourceManager.ApplyResources(this.panelBedingungen, "panelBedingungen");
      this.panelBedingungen.Controls.Add(this.cmdDown);
      this.panelBedingungen.Controls.Add(this.cmdUp);
      this.panelBedingungen.Controls.Add(this.cmdRemove);
      this.panelBedingungen.Controls.Add(this.listCondition);
      this.panelBedingungen.Name = "panelBedingungen";
      componentResourceManager.ApplyResources(this.cmdDown, "cmdDown");
      this.cmdDown.CausesValidation = false;
      this.cmdDown.Name = "cmdDown";
      this.cmdDown.UseVisualStyleBackColor = false;
      this.cmdDown.Click += new EventHandler(this.button_Click);
      componentResourceManager.ApplyResources(this.cmdUp, "cmdUp");
      this.cmdUp.CausesValidation = false;
      this.cmdUp.Name = "cmdUp";
      this.cmdUp.UseVisualStyleBackColor = false;
      this.cmdUp.Click += new EventHandler(this.button_Click);
      componentResourceManager.ApplyResources(this.cmdRemove, "cmdRemove");
      this.cmdRemove.CausesValidation = false;
      this.cmdRemove.Name = "cmdRemove";
      this.cmdRemove.UseVisualStyleBackColor = false;
      this.cmdRemove.Click += new EventHandler(this.button_Click);
      this.listCondition.Columns.AddRange(new ColumnHeader[]
      {
        (ColumnHeader) componentResourceManager.GetObject("listCondition.Columns")
      });
      this.listCondition.FullRowSelect = true;
      this.listCondition.HeaderStyle = ColumnHeaderStyle.None;
      componentResourceManager.ApplyResources(this.listCondition, "listCondition");
      this.listCondition.MultiSelect = false;
      this.listCondition.Name = "listCondition";
      this.listCondition.Sorting = SortOrder.None;
      this.listCondition.UseCompatibleStateImageBehavior = false;
      this.listCondition.View = System.Windows.Forms.View.Details;
      componentResourceManager.ApplyResources(this.fraBearbeiten, "fraBearbeiten");
      this.fraBearbeiten.Controls.Add(this.panelBearbeiten);
      this.fraBearbeiten.Name = "fraBearbeiten";
      this.fraBearbeiten.TabStop = false;
      componentResourceManager.ApplyResources(this.panelBearbeiten, "panelBearbeiten");
      this.panelBearbeiten.Controls.Add(this.tsWert);
      this.panelBearbeiten.Controls.Add(this.numWert);
      this.panelBearbeiten.Controls.Add(this.chkStrikeout);
      this.panelBearbeiten.Controls.Add(this.cmdAddNew);
      this.panelBearbeiten.Controls.Add(this.lblNoData);
      this.panelBearbeiten.Controls.Add(this.colorBackground);
      this.panelBearbeiten.Controls.Add(this.label6);
      this.panelBearbeiten.Controls.Add(this.colorForeground);
      this.panelBearbeiten.Controls.Add(this.label7);
      this.panelBearbeiten.Controls.Add(this.chkBold);
      this.panelBearbeiten.Controls.Add(this.chkItalic);
      this.panelBearbeiten.Controls.Add(this.separator1);
      this.panelBearbeiten.Controls.Add(this.lblVorschau);
      this.panelBearbeiten.Controls.Add(this.label5);
      this.panelBearbeiten.Controls.Add(this.cboOperator);
      this.panelBearbeiten.Controls.Add(this.label4);
      this.panelBearbeiten.Controls.Add(this.txtWert);
      this.panelBearbeiten.Name = "panelBearbeiten";
      componentResourceManager.ApplyResources(this.tsWert, "tsWert");
      this.tsWert.KeyActionEnter = KeyAction.PerformClick;
      this.tsWert.Name = "tsWert";
      componentResourceManager.ApplyResources(this.numWert, "numWert");
      this.numWert.KeyActionEnter = KeyAction.PerformClick;
      this.numWert.Name = "numWert";
      componentResourceManager.ApplyResources(this.chkStrikeout, "chkStrikeout");
      this.chkStrikeout.KeyActionEnter = KeyAction.PerformClick;
      this.chkStrikeout.Name = "chkStrikeout";
      this.chkStrikeout.Serialize = false;
      this.chkStrikeout.CheckedChanged += new EventHandler(this.chkStrikeout_CheckedChanged);
      componentResourceManager.ApplyResources(this.cmdAddNew, "cmdAddNew");
      this.cmdAddNew.Name = "cmdAddNew";
      this.cmdAddNew.UseVisualStyleBackColor = false;
      this.cmdAddNew.Click += new EventHandler(this.button_Click);
      componentResourceManager.ApplyResources(this.lblNoData, "lblNoData");
      this.lblNoData.Name = "lblNoData";
      this.colorBackground.CustomColor = Color.Empty;
      componentResourceManager.ApplyResources(this.colorBackground, "colorBackground");
      this.colorBackground.Items.AddRange(new object[]
      {
        componentResourceManager.GetString("colorBackground.Items"),
        componentResourceManager.GetString("colorBackground.Items1"),
        componentResourceManager.GetString("colorBackground.Items2"),
        componentResourceManager.GetString("colorBackground.Items3"),
        componentResourceManager.GetString("colorBackground.Items4"),
        componentResourceManager.GetString("colorBackground.Items5"),
        componentResourceManager.GetString("colorBackground.Items6"),
        componentResourceManager.GetString("colorBackground.Items7"),
        componentResourceManager.GetString("colorBackground.Items8"),
        componentResourceManager.GetString("colorBackground.Items9"),
        componentResourceManager.GetString("colorBackground.Items10"),
        componentResourceManager.GetString("colorBackground.Items11"),
        componentResourceManager.GetString("colorBackground.Items12"),
        componentResourceManager.GetString("colorBackground.Items13"),
        componentResourceManager.GetString("colorBackground.Items14"),
        componentResourceManager.GetString("colorBackground.Items15")
      });
      this.colorBackground.KeyActionEnter = KeyAction.PerformClick;
      this.colorBackground.KeyActionEsc = KeyAction.PerformClick;
      this.colorBackground.Name = "colorBackground";
      this.colorBackground.SelectedColor = new Color?();
      this.colorBackground.Serialize = false;
      this.colorBackground.UseAppStyling = false;
      this.colorBackground.ColorChanged += new EventHandler(this.colorBackground_ColorChanged);
      componentResourceManager.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      this.colorForeground.CustomColor = Color.Empty;
      componentResourceManager.ApplyResources(this.colorForeground, "colorForeground");
      this.colorForeground.Items.AddRange(new object[]
      {
        componentResourceManager.GetString("colorForeground.Items"),
        componentResourceManager.GetString("colorForeground.Items1"),
        componentResourceManager.GetString("colorForeground.Items2"),
        componentResourceManager.GetString("colorForeground.Items3"),
        componentResourceManager.GetString("colorForeground.Items4"),
        componentResourceManager.GetString("colorForeground.Items5"),
        componentResourceManager.GetString("colorForeground.Items6"),
        componentResourceManager.GetString("colorForeground.Items7"),
        componentResourceManager.GetString("colorForeground.Items8"),
        componentResourceManager.GetString("colorForeground.Items9"),
        componentResourceManager.GetString("colorForeground.Items10"),
        componentResourceManager.GetString("colorForeground.Items11"),
        componentResourceManager.GetString("colorForeground.Items12"),
        componentResourceManager.GetString("colorForeground.Items13"),
        componentResourceManager.GetString("colorForeground.Items14"),
        componentResourceManager.GetString("colorForeground.Items15")
      });
      this.colorForeground.KeyActionEnter = KeyAction.PerformClick;
      this.colorForeground.KeyActionEsc = KeyAction.PerformClick;
      this.colorForeground.Name = "colorForeground";
      this.colorForeground.SelectedColor = new Color?();
      this.colorForeground.Serialize = false;
      this.colorForeground.UseAppStyling = false;
      this.colorForeground.ColorChanged += new EventHandler(this.colorForeground_ColorChanged);
      componentResourceManager.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      componentResourceManager.ApplyResources(this.chkBold, "chkBold");
      this.chkBold.KeyActionEnter = KeyAction.PerformClick;
      this.chkBold.Name = "chkBold";
      this.chkBold.Serialize = false;
      this.chkBold.CheckedChanged += new EventHandler(this.chkBold_CheckedChanged);
      componentResourceManager.ApplyResources(this.chkItalic, "chkItalic");
      this.chkItalic.KeyActionEnter = KeyAction.PerformClick;
      this.chkItalic.Name = "chkItalic";
      this.chkItalic.Serialize = false;
      this.chkItalic.CheckedChanged += new EventHandler(this.chkItalic_CheckedChanged);
      componentResourceManager.ApplyResources(this.separator1, "separator1");
      this.separator1.ForeColor = Color.Black;
      this.separator1.Name = "separator1";
      this.lblVorschau.BorderStyle = BorderStyle.FixedSingle;
      componentResourceManager.ApplyResources(this.lblVorschau, "lblVorschau");
      this.lblVorschau.Name = "lblVorschau";
      componentResourceManager.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      componentResourceManager.ApplyResources(this.cboOperator, "cboOperator");
      this.cboOperator.KeyActionEnter = KeyAction.PerformClick;
      this.cboOperator.Name = "cboOperator";
      this.cboOperator.ShowImagesInItems = true;
      this.cboOperator.SelectedIndexChanged += new EventHandler(this.cboOperator_SelectedIndexChanged);
      componentResourceManager.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      componentResourceManager.ApplyResources(this.txtWert, "txtWert");
      this.txtWert.KeyActionEnter = KeyAction.PerformClick;
      this.txtWert.Name = "txtWert";
      this.extError.BlinkStyle = ErrorBlinkStyle.NeverBlink;
      this.extError.ContainerControl = this;
      componentResourceManager.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.button1);
      this.panel1.Controls.Add(this.butHelp);
      this.panel1.Controls.Add(this.butCancel);
      this.panel1.Controls.Add(this.butOK);
      this.panel1.Name = "panel1";
      componentResourceManager.ApplyResources(this.button1, "button1");
      this.button1.Name = "button1";
      this.butHelp.BackColor = Color.Honeydew;
      componentResourceManager.ApplyResources(this.butHelp, "butHelp");
      this.butHelp.Name = "butHelp";
      this.butHelp.UseVisualStyleBackColor = false;
      this.butHelp.Click += new EventHandler(this.button_Click);
      componentResourceManager.ApplyResources(this.butCancel, "butCancel");
      this.butCancel.Name = "butCancel";
      this.butCancel.Click += new EventHandler(this.button_Click);
      componentResourceManager.ApplyResources(this.butOK, "butOK");
      this.butOK.Name = "butOK";
      this.butOK.Click += new EventHandler(this.button_Click);
      componentResourceManager.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.panel);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.HelpButton = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ConditionalFormatForm";
      this.panel.ResumeLayout(false);
      this.tabControl.ResumeLayout(false);
      this.tabFormat.ResumeLayout(false);
      this.fraStandards.ResumeLayout(false);
      this.panelStandards.ResumeLayout(false);
      this.fraBedingungen.ResumeLayout(false);
      this.panelBedingungen.ResumeLayout(false);
      this.fraBearbeiten.ResumeLayout(false);
      this.panelBearbeiten.ResumeLayout(false);
      this.panelBearbeiten.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }

  /// <summary>
  /// Spaltenkopf aus einer .resx (listCondition.Columns): der Text "Überschrift, Breite" wird über
  /// den Konverter zum ColumnHeader, den InitializeComponent aus den Ressourcen liest.
  /// </summary>
  [TypeConverter(typeof(ResxColumnHeader.Converter))]
  internal class ResxColumnHeader : ColumnHeader
  {
    /// <summary>
    /// Lets the resource reader build the list's column header from a plain string entry.
    /// </summary>
    internal class Converter : TypeConverter
    {
      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      {
        // Only strings are accepted; any other source type is refused.
        return sourceType == typeof(string);
      }

      public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
      {
        // For example "Name, 200" gives Text "Name" and Width 200, because int.Parse accepts the
        // leading space. Text without a comma has no second part, so indexing teile[1] throws.
        string[] teile = ((string)value).Split(',');
        return new ResxColumnHeader { Text = teile[0].Trim(), Width = int.Parse(teile[1], CultureInfo.InvariantCulture) };
      }
    }
  }
}
