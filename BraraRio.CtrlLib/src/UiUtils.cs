/*
 * Builds a form that exists for a single ShowDialog call around a control the caller owns; the
 * form, its buttons and its panel are all disposed when the using block ends.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Hilfen für Dialoge.
    /// </summary>
    internal static class UiUtils
    {
        /// <summary>
        /// Zeigt content in einem modalen Dialog mit OK und Abbrechen und liefert das Ergebnis.
        /// content bleibt nach dem Schließen erhalten (es wird vor dem Freigeben des Dialogs herausgelöst).
        /// </summary>
        internal static DialogResult ShowModalDlg(string title, Control content, IWin32Window owner)
        {
            using (Form dlg = new Form())
            {
                System.Windows.Forms.Button ok = new System.Windows.Forms.Button { Text = Strings.OK ?? "OK", DialogResult = DialogResult.OK };
                System.Windows.Forms.Button cancel = new System.Windows.Forms.Button { Text = Strings.Cancel ?? "Abbrechen", DialogResult = DialogResult.Cancel };
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
                // The panel fills from the right, so Cancel ends up rightmost with OK to its left.
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                dlg.Text = title;
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.MinimizeBox = false;
                dlg.MaximizeBox = false;
                dlg.ShowInTaskbar = false;
                // Without an owner the dialog is centred on the screen; with an owner it is
                // centred on its parent.
                dlg.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                // The size follows the content plus a 10-pixel margin on each side and is at least
                // 250 wide; for example, a 200x100 control gives 250x155.
                dlg.ClientSize = new Size(System.Math.Max(content.Width + 20, 250), content.Height + 20 + buttons.Height);
                content.Location = new Point(10, 10);
                dlg.Controls.Add(content);
                dlg.Controls.Add(buttons);
                dlg.AcceptButton = ok;
                dlg.CancelButton = cancel;
                DialogResult result = owner == null ? dlg.ShowDialog() : dlg.ShowDialog(owner);
                // Disposing a form also disposes its child controls, which is why this removal has
                // to happen inside the using block.
                dlg.Controls.Remove(content);
                return result;
            }
        }
    }
}
