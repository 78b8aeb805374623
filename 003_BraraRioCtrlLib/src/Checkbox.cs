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
