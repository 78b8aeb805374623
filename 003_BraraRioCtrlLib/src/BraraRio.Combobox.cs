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
    /// <summary>
    /// Drop-down list adding validation, hint text, tooltip and an extended search over a
    /// DataTable.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class Combobox : ComboBox
    {
        #region Events
        public event EventHandler ValueCorrected;
        public event EventHandler ValueInvalide;
        /// <summary>
        /// Declared with new, hiding the base SelectedValueChanged event for callers using the
        /// Combobox type.
        /// </summary>
        public new event EventHandler SelectedValueChanged;
        #endregion
        #region Private Vars
        private bool _handleCreated;
        private string _tipText;
        private string _cueBanner;
        private ErrorController _errControl;
        private IButtonControl _defaultBtn;
        private ComboboxSettings _settings;
        private int _lastListIndex;
        private string _lastValidValue;
        private string _lastValue;
        private DataTable _dataTable;
        private bool _currentlyInList;
        private bool _focusEnter;
        private bool _isValidated;
        private bool _shownSuggenstionList;
        #endregion
        #region Construction & Destruction
        public Combobox()
        {
        }
        protected override void Dispose(bool disposing)
        {
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Hidden and not serialized; the extended-search properties below reach it through
        /// Settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ComboboxSettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// NoInlining keeps this method as its own frame rather than folded into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ValidateInput()
        {
        }

        public ErrorController Error
        {
            get { return _errControl; }
        }

        /// <summary>
        /// NoInlining as with ValidateInput; derived classes may override this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Validate()
        {
        }
        /// <summary>
        /// Reads and writes Settings directly, so Settings must be non-null before this is used.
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

        /// <summary>
        /// Stored in Settings, like the extended-search values, not on the control itself.
        /// </summary>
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
            set { _tipText = value; }
        }

        /// <summary>
        /// Forwards to the error controller target, so _errControl and its Target must exist before
        /// this is read or set.
        /// </summary>
        [Category("Behavior")]
        [Description("Legt fest, ob eine Eingabe zwingend erfolgen muss.")]
        public bool Required
        {
            get { return _errControl.Target.Required; }
            set { _errControl.Target.Required = value; }
        }
        [Category("Behavior")]
        [DefaultValue("")]
        [Description("Legt den Text fest der angezeigt wird wenn string null ist.")]
        public string CueBanner
        {
            get { return _cueBanner; }
            // SetCueText runs before the field is stored, so inside it _cueBanner still holds the
            // previous value.
            set
            {
                SetCueText(value);
                _cueBanner = value;
            }
        }
        #region Will be removed
        /// <summary>
        /// Hidden from designer, editor and serialization; it always reports SuggestAppend and
        /// ignores assignments.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Description("Ruft eine Option ab, die die Funktionsweise der automatischen Vervollständigung für die System.Windows.Forms.ComboBox steuert, oder legt diese fest.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AutoCompleteMode AutoCompleteMode
        {
            get { return AutoCompleteMode.SuggestAppend; }
            set { }
        }
        /// <summary>
        /// Always reports ListItems; the assigned value is discarded.
        /// </summary>
        [Browsable(false)]
        [Description("Ruft einen Wert ab, der die Quelle der vollständigen für die automatische Vervollständigung verwendeten Zeichenfolgen angibt, oder legt diesen fest.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AutoCompleteSource AutoCompleteSource
        {
            get { return AutoCompleteSource.ListItems; }
            set { }
        }
        /// <summary>
        /// Always returns null and ignores assignments, so a custom source cannot be supplied.
        /// </summary>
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
        /// <summary>
        /// Always reports true while DefaultValue claims false, so the designer sees it as changed
        /// from the default.
        /// </summary>
        [DefaultValue(false)]
        public bool FormattingEnabled
        {
            get { return true; }
            set { }
        }
        /// <summary>
        /// Forwards to the error controller target like Required.
        /// </summary>
        [Description("Stellt die Error-Farbe AB.")]
        [DefaultValue(false)]
        public bool NoErrorColor
        {
            get { return _errControl.Target.NoErrorColor; }
            set { _errControl.Target.NoErrorColor = value; }
        }
        /// <summary>
        /// Forwards to the error controller target; it has no field on this control.
        /// </summary>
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
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
        }
        protected override void OnHandleCreated(EventArgs e)
        {
        }
        protected override void OnTextChanged(EventArgs e)
        {
        }
        protected override void OnEnter(EventArgs e)
        {
        }
        protected override void OnLeave(EventArgs e)
        {
        }
        protected override void OnValidating(CancelEventArgs e)
        {
        }

        protected override void OnSelectedItemChanged(EventArgs e)
        {
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
        }
        protected override void OnDropDown(EventArgs e)
        {
        }
        protected override void OnDropDownClosed(EventArgs e)
        {
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }
        protected override void OnResize(EventArgs e)
        {
        }
        protected void SetTooltip(string tipText)
        {
        }
        private void SetCueText(string cueBanner)
        {
        }
        /// <summary>
        /// Returns true for every input.
        /// </summary>
        public bool ValidateUserInput()
        {
            return true;
        }
        private void _settings_SettingsChanged(object sender,EventArgs e)
        {
        }
        #endregion
    }
    #endregion
}
