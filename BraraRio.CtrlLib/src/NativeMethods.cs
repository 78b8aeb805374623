using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Fenster-Nachrichten an Steuerelemente dieses Prozesses.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Setzt den CueBanner-Text (Eingabehilfe) eines Eingabefeldes.
        /// </summary>
        internal const int EM_SETCUEBANNER = 0x1501;

        /// <summary>
        /// Schickt die Nachricht an die Fensterprozedur des Steuerelements zum Handle und liefert deren Ergebnis.
        /// Der Text geht als Unicode-Zeiger in lParam; für ein Handle ohne Steuerelement ist das Ergebnis 0.
        /// </summary>
        internal static int SendMessage(IntPtr hWnd, int msg, int wParam, string lParam)
        {
            Control ctrl = Control.FromHandle(hWnd);
            if (ctrl == null)
                return 0;
            IntPtr text = lParam == null ? IntPtr.Zero : Marshal.StringToHGlobalUni(lParam);
            try
            {
                // Mono's ComboBox ignores the cue banner: the stand-in in stubs/comctl keeps and draws it.
                if (msg == ComboBoxCueBanner.CB_SETCUEBANNER && ctrl is ComboBox)
                    return ComboBoxCueBanner.Set((ComboBox)ctrl, text);
                Message m = Message.Create(hWnd, msg, new IntPtr(wParam), text);
                ctrl.WindowTarget.OnMessage(ref m);
                return m.Result.ToInt32();
            }
            finally
            {
                if (text != IntPtr.Zero)
                    Marshal.FreeHGlobal(text);
            }
        }
    }
}
