using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Gemeinsame Darstellung der Steuerelemente: Farben der Eingabefelder, Stil der ToolTips.
    /// </summary>
    internal static class ControlHelper
    {
        /// <summary>
        /// Hintergrund der ToolTips, aus den Standardeinstellungen.
        /// </summary>
        internal static ToolTipHHSettings.BgGradient Theme
        {
            get { return ToolTipHHSettings.DefaultSettings.BackgroundGradient; }
        }

        /// <summary>
        /// ToolTips als Sprechblase, aus den Standardeinstellungen.
        /// </summary>
        internal static bool IsBalloon
        {
            get { return ToolTipHHSettings.DefaultSettings.IsBalloon; }
        }

        /// <summary>
        /// Die Eingabefelder unter container bekommen die Hintergrundfarbe ihres Zustands (Helpers.COLORNORMAL,
        /// gesperrt Helpers.COLORDISABLED), auch bei späteren Wechseln. Im Designmodus bleibt alles unverändert.
        /// </summary>
        internal static void Initialize(Control container, bool designMode)
        {
            if (designMode)
                return;
            foreach (Control ctrl in container.Controls)
            {
                if (ctrl is TextBoxBase || ctrl is ComboBox)
                {
                    SetInputBackColor(ctrl, null);
                    ctrl.EnabledChanged += SetInputBackColor;
                }
                else
                    Initialize(ctrl, false);
            }
        }

        private static void SetInputBackColor(object sender, System.EventArgs e)
        {
            Control ctrl = (Control)sender;
            ctrl.BackColor = ctrl.Enabled ? Helpers.COLORNORMAL : Helpers.COLORDISABLED;
        }

        /// <summary>
        /// Die erste nicht transparente Hintergrundfarbe von ctrl an aufwärts; ganz oben SystemColors.Control.
        /// </summary>
        internal static Color GetParentBackColor(Control ctrl)
        {
            for (Control c = ctrl; c != null; c = c.Parent)
            {
                if (c.BackColor != Color.Transparent && c.BackColor.A == 255)
                    return c.BackColor;
            }
            return SystemColors.Control;
        }
    }
}
