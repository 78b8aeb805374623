using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;

using Util = System.Drawing.Design.UITypeEditor;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Steuerelement für Datumeneingabe
    /// </summary>
    [ToolboxBitmapAttribute(typeof(DateTimePicker))]
    public partial class DateTimebox:DateTimePicker
    {
        #region "Variables"
        string _customFormat;
        ErrorController _errControl;
        DateTimePickerFormat _format = DateTimePickerFormat.Short;
        string _formatAsString;
        string _cueBanner;
        string _tipText;
        bool _required;
        /// <summary>
        /// Set once the native handle exists; until then tooltip, cue and the null-aware Value
        /// logic wait for OnHandleCreated.
        /// </summary>
        bool _handleCreated;
        bool _nullAllowed;

        #endregion

        #region "Events/Konstruktor"

        /// <summary>
        /// Konstruktor des Eingabefelds
        /// </summary>
        public DateTimebox()
        {
            _errControl = new ErrorController(this);
        }

        /// <summary>
        /// Liefert ggf. vorhandenes Objekt für die Fehlerüberwachung
        /// </summary>
        public ErrorController Error
        {
            get
            {
                return _errControl;
            }
        }


        /// <summary>
        /// Validierung des Inhalts. Die Validierung wird angestoßen, wenn das Control validiert wird, 
        /// dass den Fokus verliert und die AutoValidate-Eigenschaft des aktiven Containers auf "Enable" 
        /// festgelegt ist, oder wenn die Methode "Validate" aufgerufen wird.
        /// </summary>
        protected virtual void Validate()
        {
            // Without an error controller there is nowhere to report, so validation does nothing.
            if (_errControl == null)
                return;

            // Empty text passes unless Required. A required field fails on empty text or on the
            // DateTime.MinValue empty marker. The message follows the UI culture: German for "de",
            // English otherwise.
            if (Required == false && this.Text == "")
                _errControl.SetError(null, ErrorTypes.None);
            else if (Required == true && (this.Text == "" || this.Value == DateTime.MinValue))
                _errControl.SetError(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de" ? "Angabe erforderlich!" : "Entry required!", ErrorTypes.Error);
            else
                _errControl.SetError(null, ErrorTypes.None);
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// (optional) Wenn NullAllowed true gesetzt wird, dann kann das Eingabefeld auch ohne Angabe eines Datums 
        /// verlassen werden.
        /// </summary>
        [Category("Appearance"), Description("Flag ob der Wert null werden darf."), DefaultValue(false)]
        public bool NullAllowed
        {
            get
            {
                return _nullAllowed;
            }

            set
            {
                _nullAllowed = value;
            }
        }


        /// <summary>
        /// (Optional) Zuordnen eines Tips, der anstelle der Fehlermeldung angezeigt wird (sofern er zugeordnet ist).
        /// </summary>
        [Category("Appearance"), DefaultValue(""), Description("Setzen des ToolTips für das Eingabecontrol.")]
        public string ToolTip
        {
            set
            {
                if (_tipText != value)
                {
                    _tipText = value;

                    // Before the handle exists the text is only stored; OnHandleCreated applies
                    // it.
                    if (_handleCreated == true)
                    {
                        SetTooltip(_tipText);
                    }
                }
            }

            get
            {
                return _tipText;
            }
        }

        /// <summary>
        /// (Optional) Zuordnen eines Textes, der im Eingabefeld angezeigt wird wenn er leer ist.
        /// Der CueText wird angezeigt, wenn im Control noch kein Value steht.
        /// </summary>
        [Description("Legt den Text fest der angezeigt wird wenn string null ist."), DefaultValue(""), Category("Behavior")]
        public string CueBanner
        {
            set
            {
                if (_cueBanner != value)
                {
                    _cueBanner = value;

                    if (_handleCreated == true)
                    {
                        // The cue is shown only while the field holds no date, that is while Value
                        // is DateTime.MinValue.
                        if (this.Value == DateTime.MinValue)
                            SetCueText(_cueBanner);
                        else
                            SetCueText(null);
                    }
                }
            }

            get
            {
                return _cueBanner;
            }
        }

        /// <summary>
        /// Kennzeichnet, ob die Angabe eines Wertes erforderlich ist oder nicht.
        /// </summary>
        [Category("Behavior"), Description("Legt fest, ob eine Eingabe zwingend erfolgen muss.")]
        public bool Required
        {
            get
            {
                return _required;
            }

            set
            {
                _required = value;
            }
        }

        /// <summary>
        /// NullableDatetime-Value der Datumeingabe.
        /// </summary>
        public DateTime Value
        {
            get
            {
                // This property hides DateTimePicker.Value, so code holding a base-class reference
                // sees base.Value, never the MinValue marker. With NullAllowed an unchecked box
                // reads as DateTime.MinValue; before the handle exists the base value is returned
                // as is.
                if (this.NullAllowed == true && _handleCreated == true && base.Checked == false)
                    return DateTime.MinValue;
                else
                    return base.Value;
            }

            set
            {
                // DateTime.MinValue clears the box only when NullAllowed is set and the handle
                // exists; in every other case the value goes to base.Value.
                if (this.NullAllowed == true && _handleCreated == true && value == DateTime.MinValue)
                {
                    base.Checked = false;
                    this.SetCueText(_cueBanner);
                }
                else
                {
                    this.SetCueText(null);

                    // Checked is set before the value, so an empty box becomes filled with the new
                    // date.
                    if (this.NullAllowed)
                        this.Checked = true;

                    base.Value = value;
                }
            }
        }

        /// <summary>
        /// Formatdefinition für die Anzeige des Datums
        /// </summary>
        [Browsable(true), TypeConverterAttribute(typeof(System.Enum)), DefaultValue(typeof(DateTimePickerFormat), "Short")]
        public DateTimePickerFormat Format
        {
            get
            {
                return _format;
            }

            set
            {
                // Kept here and pushed to the base control by SetFormat, since this property hides
                // the base Format.
                _format = value;
                SetFormat();
            }
        }

        /// <summary>
        /// Legt das gewünschte Format fest, so wie man es haben will
        /// </summary>
        [DefaultValue("")]
        public string CustomFormat
        {
            get
            {
                return _customFormat;
            }

            set
            {
                // The custom pattern reaches the base control only while Format is Custom.
                _customFormat = value;
                SetFormat();
            }
        }
        #endregion

        #region "Events"

        /// <summary>
        /// Reicht die Änderung der Sichtbarkeit an die Basisklasse weiter
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Formatierung der Anzeige, falls gewünscht
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The flag goes up before Value is reassigned, so the setter already takes the
            // null-aware branch; Value = base.Value re-applies the current value through it.
            _handleCreated = true;
            Value = base.Value;
            SetFormat();
            SetTooltip(ToolTip);

            // A field that is empty when created shows its cue at once.
            if (this.Value == System.DateTime.MinValue)
                SetCueText(CueBanner);
        }

        /// <summary>
        /// Bei leerem Text die Auswahl des Datums aufheben
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            // Hier abfangen, dass bei Eingabe von nur einem Leerzeichen als Input datenlos abgeschlossen wird
            if (Checked == true && Text == "")
            {
                // Emptied text unchecks the box, so with NullAllowed Value then reads
                // DateTime.MinValue.
                this.Checked = false;
            }
        }


        /// <summary>
        /// Beim Betreten des Controls den CueText ausblenden
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // The cue is hidden while the user types into an empty field.
            if (Value == System.DateTime.MinValue)
                SetCueText(null);
        }


        /// <summary>
        /// Beim Verlassen des Controls Datum validieren    
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // The cue comes back on leave if the field is still empty; validation runs afterwards.
            if (this.Value == System.DateTime.MinValue)
                SetCueText(CueBanner);

            Validate();
        }

        /// <summary>
        /// Beim Schließen des Calendar-Dropdowns Datum validieren
        /// </summary>
        protected override void OnCloseUp(EventArgs e)
        {
            base.OnCloseUp(e);
            Validate();
        }

        /// <summary>
        /// Beim De-/Aktivieren die Hintergrundfarbe anpassen
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (Enabled)
                BackColor = System.Drawing.SystemColors.Window;
            else
                BackColor = System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// Wird fürs Löschen mit Backspace verwendet       
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Backspace or Delete on already empty text clears the value through the Value setter.
            if ((e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete) && Text == "" && _handleCreated == true)
            {
                Value = System.DateTime.MinValue;
            }
        }

        #endregion

        #region "Tooltip"

        /// <summary>
        /// Tolltext (hiess vorher DescriptionText) wieder anzeigen
        /// </summary>
        protected void SetTooltip(string tipText)
        {
            // A null tip leaves the error controller's tooltip untouched.
            if (Error != null && tipText != null)
                Error.SetErrorToolTipText(this, tipText);
        }
        #endregion

        #region " Cue Provider "

        /// <summary>
        /// Zuordnen des CueBanners (Textanzeige) für ein Eingabenfenster
        /// </summary>
        /// <param name="cueBanner">Der Text, der im ControlBox Control angezeigt werden soll.</param>
        private void SetCueText(string cueBanner)
        {
            if (IsHandleCreated)
                NativeMethods.SendMessage(this.Handle, NativeMethods.EM_SETCUEBANNER, 0, cueBanner);
        }
        #endregion

        #region "private"

        /// <summary>
        /// Holt den Wert von Format im String-Format (für Formatierung)
        /// </summary>
        private string FormatAsString
        {
            set
            {
                _formatAsString = value;
            }

            get
            {
                // An explicitly set string wins; otherwise it is derived from Format, e.g. Short
                // gives "yyyy-MM-dd" and Time gives "HH:mm:ss".
                if (_formatAsString == null)
                {
                    switch (this.Format)
                    {
                        case DateTimePickerFormat.Short:
                            return "yyyy-MM-dd";
                        case DateTimePickerFormat.Long:
                            return "dd.MM.yyyy";
                        case DateTimePickerFormat.Time:
                            return "HH:mm:ss";
                        case DateTimePickerFormat.Custom:
                            return _customFormat;
                        default:
                            return "";
                    }
                }
                else
                    return _formatAsString;
            }
        }

        /// <summary>
        /// Applies the selected format to the control
        /// </summary>
        private void SetFormat()
        {
            // CustomFormat is pushed to the base control only in Custom mode; in other modes the
            // stored pattern is kept but not applied.
            if (this.Format == DateTimePickerFormat.Custom)
            {
                base.Format = this.Format;
                base.CustomFormat = this.CustomFormat;
            }
            else
            {
                base.Format = this.Format;
            }
        }

        private void SetToDateTimeValue()
        {
        }
        #endregion
    }
}
