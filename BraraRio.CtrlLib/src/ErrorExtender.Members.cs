using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Prüfen der Eingaben eines Formulars: Anzeigenamen, CommitError, ValidateControls und das
    /// Blinken der Fehlermarken.
    /// </summary>
    public partial class ErrorExtender
    {
        /// <summary>Wartezeit des ersten Blinkschritts in Millisekunden.</summary>
        private const int BlinkRate = 250;

        private readonly Hashtable _displayMembers = new Hashtable();
        private ErrorBlinkStyle _blinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
        private double _nextFactor = 1.0;

        /// <summary>
        /// Formular, dessen Textboxen ValidateControls zusätzlich zu den erweiterten
        /// Steuerelementen prüft.
        /// </summary>
        [DefaultValue(null)]
        public ContainerControl ContainerControl { get; set; }

        /// <summary>
        /// Nur bei true setzen CommitError und ValidateControls die Fehlermarken; geprüft wird
        /// immer.
        /// </summary>
        [DefaultValue(false)]
        public bool EnableErrorMarker { get; set; }

        /// <summary>Wann eine neu gesetzte Fehlermarke blinkt.</summary>
        [DefaultValue(ErrorBlinkStyle.BlinkIfDifferentError)]
        public ErrorBlinkStyle BlinkStyle
        {
            get { return _blinkStyle; }
            set { _blinkStyle = value; }
        }

        /// <summary>
        /// Faktor, um den jede weitere Blinkpause länger (größer 1) oder kürzer wird.
        /// </summary>
        [DefaultValue(1.0)]
        public double NextFactor
        {
            get { return _nextFactor; }
            set { _nextFactor = value; }
        }

        /// <summary>Name des Steuerelements in den Fehlermeldungen, z.B. "Caption".</summary>
        [Category("ErrorExtender")]
        public string GetDisplayMember(Control extendee)
        {
            return (_displayMembers[extendee] as string) ?? extendee.Name;
        }

        public void SetDisplayMember(Control extendee, string value)
        {
            if (extendee == null)
                return;
            _displayMembers[extendee] = value;
            GetExtendedProps(extendee);
        }

        /// <summary>
        /// Prüft ein Steuerelement und liefert true, wenn es einen Fehler hat. Eine Textbox wird
        /// dazu validiert, bei anderen Steuerelementen gilt die gesetzte Marke. Mit
        /// EnableErrorMarker wird der Fehler mit dem Anzeigenamen als Marke gezeigt.
        /// </summary>
        public bool CommitError(Control control)
        {
            string text;
            ErrorTypes type;
            Textbox textbox = control as Textbox;
            if (textbox != null)
            {
                textbox.ValidateInput();
                text = textbox.Error.Text;
                type = textbox.Error.Type;
            }
            else
            {
                text = GetErrorText(control);
                type = GetErrorType(control);
            }
            bool fehler = !string.IsNullOrEmpty(text) && (type == ErrorTypes.Error || type == ErrorTypes.maxTop || type == ErrorTypes.minBottom);
            if (EnableErrorMarker && textbox != null)
            {
                string alt = GetErrorText(control);
                string neu = fehler ? GetDisplayMember(control) + ": " + text : null;
                SetError(control, neu, fehler ? type : ErrorTypes.None);
                if (fehler && (_blinkStyle == ErrorBlinkStyle.AlwaysBlink || (_blinkStyle == ErrorBlinkStyle.BlinkIfDifferentError && alt != neu)))
                    Blinken(control);
            }
            return fehler;
        }

        /// <summary>
        /// Prüft alle erweiterten Steuerelemente und die Textboxen von ContainerControl; true, wenn
        /// keines einen Fehler hat.
        /// </summary>
        public bool ValidateControls()
        {
            List<Control> controls = new List<Control>();
            foreach (DictionaryEntry de in _extendeeList)
                controls.Add((Control)de.Key);
            if (ContainerControl != null)
                SammleTextboxen(ContainerControl, controls);
            bool ok = true;
            foreach (Control control in controls)
            {
                if (control.Enabled && CommitError(control))
                    ok = false;
            }
            return ok;
        }

        private static void SammleTextboxen(Control parent, List<Control> controls)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is Textbox && !controls.Contains(child))
                    controls.Add(child);
                SammleTextboxen(child, controls);
            }
        }

        /// <summary>
        /// Lässt die Marke dreimal blinken; jede Pause ist NextFactor mal so lang wie die vorige.
        /// </summary>
        private void Blinken(Control extendee)
        {
            ErrorExtProps props = GetErrorExtendee(extendee);
            Timer timer = new Timer { Interval = BlinkRate };
            int schritte = 6;
            timer.Tick += (sender, e) =>
            {
                props.Picture.Visible = !props.Picture.Visible;
                timer.Interval = Math.Max(1, (int)(timer.Interval * _nextFactor));
                if (--schritte == 0)
                {
                    timer.Dispose();
                    UpdateExtendee(extendee);
                }
            };
            timer.Start();
        }
    }
}
