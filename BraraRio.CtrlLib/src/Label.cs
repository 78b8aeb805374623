using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Label der Steuerelement-Bibliothek.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.Label))]
    public class Label : System.Windows.Forms.Label
    {
        /// <summary>
        /// Fette Schrift: setzt oder entfernt Bold im Stil der aktuellen Schrift.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool FontBold
        {
            get { return Font.Bold; }
            set { Font = new Font(Font, value ? Font.Style | FontStyle.Bold : Font.Style & ~FontStyle.Bold); }
        }
    }

    /// <summary>
    /// Beschriftung des LabelExtenders: meldet mit MneMonicProcessed, dass ihr Zugriffszeichen (&amp;) gedrückt wurde.
    /// </summary>
    public class LabelEx : Label
    {
        public event EventHandler MneMonicProcessed;

        protected override bool ProcessMnemonic(char charCode)
        {
            if (UseMnemonic && Enabled && Visible && IsMnemonic(charCode, Text))
            {
                MneMonicProcessed?.Invoke(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessMnemonic(charCode);
        }
    }
}
