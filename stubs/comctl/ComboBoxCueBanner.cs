// Stand-in for the cue banner of the Windows combo box (CB_SETCUEBANNER, comctl32): Windows draws the grey
// hint text in the combo's edit field while it is empty and has no focus; Mono's ComboBox ignores the
// message. Here NativeMethods.SendMessage hands the message over, and the text is drawn after each painting
// of the edit field (the text box Mono keeps inside a DropDown or Simple combo, else the combo itself).
// Compiled into BraraRio.CtrlLib (003); Combobox.CueBanner and the CueExtender send the message.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    internal sealed class ComboBoxCueBanner : NativeWindow
    {
        internal const int CB_SETCUEBANNER = 0x1703;
        private const int WM_PAINT = 0x000F;
        private static readonly Dictionary<ComboBox, ComboBoxCueBanner> Shown = new Dictionary<ComboBox, ComboBoxCueBanner>();
        private readonly ComboBox _combo;
        private readonly Control _field;
        private string _cue;

        private ComboBoxCueBanner(ComboBox combo)
        {
            _combo = combo;
            _field = typeof(ComboBox).GetField("textbox_ctrl", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(combo) as Control ?? combo;
            // Mono hands each message of the field to this window too, after the field's own window procedure.
            AssignHandle(_field.Handle);
            combo.GotFocus += (s, e) => _field.Invalidate();
            combo.LostFocus += (s, e) => _field.Invalidate();
            combo.HandleDestroyed += (s, e) => { ReleaseHandle(); Shown.Remove(combo); };
        }

        /// <summary>Keeps the text that lParam carries (zero: no cue) for the combo and repaints it; returns 1.</summary>
        internal static int Set(ComboBox combo, IntPtr lParam)
        {
            if (!Shown.TryGetValue(combo, out ComboBoxCueBanner cue))
            {
                if (lParam == IntPtr.Zero)
                    return 1;
                Shown[combo] = cue = new ComboBoxCueBanner(combo);
            }
            cue._cue = lParam == IntPtr.Zero ? null : Marshal.PtrToStringUni(lParam);
            cue._field.Invalidate();
            return 1;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PAINT && !string.IsNullOrEmpty(_cue) && _combo.Text.Length == 0 && !_combo.Focused)
            {
                using (Graphics g = _field.CreateGraphics())
                    TextRenderer.DrawText(g, _cue, _combo.Font, new Rectangle(1, 1, _field.ClientSize.Width - 2, _field.ClientSize.Height - 2),
                        SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}
