using System.ComponentModel;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    public partial class Combobox
    {
        /// <summary>
        /// Der gewählte Eintrag; ohne Auswahl der eingegebene Text, null wenn auch der leer ist.
        /// Ein Wert, der kein Eintrag ist, wird als Text gesetzt.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get { return SelectedItem ?? (Text.Length > 0 ? Text : null); }
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                SelectedIndex = index;
                if (index < 0)
                    Text = value == null ? "" : value.ToString();
            }
        }

        /// <summary>
        /// Anzeigen der Schaltfläche zum Aufklappen; ohne sie ist die Liste ein einfaches Feld
        /// (ComboBoxStyle.Simple).
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool ShowButton
        {
            get { return DropDownStyle != ComboBoxStyle.Simple; }
            set
            {
                if (!value)
                    DropDownStyle = ComboBoxStyle.Simple;
                else if (DropDownStyle == ComboBoxStyle.Simple)
                    DropDownStyle = ComboBoxStyle.DropDown;
            }
        }

        /// <summary>Enter prüft die Eingabe und geht zum nächsten Steuerelement (wie Tab).</summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool TabOnEnter { get; set; }

        [Category("Behavior")]
        [Description("Aktion der Enter-Taste.")]
        [DefaultValue(KeyAction.Standard)]
        public KeyAction KeyActionEnter { get; set; }

        [Category("Behavior")]
        [Description("Aktion der Esc-Taste.")]
        [DefaultValue(KeyAction.Standard)]
        public KeyAction KeyActionEsc { get; set; }

        /// <summary>
        /// Ob Einträge mit Bild ihr Bild zeigen; nur ein Merker, die Einträge hier tragen keine
        /// Bilder.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool ShowImagesInItems { get; set; }

        /// <summary>Ob die Darstellung der Anwendung (BrowserManager.ApplyGuiStyles) gilt.</summary>
        [Category("Appearance")]
        [DefaultValue(true)]
        public bool UseAppStyling { get; set; } = true;

        /// <summary>Bei offener Liste wirken Enter und Esc in der Liste.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (!DroppedDown)
            {
                if (keyData == Keys.Enter && TabOnEnter)
                {
                    Validate();
                    Control container = (Control)FindForm() ?? Parent;
                    if (container != null && container.SelectNextControl(this, true, true, true, true))
                        return true;
                }
                if (KeyActionHelper.Ausfuehren(this, keyData, KeyActionEnter, KeyActionEsc))
                    return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
