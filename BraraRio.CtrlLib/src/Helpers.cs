using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Util = System.Drawing.Design.UITypeEditor;
using System.Runtime.InteropServices;
using BraraRio.CtrlLib;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Klasse Helpers mit allgemeinen Helfern
    /// </summary>
    class Helpers
    {
        [DllImport("User32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Shared colors, set once in the static constructor; Window and Control follow the system
        /// palette.
        /// </summary>
        internal static System.Drawing.Color COLORHOVER;
        internal static System.Drawing.Color COLORNORMAL;
        internal static System.Drawing.Color COLORERROR;
        internal static System.Drawing.Color COLORDISABLED;

        static Helpers()
        {
            COLORHOVER = Color.LightYellow;
            COLORNORMAL = SystemColors.Window;
            COLORERROR = Color.Salmon;
            COLORDISABLED = SystemColors.Control;
        }

        /// <summary>
        /// Unter Zuhilfenahme von Graphics wird der String ermittelt, 
        /// der in der definierten Schriftart dargestellt werden kann.
        /// </summary>
        /// <param name="graphics">Aktueller Grafikzusammenhang</param>
        /// <param name="text">string, der ermittelt werden soll</param>
        /// <param name="font">Die String, die als Schriftart verwendet wird.</param>
        internal static System.Drawing.SizeF MeasureDisplayString(System.Drawing.Graphics graphics, string text, Font font)
        {
            return graphics.MeasureString(text, font);
        }

        /// <summary>
        /// Ermittelt anhand der Lange des Strings unter Zuhilfenahme von MeasureDisplayString .
        /// </summary>
        /// <param name="graphics">Aktueller Grafikzusammenhang</param>
        /// <param name="text">string, der ermittelt werden soll</param>
        /// <param name="font">Die String, die als Schriftart verwendet wird.</param>
        internal static Int32 MeasureDisplayStringWidth(System.Drawing.Graphics graphics, string text, Font font)
        {
            // The fractional width is truncated, e.g. 42.7 becomes 42.
            return (int)MeasureDisplayString(graphics, text, font).Width;
        }

        /// <summary>
        /// Always returns null, so callers must handle a null result.
        /// </summary>
        internal static ErrorExtender FindErrorProvider(System.Windows.Forms.Control ctrl)
        {
            Control parentContainer = Helpers.GetParentContainer(ctrl, false);
            return null;
        }

        /// <summary>
        /// Suche nach dem ButtonExtender-Objekt auf dem aktuellen Steuerelement in der Designzeit, manuell aus der Liste der Steuerelemente auf dem Formular, da das Designer-Recht noch nicht darauf zugeschrieben wurde.       
        /// Zur Auffindung wird der Typ verwendet.
        /// Ansonsten einfach auf die Eigenschaften ButtonExtender auf dem Steuerelement zugreifen.        
        /// </summary>
        /// <param name="ctrl">Das Control für das der ButtonExtender importiert werden soll</param>
        internal static ButtonExtender FindButtonExtender(System.Windows.Forms.Control ctrl, bool designMode)
        {
            // Always returns null; the container lookup result is not used.
            Control parentContainer = Helpers.GetParentContainer(ctrl, designMode);
           
            return null;
        }

        /// <summary>
        /// Sucht nach dem CueExtender Objekt im Control in der Designzeit, manuell aus der Liste 
        /// der Steuerelemente auf dem Formular, da das Designer-Recht noch nicht darauf zugeschrieben wurde.        
        /// </summary>
        /// <param name="ctrl">Das Control für das der CueExtender importiert werden soll</param>
        internal static CueExtender FindCueExtender(System.Windows.Forms.Control ctrl)
        {
            Control parentContainer = Helpers.GetParentContainer(ctrl, false);
            // default(CueExtender) is null, so callers always get null.
            return default(CueExtender);
        }

        /// <summary>
        /// Holt den Parent (übergeordneten) Container für ctrl un es im Designmodus zu laden.         
        /// </summary>
        /// <param name="ctrl">Das Control von dem der Parent-Container ermittelt werden soll</param>
        internal static Control GetParentContainer(System.Windows.Forms.Control ctrl, bool designMode)
        {
            // Design mode takes the first component of the site's container and needs Site to be
            // set; the cast yields null when that component is not a Control. At run time the
            // direct parent is returned, null for a control without one.
            if (designMode == true)
                return ctrl.Site.Container.Components[0] as Control; 
            else
                return ctrl.Parent;
        }

        /// <summary>
        /// Sucht im Control nach dem Extender-Objekt.
        /// </summary>
        private static FieldInfo FindField(Type t, string fieldTypeName)
        {
            // Always returns null.
            return default(System.Reflection.FieldInfo);
        }
    }
}
