/*
 * Applies a set of flag-selected text rules to the textbox after each change, and can drop Enter
 * keystrokes. The ConditionalStyle setter stores the flags and reattaches both handlers only for a
 * non-None value. It then restyles the current text once. The TextChanged handler runs
 * ApplyConditionalStyle and writes the result back only if it differs, keeping the caret as close
 * as possible. EndInit clears the flag that BeginInit set and then calls Validate.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>Regeln, die eine Textbox bei jeder Eingabe auf ihren Text anwendet.</summary>
    [Flags]
    public enum CTextBoxConditionalStyle
    {
        None = 0,
        /// <summary>Der erste Buchstabe wird groß geschrieben.</summary>
        UppercaseFirstLetter = 1,
        /// <summary>Mehrere Leerzeichen oder Tabulatoren hintereinander werden ein Leerzeichen.</summary>
        MultipleWhiteSpacesAsOne = 2,
        /// <summary>Zeilenumbrüche werden entfernt.</summary>
        EatNewLines = 4,
        /// <summary>Die Enter-Taste fügt nichts ein.</summary>
        EatEnterKeys = 8
    }

    public partial class Textbox : ISupportInitialize
    {
        private CTextBoxConditionalStyle _conditionalStyle;
        private bool _initialisierung;

        /// <summary>Bis EndInit wird die Eingabe nicht validiert (Einstellungen des Designers).</summary>
        public void BeginInit()
        {
            _initialisierung = true;
        }

        /// <summary>Validiert die Eingabe einmal mit den fertigen Einstellungen.</summary>
        public void EndInit()
        {
            _initialisierung = false;
            Validate();
        }

        /// <summary>Meldet die Textbox im Container an (Designer).</summary>
        public Textbox(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        [Category("Behavior")]
        [DefaultValue(CTextBoxConditionalStyle.None)]
        [Description("Regeln, die bei jeder Eingabe auf den Text angewendet werden.")]
        public CTextBoxConditionalStyle ConditionalStyle
        {
            get { return _conditionalStyle; }
            set
            {
                _conditionalStyle = value;
                // Detaching before attaching keeps each handler attached at most once, however
                // often the property is set.
                TextChanged -= ConditionalStyle_TextChanged;
                KeyPress -= ConditionalStyle_KeyPress;
                if (value != CTextBoxConditionalStyle.None)
                {
                    TextChanged += ConditionalStyle_TextChanged;
                    KeyPress += ConditionalStyle_KeyPress;
                    // Restyles the text already present, not only later edits.
                    ConditionalStyle_TextChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Der Text nach den Regeln von ConditionalStyle.</summary>
        internal string ApplyConditionalStyle(string text)
        {
            // Newlines go first so that the spaces they separated are merged next: "a \r\n b"
            // becomes "a  b", then "a b".
            if ((_conditionalStyle & CTextBoxConditionalStyle.EatNewLines) != 0)
                text = text.Replace("\r", "").Replace("\n", "");
            if ((_conditionalStyle & CTextBoxConditionalStyle.MultipleWhiteSpacesAsOne) != 0)
                text = Regex.Replace(text, "[ \t]{2,}", " ");
            // The length check leaves an empty string unchanged.
            if ((_conditionalStyle & CTextBoxConditionalStyle.UppercaseFirstLetter) != 0 && text.Length > 0)
                text = char.ToUpper(text[0]) + text.Substring(1);
            return text;
        }

        private void ConditionalStyle_TextChanged(object sender, EventArgs e)
        {
            string text = ApplyConditionalStyle(base.Text);
            // Writing base.Text raises TextChanged again, and this early return ends that second
            // call because the text is already styled.
            if (text == base.Text)
                return;
            // The caret is clamped to the new length: "ab   c" with the caret at 6 becomes "ab c"
            // with the caret at 4.
            int pos = Math.Min(SelectionStart, text.Length);
            base.Text = text;
            SelectionStart = pos;
        }

        private void ConditionalStyle_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled keeps the CR or LF character out of the text.
            if ((_conditionalStyle & CTextBoxConditionalStyle.EatEnterKeys) != 0 && (e.KeyChar == '\r' || e.KeyChar == '\n'))
                e.Handled = true;
        }
    }
}
