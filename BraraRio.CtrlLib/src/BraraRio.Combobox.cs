/*
 * Extends the standard ComboBox so that its text is checked against the list items and, failing
 * that, against an optional lookup table, with the result shown through an ErrorController and the
 * background colour. Validation runs when an item is selected, when Enter is pressed with the
 * drop-down closed, from ValidateInput, and from the Validating event while the text is not
 * already marked valid. Text changes clear that mark unless the text equals the selected item. A
 * ComboboxSettings object supplies the auto-complete mode and the lookup columns. The tooltip, cue
 * banner and settings need a window handle, so they are stored and applied again once the handle
 * exists.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using BraraRio;

namespace BraraRio.CtrlLib
{
    #region BraraRio.Combobox
    [ToolboxBitmap(typeof(ComboBox))]
    public partial class Combobox : ComboBox
    {
        #region Events
        /// <summary>
        /// Raised when validation replaces the text, either with the last valid value or with a
        /// result found by the extended search.
        /// </summary>
        public event EventHandler ValueCorrected;
        /// <summary>
        /// Raised when Validate leaves an error on the control because no correction was possible.
        /// </summary>
        public event EventHandler ValueInvalide;
        /// <summary>
        /// Hides the base event; it is raised from OnSelectedValueChanged after the base handling
        /// has run.
        /// </summary>
        public new event EventHandler SelectedValueChanged;
        #endregion
        #region Private Vars
        /// <summary>
        /// Set in OnHandleCreated; until then the ToolTip and CueBanner setters only store their
        /// values.
        /// </summary>
        private bool _handleCreated;
        private string _tipText;
        private string _cueBanner;
        private ErrorController _errControl;
        private IButtonControl _defaultBtn;
        private ComboboxSettings _settings;
        /// <summary>
        /// Starts at -1 (no selection) and follows every SelectedIndex change.
        /// </summary>
        private int _lastListIndex;
        /// <summary>
        /// Text at the last successful validation; it stays null until the first success, so
        /// SetLastValidValueOnFailed has nothing to restore before then.
        /// </summary>
        private string _lastValidValue;
        /// <summary>
        /// Text on entering the field, which Escape restores.
        /// </summary>
        private string _lastValue;
        private DataTable _dataTable;
        private bool _currentlyInList;
        private bool _focusEnter;
        /// <summary>
        /// When true, OnValidating skips Validate; OnTextChanged and Validate keep it current.
        /// </summary>
        private bool _isValidated;
        /// <summary>
        /// True while the drop-down is open, so that Enter picks an item there instead of
        /// validating.
        /// </summary>
        private bool _shownSuggenstionList;
        #endregion
        #region Construction & Destruction
        public Combobox()
        {
            _errControl = new ErrorController(this);
            _settings = new ComboboxSettings();
            _settings.SettingsChanged += _settings_SettingsChanged;
            // -1 matches the empty selection of a new combo box.
            _lastListIndex = -1;
        }
        /// <summary>
        /// Die Dialoge setzen BackColor = Transparent (wie der Container); Eingabefeld und Liste behalten
        /// dann den Fensterhintergrund, denn eine ComboBox kann nicht durchsichtig sein.
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get { return base.BackColor; }
            // For example, Color.Transparent has A = 0 and is not empty, so it becomes
            // SystemColors.Window; Color.Empty passes through unchanged.
            set { base.BackColor = value.A < 255 && !value.IsEmpty ? System.Drawing.SystemColors.Window : value; }
        }
        protected override void Dispose(bool disposing)
        {
            // The settings object is disposed only on an explicit Dispose, not from the finalizer.
            if (disposing)
                _settings.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region Public Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ComboboxSettings Settings
        {
            get { return _settings; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ValidateInput()
        {
            // Public entry point for the protected, overridable Validate.
            Validate();
        }

        public ErrorController Error
        {
            get { return _errControl; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Validate()
        {
            if (DesignMode)
                return;
            // ValidateUserInput may already change the text or selection before the result is
            // known.
            _isValidated = ValidateUserInput();
            if (_isValidated)
            {
                // The untrimmed text is kept, as it was shown when it passed.
                _lastValidValue = Text;
                _errControl.SetError(null, ErrorTypes.None);
            }
            else if (SetLastValidValueOnFailed && _lastValidValue != null)
            {
                // The last valid value comes back; the input counts as corrected.
                Text = _lastValidValue;
                // The restored value is treated as valid without being checked again.
                _isValidated = true;
                _errControl.SetError(null, ErrorTypes.None);
                ValueCorrected?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                // Whitespace-only text gets the required message; any other text gets the
                // not-in-list message.
                _errControl.SetError(Text.Trim() == "" ? "Angabe erforderlich!" : "Wert ist nicht in der Liste.", ErrorTypes.Error);
                ValueInvalide?.Invoke(this, EventArgs.Empty);
            }
            // Valid input, or NoErrorColor, gives the normal or disabled colour depending on
            // Enabled; only invalid input with error colouring on gets COLORERROR.
            BackColor = _isValidated || NoErrorColor ? (Enabled ? Helpers.COLORNORMAL : Helpers.COLORDISABLED) : Helpers.COLORERROR;
        }
        /// <summary>
        /// The three extended-search properties only forward to Settings, where ValidateUserInput
        /// reads them.
        /// </summary>
        [DefaultValue(null)]
        public string ExtendedSearch_SearchColumn
        {
            get { return Settings.ExtendedSearchColumn; }
            set { Settings.ExtendedSearchColumn = value; }
        }
        [DefaultValue(null)]
        public string ExtendedSearch_ResultColumn
        {
            get { return Settings.ResultColumn; }
            set { Settings.ResultColumn = value; }
        }
        [DefaultValue(null)]
        public DataTable ExtendedSearch_DataTable
        {
            get { return Settings.ExtendedSearchDataTable; }
            set { Settings.ExtendedSearchDataTable = value; }
        }

        public bool ValidateSelectedValue
        {
            get { return Settings.ValidateSelectedValue; }
            set { Settings.ValidateSelectedValue = value; }
        }

        [DefaultValue("")]
        [Category("Appearance")]
        [Description("Setzen des ToolTips für das Eingabecontrol.")]
        public string ToolTip
        {
            get { return _tipText; }
            // The text is always stored; without a handle it is applied later in OnHandleCreated.
            set { _tipText = value; if (_handleCreated) SetTooltip(value); }
        }

        [Category("Behavior")]
        [Description("Legt fest, ob eine Eingabe zwingend erfolgen muss.")]
        public bool Required
        {
            // Stored on the error controller's target; ValidateUserInput reads it to decide
            // whether empty text passes.
            get { return _errControl.Target.Required; }
            set { _errControl.Target.Required = value; }
        }
        [Category("Behavior")]
        [DefaultValue("")]
        [Description("Legt den Text fest der angezeigt wird wenn string null ist.")]
        public string CueBanner
        {
            get { return _cueBanner; }
            set
            {
                // SetCueText sends the message only when a handle exists; otherwise
                // OnHandleCreated sends the stored value.
                SetCueText(value);
                _cueBanner = value;
            }
        }
        #region Will be removed
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Ruft eine Option ab, die die Funktionsweise der automatischen Vervollständigung für die System.Windows.Forms.ComboBox steuert, oder legt diese fest.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AutoCompleteMode AutoCompleteMode
        {
            // The getter always reports SuggestAppend and the setter ignores its value; the mode
            // actually used comes from Settings through _settings_SettingsChanged.
            get { return AutoCompleteMode.SuggestAppend; }
            set { }
        }
        [Browsable(false)]
        [Description("Ruft einen Wert ab, der die Quelle der vollständigen für die automatische Vervollständigung verwendeten Zeichenfolgen angibt, oder legt diesen fest.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AutoCompleteSource AutoCompleteSource
        {
            get { return AutoCompleteSource.ListItems; }
            set { }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Description("Ruft eine benutzerdefinierte System.Collections.Specialized.StringCollection ab, die verwendet werden soll, wenn die System.Windows.Forms.ComboBox.AutoCompleteSource-Eigenschaft auf CustomSource festgelegt ist, oder legt diese fest.")]
        public AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get { return null; }
            set { }
        }
        #endregion
        [DefaultValue(false)]
        public bool FormattingEnabled
        {
            // Always reports true; assignments are ignored.
            get { return true; }
            set { }
        }
        [Description("Stellt die Error-Farbe AB.")]
        [DefaultValue(false)]
        public bool NoErrorColor
        {
            get { return _errControl.Target.NoErrorColor; }
            set { _errControl.Target.NoErrorColor = value; }
        }
        [DefaultValue(false)]
        [Description("Setzt im Fehlerfall den zuletzt gültigen Wert zurück.")]
        public bool SetLastValidValueOnFailed
        {
            get { return _errControl.Target.SetLastValidValueOnFailed; }
            set { _errControl.Target.SetLastValidValueOnFailed = value; }
        }
        #endregion
        #region Protected & Private Methods
        protected override void OnSelectedValueChanged(EventArgs e)
        {
            base.OnSelectedValueChanged(e);
            // Raised after the base handling, so handlers see the new selected value.
            SelectedValueChanged?.Invoke(this, e);
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The flag must be set before the replays below, or SetCueText would send nothing.
            _handleCreated = true;
            // Pushes the auto-complete settings into the base control now that it has a handle.
            _settings_SettingsChanged(_settings, e);
            SetTooltip(_tipText);
            SetCueText(_cueBanner);
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Typed text must be checked again; a choice from the list is valid as it is.
            _isValidated = _currentlyInList = SelectedIndex > -1 && GetItemText(SelectedItem) == Text;
        }
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            _focusEnter = true;
            _lastValue = Text;
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            _focusEnter = false;
        }
        protected override void OnValidating(CancelEventArgs e)
        {
            // Validate runs before the base call, so Validating handlers already see the corrected
            // text and error state.
            if (!_isValidated)
                Validate();
            base.OnValidating(e);
        }

        protected override void OnSelectedItemChanged(EventArgs e)
        {
            base.OnSelectedItemChanged(e);
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            _lastListIndex = SelectedIndex;
            // A cleared selection (-1) is not validated here.
            if (SelectedIndex > -1)
                Validate();
        }
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            _shownSuggenstionList = true;
        }
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            _shownSuggenstionList = false;
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Resets the colour, so any error colour is lost until the next validation.
            BackColor = Enabled ? Helpers.COLORNORMAL : Helpers.COLORDISABLED;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Enter checks the input; Escape returns to the value on entering the field.
            if (e.KeyCode == Keys.Enter && !_shownSuggenstionList)
                Validate();
            else if (e.KeyCode == Keys.Escape && _focusEnter)
                Text = _lastValue;
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }
        protected void SetTooltip(string tipText)
        {
            if (tipText != null)
                _errControl.SetErrorToolTipText(this, tipText);
        }
        private void SetCueText(string cueBanner)
        {
            // CB_SETCUEBANNER: hint text of the edit part while it is empty.
            if (_handleCreated)
                NativeMethods.SendMessage(Handle, 0x1703, 0, cueBanner);
        }
        /// <summary>
        /// Checks the text: an entry of the list is valid; otherwise the extended search looks the text up in
        /// ExtendedSearch_SearchColumn of the table (a unique entry starting with it) and puts the
        /// ExtendedSearch_ResultColumn value in its place (ValueCorrected). Empty text is valid unless Required;
        /// other text only unless ValidateSelectedValue.
        /// </summary>
        public bool ValidateUserInput()
        {
            // Trimmed text is used for every lookup, so whitespace-only input counts as empty.
            string text = Text.Trim();
            if (text == "")
                return !Required;
            // FindStringExact ignores case, so "alpha" finds the item "Alpha".
            int index = FindStringExact(text);
            if (index > -1)
            {
                // Assigning only on a change matters: the assignment calls OnSelectedIndexChanged
                // and Validate again, and that second pass finds the index already set, so the
                // recursion stops there.
                if (SelectedIndex != index)
                    SelectedIndex = index;
                return true;
            }
            DataTable table = Settings.ExtendedSearchDataTable;
            // Without a table or either column, only the final return below applies.
            if (table != null && table.Columns.Contains(Settings.ExtendedSearchColumn) && table.Columns.Contains(Settings.ResultColumn))
            {
                DataRow found = null;
                int count = 0;
                foreach (DataRow row in table.Rows)
                {
                    string value = Convert.ToString(row[Settings.ExtendedSearchColumn]);
                    // An exact match wins at once and discards any prefix matches counted before
                    // it.
                    if (string.Equals(value, text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        found = row;
                        count = 1;
                        break;
                    }
                    // Example: "ab" against rows "abc" and "abd" gives count 2, so nothing is
                    // corrected; against "abc" alone it gives count 1.
                    if (value.StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
                    {
                        found = row;
                        count++;
                    }
                }
                if (count == 1)
                {
                    // The result is selected if it is a list item; otherwise it is written into
                    // the text.
                    string result = Convert.ToString(found[Settings.ResultColumn]);
                    index = FindStringExact(result);
                    if (index > -1)
                        SelectedIndex = index;
                    else
                        Text = result;
                    ValueCorrected?.Invoke(this, EventArgs.Empty);
                    // A result outside the list passes only when ValidateSelectedValue is off.
                    return index > -1 || !ValidateSelectedValue;
                }
            }
            // Unmatched text is valid only when list membership is not enforced.
            return !ValidateSelectedValue;
        }
        private void _settings_SettingsChanged(object sender,EventArgs e)
        {
            base.AutoCompleteMode = _settings.AutoCompleteMode;
            // The source is always the list items; only the mode comes from the settings.
            base.AutoCompleteSource = AutoCompleteSource.ListItems;
        }
        #endregion
    }
    #endregion
}
