using System.ComponentModel;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Was die Taste Enter bzw. Esc in einem Steuerelement auslöst (KeyActionEnter, KeyActionEsc).
    /// </summary>
    public enum KeyAction
    {
        /// <summary>Die Taste wirkt wie gewohnt.</summary>
        Standard,
        /// <summary>Klickt die Schaltfläche des Formulars: bei Enter AcceptButton, bei Esc CancelButton.</summary>
        PerformClick
    }

    internal static class KeyActionHelper
    {
        /// <summary>
        /// Führt die eingestellte Aktion der gedrückten Taste aus. true, wenn die Taste damit
        /// erledigt ist; ohne Formular oder ohne passende Schaltfläche false.
        /// </summary>
        internal static bool Ausfuehren(Control control, Keys keyData, KeyAction enter, KeyAction esc)
        {
            Form form = control.FindForm();
            if (form == null)
                return false;
            IButtonControl button = null;
            if (keyData == Keys.Enter && enter == KeyAction.PerformClick)
                button = form.AcceptButton;
            else if (keyData == Keys.Escape && esc == KeyAction.PerformClick)
                button = form.CancelButton;
            if (button == null)
                return false;
            button.PerformClick();
            return true;
        }
    }

    public partial class Textbox
    {
        [Category("Behavior")]
        [Description("Aktion der Enter-Taste.")]
        [DefaultValue(KeyAction.Standard)]
        public KeyAction KeyActionEnter { get; set; }

        [Category("Behavior")]
        [Description("Aktion der Esc-Taste.")]
        [DefaultValue(KeyAction.Standard)]
        public KeyAction KeyActionEsc { get; set; }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            return KeyActionHelper.Ausfuehren(this, keyData, KeyActionEnter, KeyActionEsc) || base.ProcessDialogKey(keyData);
        }
    }
}

namespace BraraRio.CtrlLib
{
    public partial class DateTimebox
    {
        [Category("Behavior")]
        [Description("Aktion der Enter-Taste.")]
        [DefaultValue(KeyAction.Standard)]
        public KeyAction KeyActionEnter { get; set; }

        [Category("Behavior")]
        [Description("Aktion der Esc-Taste.")]
        [DefaultValue(KeyAction.Standard)]
        public KeyAction KeyActionEsc { get; set; }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            return KeyActionHelper.Ausfuehren(this, keyData, KeyActionEnter, KeyActionEsc) || base.ProcessDialogKey(keyData);
        }
    }

    public partial class ColorPickerSmall
    {
        [Category("Behavior")]
        [Description("Aktion der Enter-Taste.")]
        [DefaultValue(KeyAction.Standard)]
        public KeyAction KeyActionEnter { get; set; }

        [Category("Behavior")]
        [Description("Aktion der Esc-Taste.")]
        [DefaultValue(KeyAction.Standard)]
        public KeyAction KeyActionEsc { get; set; }

        /// <summary>
        /// Ob die Farbe mit den Einstellungen des Formulars gespeichert werden soll; nur ein Merker
        /// für den, der die Einstellungen speichert.
        /// </summary>
        [DefaultValue(true)]
        public bool Serialize { get; set; } = true;

        /// <summary>Ob die Darstellung der Anwendung (BrowserManager.ApplyGuiStyles) gilt.</summary>
        [DefaultValue(true)]
        public bool UseAppStyling { get; set; } = true;

        /// <summary>Bei offener Liste wirken Enter und Esc in der Liste.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return (!DroppedDown && KeyActionHelper.Ausfuehren(this, keyData, KeyActionEnter, KeyActionEsc)) || base.ProcessDialogKey(keyData);
        }
    }
}
