using System;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    public partial class Textbox
    {
        /// <summary>
        /// ToolTip-Komponente für das Eingabefeld und seine Schaltflächen.
        /// </summary>
        private ToolTip _toolTip;

        /// <summary>
        /// Steuerelement, an dem ein Popup (z.B. der Taschenrechner) hängt: die DropDown-Schaltfläche, sonst das
        /// Eingabefeld selbst. Ein Klick darauf schließt das Popup nicht.
        /// </summary>
        protected Control puControl
        {
            get { return (Control)_dropDownButton ?? this; }
        }

        /// <summary>
        /// Liefert den ToolTip-Text, der für ctrl gesetzt ist.
        /// </summary>
        protected string GetToolTip(Control ctrl)
        {
            return _toolTip != null ? _toolTip.GetToolTip(ctrl) : string.Empty;
        }

        /// <summary>
        /// Neue Custom-Schaltfläche, deren Maus- und Klick-Ereignisse an die Textbox gehen.
        /// </summary>
        private CustomButton NewCustomButton()
        {
            CustomButton button = new CustomButton();
            button.MouseDown += _customButton_MouseDown;
            button.MouseUp += _customButton_MouseUp;
            button.Click += _customButton_Click;
            return button;
        }

        /// <summary>
        /// Löst RegularExpressionValidated aus. Übernimmt ein Handler die Prüfung (Handled), wird dessen Ergebnis
        /// (HasError) gesetzt und die eingebaute Prüfung übersprungen (_eventValidateState = false).
        /// </summary>
        private void delRegularExpressionValidate(ref ErrorController errControl, Textbox sender)
        {
            errControl._eventValidateState = true;
            RegularExpressionValidateHandler handler = RegularExpressionValidated;
            if (handler == null)
                return;
            RegularExpressionValidateEventArgs e = new RegularExpressionValidateEventArgs(sender.Text, sender.RegularExpression);
            handler(sender, e);
            if (!e.Handled)
                return;
            errControl._eventValidateState = false;
            errControl.SetError(e.HasError ? "Stimmt mit RegularExpresssion nicht überein." : null, e.HasError ? ErrorTypes.Error : ErrorTypes.None);
        }

        /// <summary>
        /// Ob für das Eingabefeld eine RegularExpression gesetzt ist.
        /// </summary>
        private static bool IsRegularExpressionChanged(Textbox textbox)
        {
            return !string.IsNullOrEmpty(textbox._regEx);
        }

        /// <summary>
        /// Rahmenbreiten eines Fensters (links, oben, rechts, unten).
        /// </summary>
        private struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        private static class ButtonRenderer
        {
            /// <summary>
            /// Ermittelt die Rahmenbreiten des Steuerelements zum Handle aus Außen- und Client-Größe;
            /// false, wenn zum Handle kein Steuerelement gehört.
            /// </summary>
            public static bool GetBorders(IntPtr handle, ref Rect borders)
            {
                Control ctrl = Control.FromHandle(handle);
                if (ctrl == null)
                    return false;
                int horizontal = ctrl.Width - ctrl.ClientSize.Width;
                int vertical = ctrl.Height - ctrl.ClientSize.Height;
                borders.Left = horizontal / 2;
                borders.Right = horizontal - borders.Left;
                borders.Top = vertical / 2;
                borders.Bottom = vertical - borders.Top;
                return true;
            }
        }
    }

    /// <summary>
    /// Eventhandler mit zusätzlichem Property HasError in den EventArgs.
    /// </summary>
    public delegate void RegularExpressionValidateHandler(object sender, RegularExpressionValidateEventArgs e);

    public class RegularExpressionValidateEventArgs : EventArgs
    {
        public RegularExpressionValidateEventArgs(string text, string regularExpression)
        {
            Text = text;
            RegularExpression = regularExpression;
        }

        /// <summary>
        /// Der zu prüfende Text.
        /// </summary>
        public string Text { get; }

        public string RegularExpression { get; }

        /// <summary>
        /// Vom Handler gesetzt: die Eingabe ist fehlerhaft.
        /// </summary>
        public bool HasError { get; set; }

        /// <summary>
        /// Vom Handler gesetzt: er hat geprüft, die eingebaute Prüfung entfällt.
        /// </summary>
        public bool Handled { get; set; }
    }
}
