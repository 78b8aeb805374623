// Stand-in for the cue banner of the Windows edit control (EM_SETCUEBANNER, comctl32): Windows draws the
// grey hint text itself while the box is empty and has no focus; Mono's TextBox ignores the message. Here
// the library's Textbox keeps the text that the message carries and draws it after its own painting.
// Compiled into BraraRio.CtrlLib (003); Textbox.CueBanner and the CueExtender send the message.
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    public partial class Textbox
    {
        private const int WM_SETFOCUS = 0x0007, WM_KILLFOCUS = 0x0008, WM_PAINT = 0x000F;
        private string _cueShown;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.EM_SETCUEBANNER)
            {
                _cueShown = m.LParam == System.IntPtr.Zero ? null : Marshal.PtrToStringUni(m.LParam);
                m.Result = new System.IntPtr(1);
                Invalidate();
                return;
            }
            base.WndProc(ref m);
            if (m.Msg == WM_SETFOCUS || m.Msg == WM_KILLFOCUS)
                Invalidate();
            else if (m.Msg == WM_PAINT && !string.IsNullOrEmpty(_cueShown) && base.TextLength == 0 && !Focused)
            {
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, _cueShown, Font, new Rectangle(1, 1, ClientSize.Width - 2, ClientSize.Height - 2),
                        SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
