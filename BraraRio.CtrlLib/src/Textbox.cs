/*
 * Extends the WinForms single-line TextBox with input casing, per-keystroke character filtering,
 * trimming, regular-expression and required-field validation reported through an ErrorController,
 * a cue banner, tooltips and up to three extra buttons (custom, drop-down, spin). The custom and
 * drop-down buttons are added to the parent's control collection and placed in parent coordinates
 * against the textbox's right edge, while the spin button becomes a child of the textbox.
 * OnHandleCreated creates and attaches them, and OnVisibleChanged syncs the existing ones. Button
 * input goes through private handlers to protected virtual On… methods, which raise the public
 * events. Text changes and focus toggle the buttons: they are hidden while the box has focus or
 * holds non-whitespace text. Validation runs on Enter, on leaving an empty box and when Required
 * changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    ///<summary>
    /// Stellt ein einzeilige Textbox mit erweiterten Eigenschaften bereit, wie:
    /// CueBanner bzw. CueText (Eingabehilfe), ToolTips und ShowDropDown
    /// </summary>
    [ToolboxBitmapAttribute(typeof(System.Windows.Forms.TextBox))]
    public partial class Textbox : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Hilfsklasse zur Unterstützung der Extension Methods
        /// </summary>
        public static class Extension
        {
            #region Events
            /// <summary>
            /// Static events, so one subscription observes every Textbox; the sender passed is the
            /// textbox concerned.
            /// </summary>
            public static event EventHandler Added = null;
            public static event EventHandler Removed = null;
            public static event EventHandler HandleCreated = null;
            public static event EventHandler HandleDestroyed = null;
            public static event EventHandler Disposed = null;
            public static event EventHandler TextChanged = null;
            public static event KeyEventHandler KeyDown = null;
            public static event KeyEventHandler KeyUp = null;
            public static event KeyPressEventHandler KeyPress = null;
            public static event MouseEventHandler MouseClick = null;
            public static event MouseEventHandler MouseDown = null;
            public static event MouseEventHandler MouseUp = null;
            public static event EventHandler LostFocus = null;
            public static event EventHandler GotFocus = null;
            public static event EventHandler VisibleChanged = null;
            #endregion

            #region Internal Methods
            /// <summary>
            /// Called from OnHandleCreated once a parent exists; raises Added and then the listed
            /// events in a fixed order with the textbox as sender, passing null args for the
            /// keyboard, mouse and VisibleChanged events, so handlers must not dereference those
            /// arguments.
            /// </summary>
            internal static void Add(Textbox textBox)
            {
                Textbox.Extension.Added?.Invoke(textBox, EventArgs.Empty);
                Textbox.Extension.TextChanged?.Invoke(textBox, EventArgs.Empty);
                Textbox.Extension.KeyDown?.Invoke(textBox, (KeyEventArgs)null);
                Textbox.Extension.KeyUp?.Invoke(textBox, (KeyEventArgs)null);
                Textbox.Extension.KeyPress?.Invoke(textBox, (KeyPressEventArgs)null);
                Textbox.Extension.MouseClick?.Invoke(textBox, (MouseEventArgs)null);
                Textbox.Extension.MouseDown?.Invoke(textBox, (MouseEventArgs)null);
                Textbox.Extension.MouseUp?.Invoke(textBox, (MouseEventArgs)null);
                Textbox.Extension.LostFocus?.Invoke(textBox, EventArgs.Empty);
                Textbox.Extension.GotFocus?.Invoke(textBox, EventArgs.Empty);
                Textbox.Extension.VisibleChanged?.Invoke(textBox, (EventArgs)null);
            }
            /// <summary>
            /// Raises the handle, dispose and removal events in this order; only Disposed and
            /// Removed receive EventArgs.Empty, the others get null.
            /// </summary>
            internal static void Remove(Textbox textBox)
            {
                Textbox.Extension.HandleCreated?.Invoke(textBox, (EventArgs)null);
                Textbox.Extension.HandleDestroyed?.Invoke(textBox, (EventArgs)null);
                Textbox.Extension.Disposed?.Invoke(textBox, EventArgs.Empty);
                Textbox.Extension.Removed?.Invoke(textBox, EventArgs.Empty);
            }
            #endregion
        }

        /// <summary>
        /// Definiert die zur Auswahl stehenden Eingabemodi:
        /// Normal, ToLower, ToUpper.
        /// </summary>
        public enum InputTypes
        {
            /// <summary>
            /// Eine einfache Zeichenkette.
            /// </summary>
            Normal,
            /// <summary>
            /// Die Zeichenkette wird in der Eingabe in Kleinbuchstaben umgewandelt.
            /// </summary>
            ToLower,
            /// <summary>
            /// Die Zeichenkette wird in der Eingabe in Großbuchstaben umgewandelt.
            /// </summary>
            ToUpper,
            /// <summary>
            /// Keine Texteingabe (z.B. NumericUpDown, der nur Zahlen annimmt).
            /// </summary>
            None,
            /// <summary>
            /// Text in festem Format (z.B. TimeSpanUpDown).
            /// </summary>
            Text
        }

        #region Deklarationen

        /// <summary>
        /// Delegat zu den Ereignissen der Schaltflächen wie: UpDown, DropDown, CustomButton
        /// </summary>
        public event EventHandler DropDown = null;
        /// <summary>
        /// DownButton and UpButton are raised from the spin button, the CustomButton events from
        /// the custom button, each through its protected virtual raiser.
        /// </summary>
        public event EventHandler DownButton = null;
        public event EventHandler UpButton = null;
        public event MouseEventHandler CustomButtonMouseDown = null;
        public event MouseEventHandler CustomButtonMouseUp = null;
        public event EventHandler CustomButtonClick = null;
        /// <summary>
        /// Eventhandler mit zusätzlichen Property HasError in der EventArgs
        /// </summary>
        public event RegularExpressionValidateHandler RegularExpressionValidated = null;

        /// <summary>
        /// </summary>
        private DropDownButton _dropDownButton;

        /// <summary>
        /// </summary>
        private SpinButton _spinButton;

        /// <summary>
        /// </summary>
        private ErrorController _errControl;
        /// <summary>
        /// Zeigt den RegularExpressions-Validation-Status des Controls an.
        /// </summary>
        public ErrorController Error { get { return (_errControl); } }

        /// <summary>
        /// </summary>
        private Textbox.InputTypes _inputType = InputTypes.Normal;
        /// <summary>
        /// </summary>
        private bool _required = false;
        /// <summary>
        /// </summary>
        private bool _trimText = true;
        /// <summary>
        /// </summary>
        private bool _handleCreated = false;
        /// <summary>
        /// </summary>
        private bool _showDropDown = false;
        /// <summary>
        /// </summary>
        private bool _showSpin = false;
        /// <summary>
        /// </summary>
        private CustomButton _customButton;
        /// <summary>
        /// </summary>
        private bool _customButtonVisible = false;
        /// <summary>
        /// </summary>
        private bool _customButtonEnabled = false;
        /// <summary>
        /// </summary>
        private bool _selectAllFocus = true;
        /// <summary>
        /// </summary>
        private bool _caseSensitive = false;

        /// <summary>
        /// </summary>
        private string _cueBanner = string.Empty;
        /// <summary>
        /// </summary>
        private string _tipText = string.Empty;
        /// <summary>
        /// </summary>
        private string _regEx = string.Empty;
        /// <summary>
        /// </summary>
        private string _validChars = string.Empty;
        /// <summary>
        /// </summary>
        private string _validText = string.Empty;
        /// <summary>
        /// </summary>
        private int _leftMargin;
        /// <summary>
        /// </summary>
        private int _rightMargin;
        /// <summary>
        /// </summary>
        private IButtonControl _defaultBtn;

        /// <summary>
        /// </summary>
        private Color _backColorDefault;
        /// <summary>
        /// </summary>
        private Color _foreColorDefault;
        #endregion

        #region Konstruktor / Destruktor

        /// <summary>
        /// </summary>
        public Textbox() : base()
        {
            // Double buffering avoids flicker and ResizeRedraw repaints the whole control on every
            // size change.
            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            // Created before any property setter can run, because the Required setter calls
            // Validate, which reports through this controller.
            this._errControl = new ErrorController(this);
        }

        /// <summary>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed buttons are released, and only when disposing; each is first
            // removed from the collection that hosts it, so that collection does not keep a
            // disposed control. The fields are then nulled so that later calls such as
            // OnEnabledChanged skip them.
            if (disposing)
            {
                if (this._customButton != null)
                {
                    if (this._customButton.Parent != null)
                    {
                        this._customButton.Parent.Controls.Remove(this._customButton);
                    }
                    this._customButton.Dispose();
                    this._customButton = null;
                }
                if (_dropDownButton != null)
                {
                    if (_dropDownButton.Parent != null)
                    {
                        _dropDownButton.Parent.Controls.Remove(_dropDownButton);
                    }
                    _dropDownButton.Dispose();
                    _dropDownButton = null;
                }
                if (_spinButton != null)
                {
                    if (_spinButton.Parent != null)
                    {
                        _spinButton.Parent.Controls.Remove(_spinButton);
                    }
                    _spinButton.Dispose();
                    _spinButton = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Maximale Anzeige der Zeilen.
        /// </summary>
        [DefaultValue(0)]
        [Category("Behavior")]
        [Description("Maximale Anzahl von Zeilen.")]
        public int MaxLines
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// </summary>
        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("Flag, ob beim Enter der komplette Text markiert ist.")]
        public bool SelectAllOnFocus
        {
            // Read by OnEnter to decide whether the whole text is selected on focus.
            get { return _selectAllFocus; }
            set
            {
                _selectAllFocus = value;
            }
        }

        #region UI Controls

        /// <summary>
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Anzeigen der Custom-Schaltfläche zum Ausführen beliebiger Aktion")]
        public bool CustomButtonVisible
        {
            get { return (_customButtonVisible); }
            set
            {
                // Remembers whether the button was already visible and present, so PerformLayout
                // runs only on a change to visible; e.g. false→true with a button gives b=false
                // and triggers layout, while true→true leaves b=true and skips it.
                bool b = (_customButtonVisible && _customButton != null);
                _customButtonVisible = value;
                if (_customButton != null) _customButton.Visible = value;
                if (_customButtonVisible && _customButton != null) _customButton.Invalidate();
                // The button is created lazily the first time it is made visible.
                if (_customButtonVisible && _customButton == null) _customButton = NewCustomButton();
                // Attached to the parent right away when one is known; otherwise OnVisibleChanged
                // or OnHandleCreated attaches it later.
                if (_customButtonVisible && _customButton.Parent == null && Parent != null) Parent.Controls.Add(_customButton);
                if (!_customButtonVisible && _customButton != null) _customButton.Visible = false;
                if ((_customButtonVisible && _customButton != null) && (_customButtonVisible != b) && Parent != null) Parent.PerformLayout();
            }
        }

        /// <summary>
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Aktivieren / Deaktivieren der Custom-Schaltfläche ")]
        public bool CustomButtonEnabled
        {
            get { return (_customButtonEnabled); }
            set
            {
                _customButtonEnabled = value;
                // OnEnabledChanged later overwrites the button's Enabled with the textbox's own
                // Enabled state.
                if (_customButton != null) _customButton.Enabled = value;
            }
        }

        /// <summary>
        /// Legt das Image der custom-Schaltfläche fest
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(null)]
        [Description("Button Image")]
        public Image CustomButtonImage
        {
            get
            {
                if (_customButton != null) return (_customButton.Image);
                return (null);
            }
            set
            {
                // A null image is ignored, so the image cannot be cleared through this property.
                // The button is made if it does not exist yet, as the designer sets the image first.
                if (value == null) return;
                if (_customButton == null) _customButton = NewCustomButton();
                _customButton.Image = value;
            }
        }

        /// <summary>
        /// Tooltipp für die Custom-Schaltfläche
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        [Description("Tooltip für die Custom-Schaltfläche ")]
        public string CustomButtonToolTip
        {
            get
            {
                // Without a button there is no tooltip, so an empty string is returned.
                if (_customButton != null) return (this.GetToolTip(_customButton));
                return (string.Empty);
            }
            set
            {
                // A null tooltip is ignored; the button is created if needed so the tooltip can be
                // attached before it is ever shown.
                if (value == null) return;
                if (_customButton == null) _customButton = NewCustomButton();
                SetTooltip(_customButton, value);
                if (_customButton != null) _customButton.Refresh();
            }
        }

        /// <summary>
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Anzeigen der DropDown-Schaltfläche zum Aufrufen des integrierten Taschenrechners.")]
        public bool ShowDropDown
        {
            get { return (_showDropDown); }
            set
            {
                // Only the flag is stored; the drop-down button itself is created in
                // OnHandleCreated when this is true, so setting it after the handle exists does
                // not create the button.
                _showDropDown = value;
            }
        }

        /// <summary>
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Anzeigen der UpDown-Schaltfläche.")]
        public bool ShowSpin
        {
            get { return (_showSpin); }
            set
            {
                // Only the flag is stored; the spin button is created and positioned in
                // OnHandleCreated when this is true.
                _showSpin = value;
            }
        }
        #endregion

        #region ToolTip

        /// <summary>
        /// </summary>
        [Category("Appearance"), DefaultValue("")]
        [Description("Setzen des ToolTips für das Eingabecontrol.")]
        public string ToolTip
        {
            get { return _tipText; }
            set
            {
                // The text is kept for the getter and applied to the textbox through the ToolTip
                // component it shares with the buttons.
                _tipText = value;
                SetTooltip(this, value);
            }
        }

        #endregion

        #region Behavoir Properties

        /// <summary>
        /// </summary>
        [Description("Legt fest, ob eine Eingabe zwingend erfolgen muss.")]
        [Category("Behavior")]
        public bool Required
        {
            get { return (_required); }
            set
            {
                // Revalidates at once, so e.g. switching this on for an empty box reports "Angabe
                // erforderlich!" unless in design mode or initialisation.
                _required = value;
                Validate();
            }
        }

        /// <summary>
        /// </summary>
        [Description("Legt fest, ob die Whitespaces am Anfang und Ende getrimmt werden sollen.")]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool TrimText
        {
            get { return (_trimText); }
            set { _trimText = value; }
        }

        /// <summary>
        /// </summary>
        [Category("Behavior"), DefaultValue("")]
        [Description("Legt den Text fest der angezeigt wird wenn string null ist.")]
        public string CueBanner
        {
            get { return _cueBanner; }
            set
            {
                // SetCueText has no effect before the handle exists; OnHandleCreated applies the
                // stored banner again.
                _cueBanner = value;
                SetCueText(value);
            }
        }

        /// <summary>
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(typeof(InputTypes), "Normal")]
        [Description("Legt den Eingabemodus für das Control fest.")]
        public InputTypes InputType
        {
            get { return (_inputType); }
            set
            {
                _inputType = value;
                // ToLower and ToUpper map to the base CharacterCasing; Normal, None and Text all
                // use Normal casing.
                switch (value)
                {
                    case InputTypes.ToLower:
                        base.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
                        break;
                    case InputTypes.ToUpper:
                        base.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                        break;
                    case InputTypes.Normal:
                        base.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
                        break;
                    default:
                        base.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
                        break;
                }
            }
        }

        /// <summary>
        /// </summary>
        [Category("Data"), DefaultValue("")]
        [Description("Angabe einer RegularExpression zur Validierung der Eingabe.")]
        public string RegularExpression
        {
            get { return (_regEx); }
            set { _regEx = value; }
        }

        /// <summary>
        /// </summary>
        [Category("Data"), DefaultValue("")]
        [Description("Legt fest, welche Zeichen bei der Eingabe erlaubt sind.")]
        public string ValidChards
        {
            get { return (_validChars); }
            set { _validChars = value; }
        }

        /// <summary>
        /// </summary>
        [Category("Data"), DefaultValue(false)]
        [Description("Legt fest, ob die Groß-/Kleinschreibung für ValidChards beachtet werden soll.")]
        public bool ValidChardsCaseSensitive
        {
            get { return (_caseSensitive); }
            set { _caseSensitive = value; }
        }

        /// <summary>
        /// </summary>
        [Category("Data")]
        [Description("Legt den Text des Controls fest oder gibt diesen zurück.")]
        public override string Text
        {
            get
            {
                // Trimming happens only in Normal mode with TrimText; e.g. "  ab " is returned as
                // "ab", while in ToUpper mode the raw base text is returned.
                if (_inputType == InputTypes.Normal && TrimText)
                {
                    return (base.Text != null? base.Text.Trim() : base.Text);
                }
                return (base.Text);
            }
            set
            {
                // Null is stored as an empty string, so the getter never sees null from this
                // setter.
                if (value == null) value = string.Empty;
                if (_inputType == InputTypes.Normal && TrimText)
                {
                    base.Text = value.Trim();
                }
                else
                {
                    base.Text = value;
                }
                // In ToLower/ToUpper mode the cased, untrimmed value overwrites the earlier
                // assignment; e.g. ToUpper with " ab " stores " AB ". Each assignment to base.Text
                // can raise TextChanged.
                if (InputType == InputTypes.ToLower)
                {
                    base.Text = value.ToLower();
                }
                else if (InputType == InputTypes.ToUpper)
                {
                    base.Text = value.ToUpper();
                }
                else if (InputType == InputTypes.Normal)
                {
                    // In Normal mode, a CharacterCasing set directly on the base class still wins.
                    if (CharacterCasing == CharacterCasing.Lower)
                    {
                        base.Text = base.Text.ToLower();
                    }
                    else if (CharacterCasing == CharacterCasing.Upper)
                    {
                        base.Text = base.Text.ToUpper();
                    }
                }
            }
        }

        /// <summary>
        /// </summary>
        public override int TextLength
        {
            // Derived from the overridden Text, so leading and trailing whitespace is not counted
            // in Normal mode with TrimText; e.g. "  ab " gives 2. OnEnter uses base.TextLength to
            // select the raw text.
            get { return (Text.Length); }
        }

        #endregion

        #endregion

        #region Ereignisse 

        #region Uebergeordnete Controls

        /// <summary>
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // The base call runs first, so VisibleChanged subscribers see the event before the
            // buttons are adjusted.
            base.OnVisibleChanged(e);
            // Buttons are attached to the parent lazily, whenever the textbox becomes visible with
            // a parent.
            if (Visible)
            {
                if (_customButton != null)
                {
                    // It runs only when the textbox is visible and a button exists.
                    if (_customButton.Parent == null && Parent != null) Parent.Controls.Add(_customButton);
                    _customButton.Visible = _customButtonVisible;
                    _customButton.Enabled = _customButtonEnabled;
                    if (_customButtonVisible)
                    {
                        SetCueText(CueBanner);
                        // The button's right edge is aligned to the textbox's right edge minus
                        // LeftMargin, one pixel below its top; e.g. Right=200, LeftMargin=0,
                        // width=20 gives x=180.
                        _customButton.Location = new Point(this.Right - LeftMargin - _customButton.Width, Location.Y + 1);
                        _customButton.Invalidate();
                        // Puts the button right after the textbox in tab order.
                        _customButton.TabIndex = TabIndex + 1;
                        // The EndInit/BeginInit pair is marshalled to the button's thread when
                        // called from another thread.
                        if (_customButton.InvokeRequired)
                        {
                            _customButton.Invoke(new System.Action(() => { _customButton.EndInit(); _customButton.BeginInit(); }));
                        }
                        else
                        {
                            _customButton.EndInit();
                            _customButton.BeginInit();
                        }
                    }
                }
                else
                {
                    _showDropDown = false;
                    if (_dropDownButton != null) _dropDownButton.Visible = false;
                }

                if (_dropDownButton != null)
                {
                    if (_dropDownButton.Parent == null) Parent.Controls.Add(_dropDownButton);
                    // The drop-down button's visibility follows ShowDropDown each time the textbox
                    // becomes visible.
                    _dropDownButton.Visible = _showDropDown;
                    if (_showDropDown)
                    {
                        // Placed at 23×23 just under the textbox: y = Bottom - 2 overlaps the
                        // textbox by two pixels, and x aligns right edges as for the custom
                        // button.
                        _dropDownButton.Size = GetSizeDropDown();
                        _dropDownButton.Location = new Point(this.Right - LeftMargin - _dropDownButton.Width,
                            Bottom - 2);
                        _dropDownButton.PerformLayout();
                    }
                }
                else
                {
                    _showDropDown = false;
                    if (_dropDownButton != null) _dropDownButton.Visible = false; 
                }
                if (_spinButton != null)
                {
                    if (_spinButton.Parent == null) Parent.Controls.Add(_spinButton);
                    // The spin button's visibility follows ShowSpin.
                    _spinButton.Visible = _showSpin;
                }
                else
                {
                    _showSpin = false;
                    if (_spinButton != null) _spinButton.Visible = false;
                }

            }
        }

        /// <summary>
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            // Buttons are set up only when a parent exists, because the custom and drop-down
            // buttons are hosted in the parent's controls.
            base.OnHandleCreated(e);
            if (Parent != null)
            {
                // Announces the textbox through the static Extension events.
                Textbox.Extension.Add(this);
                // The custom button is created here even when it is not to be shown, so later
                // image, tooltip or visibility settings have an instance to use.
                if (_customButton == null) _customButton = NewCustomButton();
                _customButton.BackColor = Color.FromArgb(242, 240, 228);
                if (_customButtonVisible)
                {
                    _customButton.Visible = _customButtonVisible;
                    _customButton.Enabled = _customButtonEnabled;
                    SetCueText(CueBanner);
                    // Same x rule as in OnVisibleChanged; here the y offset is the textbox's top
                    // without the extra pixel.
                    _customButton.Location = new Point(this.Right - LeftMargin - _customButton.Width, Location.Y);
                    _customButton.DoubleBuffered = true;
                    _customButton.Invalidate();
                    if (!Parent.Controls.Contains(_customButton))
                    {
                        Parent.Controls.Add(this._customButton);
                    }
                    // Added after the textbox, the button lies below it until brought to the front.
                    _customButton.BringToFront();
                    // Places the button right after the textbox in tab order.
                    _customButton.TabIndex = TabIndex + 1;
                    if (_customButton.InvokeRequired)
                    {
                        _customButton.Invoke(new System.Action(() => { _customButton.EndInit(); _customButton.BeginInit(); }));
                    }
                    else
                    {
                        _customButton.EndInit();
                        _customButton.BeginInit();
                    }
                }
                if (_showDropDown)
                {
                    // Created once; its MouseDown raises the DropDown event.
                    if (_dropDownButton == null) { _dropDownButton = new DropDownButton(); _dropDownButton.MouseDown += dropDownButton_MouseDown; }
                    _dropDownButton.Visible = _showDropDown;
                    if (_showDropDown)
                    {
                        _dropDownButton.Size = GetSizeDropDown();
                        _dropDownButton.Location = new Point(this.Right - LeftMargin - _dropDownButton.Width, Bottom - 2);
                        // Like the custom button, the drop-down button lives in the parent's control
                        // collection (its location is in parent coordinates); the spin button is a
                        // child control of the textbox itself.
                        if (!Parent.Controls.Contains(_dropDownButton)) Parent.Controls.Add(_dropDownButton);
                        _dropDownButton.BringToFront();
                        _dropDownButton.PerformLayout();
                    }
                }
                if (_showSpin)
                {
                    // Created once; its up/down events are forwarded to UpButton and DownButton.
                    if (_spinButton == null) { _spinButton = new SpinButton(); _spinButton.UpButton += spinButton_UpButton; _spinButton.DownButton += spinButton_DownButton; }
                    _spinButton.Visible = _showSpin;
                    // Size and position are computed from the textbox's borders before the button
                    // is added as a child control.
                    SetInternalButtonPositions();
                    if (Controls != null && !Controls.Contains(_spinButton)) Controls.Add(_spinButton);
                }

            }
            // Applies the cue banner now that the handle exists, also when there is no parent.
            SetCueText(CueBanner);
            _handleCreated = true;

        }
        #endregion

        #region OnXXXX Methods

        /// <summary>
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // All buttons follow the textbox's Enabled state, overriding CustomButtonEnabled.
            if (_dropDownButton != null) _dropDownButton.Enabled = Enabled;
            if (_spinButton != null) _spinButton.Enabled = Enabled;
            if (_customButton != null) _customButton.Enabled = Enabled;
        }

        /// <summary>
        /// </summary>
        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            // A button stays visible only while the textbox is enabled and not read-only and its
            // flag is set; the drop-down and spin buttons both use the combined
            // ShowDropDown/ShowSpin flag.
            if (_dropDownButton != null) _dropDownButton.Visible = Enabled && !ReadOnly && (_showDropDown || _showSpin);
            if (_spinButton != null) _spinButton.Visible = Enabled && !ReadOnly && (_showDropDown || _showSpin);
            if (_customButton != null) _customButton.Visible = Enabled && !ReadOnly && _customButtonVisible;
            if (ReadOnly)
            {
                // While the control is read-only, the form's AcceptButton is detached, so Enter
                // does not trigger the default button. It is remembered and restored when
                // read-only ends.
                if (_defaultBtn == null && Parent != null)
                {
                    Form f = FindForm();
                    if (f != null)
                    {
                        if (f.AcceptButton != null)
                        {
                            _defaultBtn = f.AcceptButton;
                            f.AcceptButton = null;
                        }
                    }
                }
            }
            else
            {
                if (_defaultBtn != null && Parent != null)
                {
                    Form f = FindForm();
                    if (f != null)
                    {
                        f.AcceptButton = _defaultBtn;
                        _defaultBtn = null;
                    }
                }
            }
            // Repaints so the read-only appearance and button changes show at once.
            Refresh();
        }

        /// <summary>
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            // Whitespace-only text counts as empty: buttons whose show flag is set are shown while
            // the text is empty or blank and hidden as soon as it holds other characters.
            if (!string.IsNullOrWhiteSpace(Text))
            {
                if (_customButton != null && _customButtonVisible)
                {
                    _customButton.Visible = false;
                }
                if (_dropDownButton != null && _showDropDown)
                {
                    _dropDownButton.Visible = false;
                }
                if (_spinButton != null && _showSpin)
                {
                    _spinButton.Visible = false;
                }
            }
            else
            {
                if (_customButton != null && _customButtonVisible)
                {
                    _customButton.Visible = true;
                }
                if (_dropDownButton != null && _showDropDown)
                {
                    _dropDownButton.Visible = true;
                }
                if (_spinButton != null && _showSpin)
                {
                    _spinButton.Visible = true;
                }
            }
            Refresh();
        }

        /// <summary>
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (_selectAllFocus)
            {
                // Posted with BeginInvoke so the selection is made after the current focus
                // handling finishes and is not reset by it; base.TextLength includes the
                // whitespace that the overridden TextLength leaves out.
                BeginInvoke((MethodInvoker)delegate
                {
                    SelectionStart = 0;
                    SelectionLength = base.TextLength;
                });
            }
            // Every configured button is hidden while the textbox has focus.
            if (_customButton != null && _customButtonVisible)
            {
                _customButton.Visible = false;
            }
            if (_dropDownButton != null && _showDropDown)
            {
                _dropDownButton.Visible = false;
            }
            if (_spinButton != null && _showSpin)
            {
                _spinButton.Visible = false;
            }
        }

        /// <summary>
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Buttons come back and validation runs only if the text is empty or blank when focus
            // leaves; non-empty text is not validated here.
            if (string.IsNullOrWhiteSpace(Text))
            {
                if (_customButton != null && _customButtonVisible)
                {
                    _customButton.Visible = true;
                }
                if (_dropDownButton != null && _showDropDown)
                {
                    _dropDownButton.Visible = true;
                }
                if (_spinButton != null && _showSpin)
                {
                    _spinButton.Visible = true;
                }
                Validate();
            }
        }

        /// <summary>
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        /// <summary>
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // Control characters such as Backspace always pass. Otherwise, with ValidChards set, a
            // key not found in the set is swallowed; case-insensitive mode lowercases both sides,
            // so with "ABC" the key 'b' is accepted, but with case sensitivity it is rejected.
            if (!string.IsNullOrEmpty(_validChars) && !char.IsControl(e.KeyChar))
            {
                char keyChar = _caseSensitive ? e.KeyChar : char.ToLower(e.KeyChar);
                string validChars = _caseSensitive ? _validChars : _validChars.ToLower();
                if (!(validChars.IndexOf(keyChar) > -1))
                {
                    e.Handled = true;
                }
            }
            // The casing is applied to the character after filtering; a rejected key stays
            // handled.
            if (InputType == InputTypes.ToLower)
            {
                e.KeyChar = char.ToLower(e.KeyChar);
            }
            else if (InputType == InputTypes.ToUpper)
            {
                e.KeyChar = char.ToUpper(e.KeyChar);
            }
        }

        /// <summary>
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Pressing Enter validates the current input.
            if (e.KeyCode == Keys.Enter)
            {
                ValidateInput();
            }
        }


        /// <summary>
        /// Löst das Ereignis DropDown aus
        /// </summary>
        protected virtual void OnDropDown(EventArgs e)
        {
            // The raisers are protected virtual so derived controls can override them to intercept
            // or extend each button event.
            DropDown?.Invoke(this, e);
        }

        /// <summary>
        /// </summary>
        protected virtual void OnDownButton(EventArgs e)
        {
            DownButton?.Invoke(this, e);
        }

        /// <summary>
        /// </summary>
        protected virtual void OnUpButton(EventArgs e)
        {
            UpButton?.Invoke(this, e);
        }

        /// <summary>
        /// </summary>
        protected virtual void OnCustomButtonMouseDown(MouseEventArgs e)
        {
            CustomButtonMouseDown?.Invoke(this, e);
        }

        /// <summary>
        /// </summary>
        protected virtual void OnCustomButtonMouseUp(MouseEventArgs e)
        {
            CustomButtonMouseUp?.Invoke(this, e);
        }

        /// <summary>
        /// </summary>
        protected virtual void OnCustomButtonClick(EventArgs e)
        {
            CustomButtonClick?.Invoke(this, e);
        }

        #endregion
        #endregion

        #region Private / Protected Methods

        /// <summary>
        /// Validiert die aktuelle Eingabe gegen RegularExpression
        /// </summary>
        public void ValidateInput()
        {
            // Public entry point to the protected Validate.
            Validate();
        }

        /// <summary>
        /// </summary>
        protected virtual void Validate()
        {
            // No validation in the designer.
            if (DesignMode) return;
            // Between BeginInit and EndInit (InitializeComponent) EndInit validates once at the end.
            if (_initialisierung) return;
            // Validation continues only if _eventValidateState is set after this call.
            delRegularExpressionValidate(ref _errControl, this);
            if (!_errControl._eventValidateState) return;

            // Uses the overridden Text (trimmed in Normal mode) with the mode's casing applied,
            // i.e. the same value the user sees.
            string text = Text;
            if (this.InputType == InputTypes.ToUpper) text = text.ToUpper();
            if (this.InputType == InputTypes.ToLower) text = text.ToLower();

            bool regValid = false;
            if (!string.IsNullOrEmpty(_regEx))
            {
                // A new Regex is built on every call; IsMatch succeeds on a match anywhere unless
                // the pattern is anchored, so "\d" accepts "a1".
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(_regEx);
                regValid = reg.IsMatch(text);
            }
            else
            {
                // Without a pattern, validity is taken from IsRegularExpressionChanged, negated.
                regValid = !IsRegularExpressionChanged(this);
            }

            // Empty text is marked only when Required; otherwise an earlier error is cleared.
            if (!string.IsNullOrEmpty(text))
            {
                if (regValid)
                {
                    // Clearing the remembered failure lets the same invalid text be reported again
                    // later; e.g. "x" fails, a second "x" is skipped, "ok" clears it, and "x" is
                    // reported anew.
                    this._validText = string.Empty;
                    this._errControl.SetError(null, ErrorTypes.None);
                }
                else
                {
                    // If the same text already failed, the error is not raised again, so repeated
                    // validation does not re-report it until valid text has cleared it.
                    if(_validText == text) return;
                    this._validText = text;
                    this._errControl.SetError("Stimmt mit RegularExpresssion nicht überein.", ErrorTypes.Error);
                }
            }
            else this._errControl.SetError(_required ? "Angabe erforderlich!" : null, _required ? ErrorTypes.Error : ErrorTypes.None);
        }

        #region Methods

        /// <summary>
        /// </summary>
        public void Insert(int index, string value)
        {
            // Goes through Text, so trimming and casing apply and the index refers to the trimmed
            // text; string.Insert throws when the index is out of range.
            Text = Text.Insert(index, value);
        }

        /// <summary>
        /// </summary>
        public void Remove(int index, int length)
        {
            // Goes through Text, so index and length refer to the trimmed text in Normal mode;
            // string.Remove throws when the range exceeds it.
            Text = Text.Remove(index, length);
        }

        /// <summary>
        /// Überschreibt den vorhandenen Inhalt.
        /// </summary>
        /// <param name="value">wert der im Textfelt eingetragen wird.</param>
        /// <param name="setFocus">setzt den Focus an den Beginn des Textfeldes</param>
        /// <returns>nichts.</returns>
        public void Paste(string value, bool setFocus = false)
        {
            // Replaces the whole content rather than inserting at the caret.
            Text = value;
            if (setFocus)
            {
                // With setFocus the caret is placed at the start with nothing selected, and the
                // view scrolls to it.
                this.Focus();
                Select(0, 0);
                this.SelectionStart = 0;
                this.SelectionLength = 0;
                this.ScrollToCaret();
            }
        }

        /// <summary>
        /// </summary>
        protected void SetTooltip(Control ctrl, string tipText)
        {
            // One ToolTip component serves the textbox and its buttons; GetToolTip reads it back.
            if (_toolTip == null) _toolTip = new ToolTip();
            _toolTip.SetToolTip(ctrl, tipText);
        }

        /// <summary>
        /// </summary>
        private void SetCueText(string cueBanner)
        {
            // Has no effect before the handle exists; OnHandleCreated applies the banner again
            // once it does. A null banner is passed as is, any other is trimmed.
            if (DesignMode || !IsHandleCreated) return;
            // EM_SETCUEBANNER sets the grey hint on this textbox's own handle.
            NativeMethods.SendMessage(base.Handle, NativeMethods.EM_SETCUEBANNER, 0,
                (cueBanner == null ? cueBanner : cueBanner.Trim()));
        }

        #region Internal Methods and Properties

        /// <summary>
        /// </summary>
        private System.Drawing.Size GetSizeDropDown()
        {
            // The drop-down button always gets a fixed 23×23 size.
            System.Drawing.Size size = new Size();
            int height = 23;
            int width = 23;

            size.Width = width;
            size.Height = height;
            return size;
        }

        /// <summary>
        /// </summary>
        private int GetPadding()
        {
            int padding = 4;

            return padding > 0 ? padding : 2;
        }

        /// <summary>
        /// </summary>
        private void SetInternalButtonPositions()
        {
            // The spin button is 20 pixels wide minus the left border and fills the client height
            // between the top and bottom borders, at the right of the client area. E.g. ClientSize
            // 100×20, all borders 1, Bounds.Height 24: size 19×18, x = 100 - 21 = 79, borderHeight
            // = 24 - 20 - 4 = 0, y = 1 + 0 + 1 = 2.
            int udWidth = 20;

            Rect borders = new Rect();
            if (ButtonRenderer.GetBorders(Handle, ref borders))
            {
                //The top border does not get returned by the API,
                //We use this trick to get the border size.
                int borderHeight;
                try
                {
                    int topBorder = 4;
                    borderHeight = Bounds.Height - ClientSize.Height - topBorder;
                }
                catch (Exception e)
                {
                    borderHeight = 0;
                }

                // Only runs when the border query succeeds; otherwise the button keeps its current
                // size and location.
                _spinButton.Size =
                    new Size(udWidth - borders.Left, ClientSize.Height - borders.Top - borders.Bottom - 0);
                _spinButton.Location = new Point(ClientSize.Width - (borders.Left + udWidth),
                    borders.Top + borderHeight + 1);
            } // if
        } // SetInternalButtonPositions()

        #endregion

        #region Create DropDownButton

        /// <summary>
        /// </summary>
        /// 
        private void dropDownButton_MouseDown(object sender, MouseEventArgs e)
        {
            // The drop-down fires on mouse down rather than on click, with fresh EventArgs.
            OnDropDown(new EventArgs());
        }

        #endregion

        #region CreateSpinButton
        /// <summary>
        /// </summary>
        private void spinButton_DownButton(object sender, EventArgs e)
        {
            // Forwards the spin button's down press to the DownButton event.
            OnDownButton(e);
        }

        /// <summary>
        /// </summary>
        private void spinButton_UpButton(object sender, EventArgs e)
        {
            // Forwards the spin button's up press to the UpButton event.
            OnUpButton(e);
        }
        #endregion

        #region Create CustomButton
        /// <summary>
        /// </summary>
        private void _customButton_MouseDown(object sender, MouseEventArgs e)
        {
            // The custom button handlers pass the original event args through to the virtual
            // raisers.
            OnCustomButtonMouseDown(e);
        }
        /// <summary>
        /// </summary>
        private void _customButton_MouseUp(object sender, MouseEventArgs e)
        {
            OnCustomButtonMouseUp(e);
        }
        /// <summary>
        /// </summary>
        private void _customButton_Click(object sender, EventArgs e)
        {
            OnCustomButtonClick(e);
        }
        #endregion
        #endregion
        #endregion

        #region Properties

        protected int RightMargin
        {
            get { return _rightMargin; }
            set { _rightMargin = value; }
        }

        /// <summary>
        /// Subtracted from Right when placing the custom and drop-down buttons, so a larger value
        /// shifts them further left.
        /// </summary>
        protected int LeftMargin
        {
            get { return _leftMargin; }
            set { _leftMargin = value; }
        }

        #endregion
    }
}
