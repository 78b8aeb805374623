using System;
using System.Drawing;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// CheckBox der Steuerelement-Bibliothek.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.CheckBox))]
    public class Checkbox : System.Windows.Forms.CheckBox
    {
        /// <summary>
        /// Bei false zeigt das Kästchen keinen Maus-Zustand (hervorgehoben beim Überfahren).
        /// </summary>
        public bool AllowMouseState { get; set; } = true;

        /// <summary>
        /// Beschriftung des Kästchens.
        /// </summary>
        public string ControlText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// Wert des Kästchens: true, wenn es angehakt ist (wie Checked).
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool Value
        {
            get { return this.Checked; }
            set { this.Checked = value; }
        }

        /// <summary>Aktion der Enter-Taste.</summary>
        [System.ComponentModel.DefaultValue(KeyAction.Standard)]
        public KeyAction KeyActionEnter { get; set; }

        /// <summary>Aktion der Esc-Taste.</summary>
        [System.ComponentModel.DefaultValue(KeyAction.Standard)]
        public KeyAction KeyActionEsc { get; set; }

        /// <summary>
        /// Ob der Wert mit den Einstellungen des Formulars gespeichert werden soll; nur ein Merker
        /// für den, der die Einstellungen speichert.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool Serialize { get; set; } = true;

        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            return KeyActionHelper.Ausfuehren(this, keyData, KeyActionEnter, KeyActionEsc) || base.ProcessDialogKey(keyData);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (this.AllowMouseState) base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (this.AllowMouseState) base.OnMouseLeave(e);
        }
    }
}
