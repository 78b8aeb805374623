/*
 * Text box that edits a decimal value with a minimum, a maximum and a number of decimal places.
 * Setting Value stores it, handles the sign, marks an out-of-range value with the error colour and
 * range text, writes the text through InternalValue and raises ValueChanged. Typed digits take
 * another path: OnKeyPress rebuilds the text and parses it straight into the stored value. The
 * flag _avoidRefreshDisplayText holds back reformatting while the box has focus and after each
 * InternalValue write. OnLostFocus clears it, and RefreshDisplayText then clamps, rounds and
 * formats the text and brings the value in line.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BraraRio.CtrlLib.Properties;
using DataFormats = BraraRio.Shared.DataFormats;

namespace BraraRio.CtrlLib
{
    [ToolboxBitmap(typeof(System.Windows.Forms.NumericUpDown))]
    public class NumericUpDown : Textbox
    {
        /// <summary>
        /// A plain delegate field that hides the base TextChanged event; OnTextChanged calls it
        /// only when the refresh flag is clear, so text written while focused or through
        /// InternalValue reaches no handler here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new EventHandler TextChanged;
        /// <summary>
        /// Backs the ValueChanged event below, which hides the base one; OnValueChanged calls only
        /// this list, so it does not call handlers added through a reference of the base type.
        /// </summary>
        private EventHandler _ValueChanged;
        private bool _avoidChangeEvent;
        /// <summary>
        /// While true, OnTextChanged neither reformats the text nor calls TextChanged, and
        /// RefreshDisplayText returns at once. OnGotFocus and every InternalValue write set it;
        /// only OnLostFocus clears it ahead of a refresh, and RefreshDisplayText clears it again
        /// after its own write.
        /// </summary>
        private bool _avoidRefreshDisplayText;
        private frmCalculator _calcForm;
        private decimal _minValue;
        private decimal _maxValue;
        private decimal _value;
        private int _decimalPlaces;
        private bool _minMaxKorrektur;
        private string _displayFormat;
        private bool _showZero;
        private bool _allowUseUpDownKeys = true;
        public new event EventHandler ValueChanged
        {
            add
            {
                _ValueChanged = (EventHandler)Delegate.Combine(
                    _ValueChanged, value);
            }
            remove
            {
                _ValueChanged = (EventHandler)Delegate.Remove(
                    _ValueChanged, value);
            }
        }

        public NumericUpDown()
            : base()
        {
            // Order matters: MinValue is clamped to the current MaxValue, which is still 0 here,
            // so MinValue 0 is set before MaxValue raises the ceiling to 100. DecimalPlaces 2
            // differs from the initial 0 and so writes the empty text for value 0.
            DecimalPlaces = 2;
            MinValue = 0;
            MaxValue = 100;
            MaxLength = DataFormats.NumericField.Length;

            // Value is 0, so SetPositive leaves it unchanged; SetError then gives the normal or
            // disabled colour and clears the error text.
            SetPositive();
            SetError(error: false, showMaxMin: false);
        }

        #region " Public Properties "

        [Category("Behavior")]
        [Description("Anzeigen der UpDown-Schaltfläche.")]
        [DefaultValue(false)]
        public bool ShowSpin
        {
            get
            {
                return base.ShowSpin;
            }
            set
            {
                base.ShowSpin = value;
            }
        }

        [Category("Behavior")]
        [Description("Erlaubt die Benutzung der Up/Down-Tasten um den Wert zu erhöhen/verringern.")]
        [DefaultValue(true)]
        public bool AllowUseUpDownKeys
        {
            get
            {
                return _allowUseUpDownKeys;
            }
            set
            {
                _allowUseUpDownKeys = value;
            }
        }

        [Category("NumericUpDown")]
        [Description("Wert 0 anzeigen.")]
        [DefaultValue(false)]
        public bool ShowZero
        {
            get
            {
                return _showZero;
            }
            set
            {
                _showZero = value;
                // The shown text follows at once: a box already holding 0 shows or blanks it now.
                InternalValue = _value;
            }
        }

        [Category("NumericUpDown")]
        [Description("Höchste einzugebende Zahl.")]
        [DefaultValue(100)]
        public decimal MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                // MaxValue never goes below MinValue: with MinValue 10, setting 5 stores 10. Value
                // moves to the new maximum only when MinMaxKorrektur is on; otherwise it stays
                // until RefreshDisplayText clamps it.
                if (value < _minValue)
                    value = _minValue;

                _maxValue = value;
                if (MinMaxKorrektur && value < Value)
                    Value = value;
            }
        }

        [Category("NumericUpDown")]
        [Description("Niedrigste einzugebende Zahl.")]
        [DefaultValue(0)]
        public decimal MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                // Clamped to the current MaxValue: with MaxValue 100, setting 150 stores 100, so
                // when both limits change, the order of the two sets decides the result.
                if (value > MaxValue)
                    value = MaxValue;

                _minValue = value;
                if (MinMaxKorrektur && value > Value)
                    Value = value;
            }
        }

        [Category("NumericUpDown")]
        [Description("MinMax-Korrektur korrigiert den WErt sofort, wenn dieser unter Min oder über Max läuft.")]
        [DefaultValue(false)]
        private bool MinMaxKorrektur
        {
            get { return _minMaxKorrektur; }
            set { _minMaxKorrektur = value; }
        }

        [Category("NumericUpDown")]
        [Description("Maximale Dezimalstellen-Eingabe.")]
        [DefaultValue(0)]
        [RefreshProperties(RefreshProperties.All)]
        public int DecimalPlaces
        {
            get
            {
                return _decimalPlaces;
            }
            set
            {
                // Only a real change has any effect. A negative count becomes 0, and the text is
                // rewritten with the current value, unrounded, through InternalValue.
                if (_decimalPlaces != value)
                {
                    if (value < 0)
                        value = 0;

                    _decimalPlaces = value;
                    InternalValue = Value;
                }
            }
        }

        /// <summary>
        /// Starts as null; decimal.ToString treats null or an empty string as the general format.
        /// It is not used when DecimalPlaces is 0, where InternalValue formats the value by other
        /// means.
        /// </summary>
        [Category("NumericUpDown")]
        [Description("Format-String für die Ausgabe (z.B. #,##0.00).")]
        [DefaultValue("")]
        public string DisplayFormat
        {
            get
            {
                return _displayFormat;
            }
            set
            {
                _displayFormat = value;
            }
        }

        [Category("NumericUpDown")]
        [Description("Angezeigter Wert des Controls")]
        public decimal Value
        {
            get
            {
                return _value;
            }

            set
            {
                if (value != _value)
                {
                    // Stored before the sign handling too, so SetPositive sees the new value and does
                    // not set it again.
                    _value = value;
                    // Sign handling runs only when the box is enabled and ShowZero is off; for a
                    // negative value SetNegative rewrites the text only when MinValue is below 0.
                    if (Enabled && !_showZero)
                    {
                        if (value > 0)
                            SetPositive();
                        if (value < 0)
                            SetNegative();
                    }

                    // The range is reported, not enforced: a value outside MinValue to MaxValue is
                    // stored and shown with the error colour and the allowed range as error text.
                    if (MaxValue < value || MinValue > value)
                        SetError(error: true, showMaxMin: true);
                    else
                        SetError(error: false, showMaxMin: false);

                    _value = value;
                    InternalValue = _value;
                    OnValueChanged(new EventArgs());
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Category("NumericUpDown")]
        [Description("Angezeigter Wert des Controls")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ValueAsDouble
        {
            get
            {
                // The setter's cast from double throws OverflowException for NaN, infinities or
                // values outside the decimal range.
                return (double)Value;
            }
            set
            {
                Value = (decimal)value;
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Category("NumericUpDown")]
        [Description("Angezeigter Wert des Controls")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ValueAsInt
        {
            get
            {
                // Truncates toward zero, so 2.7 gives 2 and -2.7 gives -2; a value outside the int
                // range throws OverflowException.
                return (int)Value;
            }
            set
            {
                Value = (decimal)value;
            }
        }
        #endregion


        #region " Public - Not in use "

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool Multiline
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int MaxLength
        {
            get
            {
                return base.MaxLength;
            }
            set
            {
                base.MaxLength = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string Text
        {
            // Always empty through this type; the shown text lives in base.Text, which code
            // holding a reference of the base type still reads.
            get
            {
                return "";
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string ValidChards
        {
            get
            {
                return "";
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool ValidChardsCaseSensitive
        {
            get
            {
                return true;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string RegularExpression
        {
            get
            {
                return null;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Textbox.InputTypes InputType
        {
            get { return InputTypes.None; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool WordWrap
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region " Overrides "


        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Escape, Delete and Backspace all reset the whole value to MinValue through the Value
            // setter, so Backspace does not remove a single character.
            if (e.KeyCode == Keys.Escape)
            {
                Value = MinValue;
            }
            else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                Value = MinValue;
            }
            else if (e.KeyCode == Keys.Insert)
            {
            }
            else if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)
            {
                // With a minimum of exactly 0 the key returns before Handled is set; with a
                // positive minimum it reaches SetNegative, which changes nothing unless the
                // minimum is below 0.
                if (_minValue == 0m)
                    return;
                SetNegative();
            }
            else if (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Add)
            {
                SetPositive();
            }
            else if (e.KeyCode == Keys.Oemcomma || e.KeyCode == Keys.Decimal || e.KeyCode == Keys.OemPeriod)
            {
                // With no decimal places the key returns before Handled is set; otherwise only the
                // caret moves here, and OnKeyPress handles the separator character itself.
                if (_decimalPlaces == 0)
                    return;
                SetDecimal();
            }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape || e.KeyCode == Keys.Tab)
            {
                e.Handled = false;
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (AllowUseUpDownKeys)
                {
                    // Up and Down step by exactly 1 whatever DecimalPlaces is, and without
                    // clamping, so a step past a limit shows the error state.
                    Value++;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (AllowUseUpDownKeys)
                {
                    Value--;
                }
            }
            // Every key that does not return early ends as handled, and base.OnKeyDown is not
            // called, so KeyDown subscribers are not notified.
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A digit (or the decimal separator) goes in at the caret. Example: typing 3 then 7
            // gives 37.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar.ToString() == DecimalSeperator && _decimalPlaces > 0))
            {
                SetError(error: false, showMaxMin: false);
                // Example: text 125 with the 2 selected and 9 typed becomes 195. Decimal places
                // are not enforced here: with 2 places, 1.2345 can be typed and is rounded only by
                // RefreshDisplayText. Text that does not parse is dropped.
                int pos = SelectionStart;
                string text = base.Text.Remove(pos, SelectionLength).Insert(pos, e.KeyChar.ToString());
                // Writes _value directly and so bypasses the range check and sign handling in the
                // Value setter; RefreshDisplayText corrects the range when the focus leaves.
                if (decimal.TryParse(text, out decimal result))
                {
                    base.Text = text;
                    SelectionStart = pos + 1;
                    _value = result;
                    OnValueChanged(new EventArgs());
                }
            }
            else if (e.KeyChar == 10 || e.KeyChar == -1)
                e.Handled = false;

            // Every other character, letters and the minus sign among them, is swallowed, and
            // base.OnKeyPress is not called.
            e.Handled = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            _avoidChangeEvent = true;

            // base.OnTextChanged is not called, so the base TextChanged event is not raised from
            // here; only the hiding field is called.
            if (!_avoidRefreshDisplayText)
                RefreshDisplayText();

            _avoidChangeEvent = false;

            if (!_avoidRefreshDisplayText && TextChanged != null)
                TextChanged(this, e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Suppresses reformatting for the whole time the box has focus, so text typed or
            // written by SetNegative stays as entered.
            _avoidRefreshDisplayText = true;

            // Example: with MinValue -10 and Value -10 the value becomes 10; with Value 0 and
            // MinValue 0 it stays 0 because its absolute value is the same.
            if (Value <= MinValue)
                SetPositive();

            // The caret goes to the start for 0, or else to the length of Value's default text,
            // which is the end when the shown text has the same form.
            if (Value == 0)
                SelectionStart = 0;
            else SelectionStart = Value.ToString().Length;

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            _avoidRefreshDisplayText = false;

            // Clears the text for zero; that write triggers OnTextChanged with the flag already
            // clear, which refreshes the empty text.
            if (!_showZero && Value == 0)
                ResetError();

            RefreshDisplayText();

            base.OnLostFocus(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            ShowCalculator();
            base.OnDropDown(e);
        }
        #endregion
        #region " OnEvent mit Value "

        /// <summary>
        /// Löst ValueChanged aus.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs e)
        {
            if (_ValueChanged != null)
                _ValueChanged(this, e);
        }

        /// <summary>
        /// Fehlerdarstellung: Fehlerfarbe als Hintergrund, mit showMaxMin zusätzlich der erlaubte Bereich als
        /// Fehlertext; ohne Fehler die normale Farbe und kein Fehlertext.
        /// </summary>
        private void SetError(bool error, bool showMaxMin)
        {
            BackColor = error ? Helpers.COLORERROR : (Enabled ? Helpers.COLORNORMAL : Helpers.COLORDISABLED);
            Error.SetError(error && showMaxMin ? string.Format("Erlaubt: {0} bis {1}", MinValue, MaxValue) : null, error ? ErrorTypes.Error : ErrorTypes.None);
        }

        protected override void OnUpButton(EventArgs e)
        {
            Value++;
            base.OnUpButton(e);
        }

        protected override void OnDownButton(EventArgs e)
        {
            Value--;
            base.OnDownButton(e);
        }
        #endregion
        #region " Private Properties "

        private decimal InternalValue
        {
            get
            {
                decimal result = decimal.Parse(base.Text);
                return decimal.Round(result, DecimalPlaces);
            }
            set
            {
                // The start text 1 is always replaced below. With decimal places the display
                // format applies; with none, DisplayFormat is ignored. No rounding happens here.
                var text = "1";
                if (DecimalPlaces > 0)
                {
                    text = value.ToString(DisplayFormat);
                }
                else
                {
                    text = ((Convert.ToDecimal(value) > 0 && Convert.ToDecimal(value) < 1) ? string.Format("{0}0", value) : value.ToString());
                }

                // The flag stays set after this write, so until OnLostFocus the text is not
                // reformatted and TextChanged is not called.
                _avoidRefreshDisplayText = true;

                // A zero value shows as blank text unless ShowZero is set.
                if (value == 0 && !_showZero)
                    text = "";

                base.Text = text;
            }
        }

        private string DecimalSeperator
        {
            get
            {
                try
                {
                    // The second character of 1.5 in the current culture is its decimal separator.
                    return Microsoft.VisualBasic.Strings.Mid((1.5).ToString(), 2, 1);
                }
                catch
                {
                    return ".";
                }
            }
        }

        private string NegativSign
        {
            get
            {
                try
                {
                    return Microsoft.VisualBasic.Strings.Mid((-1).ToString(), 1, 1);
                }
                catch
                {
                    return "-";
                }
            }
        }
        #endregion

        #region " Private Metoden "

        private void RefreshDisplayText()
        {
            if (_avoidRefreshDisplayText == true) return;

            string txt = base.Text;

            if (txt != "")
            {
                decimal result;

                // Text that does not parse becomes empty and leaves the stored value as it is.
                if (decimal.TryParse(txt, out result) == true)
                {
                    string DSep = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

                    // Numbers strictly between 0 and 1 are rebuilt from their invariant digits
                    // with the current separator and parsed again; for 0.5 that joins 0, the
                    // separator and 5, which parses back to 0.5.
                    if (result > 0 && result < 1)
                    {
                        string[] _split = result.ToString(System.Globalization.CultureInfo.InvariantCulture).Split(new char[] { '.' });

                        if (_split.Length == 2)
                            result = Convert.ToDecimal(string.Format("{0}{1}{2}", _split[0], DSep, _split[1]));
                        else
                            result = Convert.ToDecimal(string.Format("{0}{1}{2}", 0, DSep, result.ToString()));
                    }

                    // Example with MinValue 0, MaxValue 100 and 2 places: 123.456 becomes 100;
                    // 12.345 rounds to even and gives 12.34, while 12.355 gives 12.36.
                    if (result < MinValue)
                    {
                        result = MinValue;
                    }
                    else if (result > MaxValue)
                    {
                        result = MaxValue;
                    }

                    result = decimal.Round(result, DecimalPlaces);

                    if (result == 0 && !_showZero)
                        txt = "";
                    else
                        txt = result.ToString(DisplayFormat);

                    // Only a changed number updates the stored value and raises ValueChanged; this
                    // skips the Value setter, and with it the sign handling and error colouring.
                    if (_value != result)
                    {
                        _value = result;
                        OnValueChanged(new EventArgs());
                    }
                }
                else
                {
                    txt = "";
                }
            }

            // Setting the flag around this write keeps OnTextChanged from running this method
            // again or calling TextChanged.
            _avoidRefreshDisplayText = true;
            base.Text = txt;
            _avoidRefreshDisplayText = false;
        }

        /// <summary>
        /// Currenttext ist Fliesskomma
        /// </summary>
        private void SetDecimal()
        {
            SelectionStart = Value.ToString().Length - 1;
        }

        private void SetNegative()
        {
            // Acts only with a negative minimum. Only the text changes, to the value with its sign
            // flipped (5 shows as -5). The stored value follows when OnKeyPress or
            // RefreshDisplayText next parses the text.
            if (_minValue < 0m)
                base.Text = string.Format("{0}", -1m * Value);
        }

        private void SetPositive()
        {
            // Goes through the Value setter, so turning a negative value positive recolours the
            // box, rewrites the text and raises ValueChanged; a value that is already positive or
            // zero changes nothing.
            Value = Convert.ToDecimal(Math.Abs((Convert.ToDouble(Value))));
        }

        /// <summary>
        /// "überhalb des Maxium ##
        /// </summary>
        private void SetMaxError()
        {
            base.Text = "##";
        }

        /// <summary>
        /// unterhalb des Minimum - -
        /// </summary>
        private void SetMinError()
        {
            base.Text = "--";
        }

        /// <summary>
        /// "überhalb des Maxium 
        /// </summary>
        private void SetMaxInfo()
        {
            base.Text = "#";
        }

        /// <summary>
        /// unterhalb des Minimum
        /// </summary>
        private void SetMinInfo()
        {
            base.Text = "-";
        }

        private void ResetError()
        {
            base.Text = "";
        }

        private void Beep()
        {
            return;
        }

        private void ShowCalculator()
        {
            if (!(_calcForm == null))
            {
                _calcForm.Close();
                _calcForm = null;
            }

            // Var-Deklarationen der Controls
            _calcForm = new frmCalculator();
            PopupContainerControl ph = new PopupContainerControl();

            ph.Controls.Add(_calcForm);

            ph.PopupControl = puControl;
            ph.OpenOn = this;
            ph.Settings.AllowResize = false;
            ph.ServicesLookAndFeel.LookAndFeel.SetLyrisStyle();

            // Var Delegieren

            ph.PopupCancel += new PopupCancelEventHandler(ph_PopupCancel);
            ph.PopupClosed += new PopupClosedEventHandler(ph_PopupClosed);

            _calcForm.Focus();

            // Shows the popup under the control's bottom-left corner, converting from the parent's
            // coordinates, so the control needs a parent.
            ph.ShowPopup(Parent.PointToScreen(new System.Drawing.Point(Left, Top + Height)));
        }

        private void ph_PopupCancel(object sender, PopupCancelEventArgs e)
        {
        }

        private void ph_PopupClosed(object sender, PopupClosedEventArgs e)
        {
            if (!(_calcForm == null))
            {
                // A calculator value of -1 leaves Value as it is; any other value is set through
                // the Value setter, and the form is then closed, disposed and cleared.
                if (_calcForm.Value != -1m)
                    Value = _calcForm.Value;
                _calcForm.Close();
                _calcForm.Dispose();
                _calcForm = null;
            }
        }
        #endregion

        #region " Hilfs-Funktionen "

        private Point GetFormPosition(Form frm)
        {
            try
            {
                return new Point(this.PointToScreen(new Point(0)).X,
                                 this.PointToScreen(new Point(0)).Y + this.Height);
            }
            catch
            {
                return default(Point);
            }
        }
        #endregion

    }
}
