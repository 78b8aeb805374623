/*
 * Settable properties describing a message box's text, buttons, standard or custom icon, help and
 * clipboard buttons, default button, help context and embedded control, plus Refresh.
 */
using System.Windows.Forms;
using System.Drawing;

namespace System.Windows.Forms
{
    public interface IMessageBoxHH
	{
        string Message { get; set; }
        string Caption { get; set; }
        MsgBoxHH.MsgBoxButtons Buttons { get; set; }
        MsgBoxHH.MsgBoxIcon Icon { get; set; }
        Icon CustomIcon { get; set; }
        bool ShowHelpButton { get; set; }
        bool ShowClipboardButton { get; set; }
        MsgBoxHH.MsgBoxDefaultButton DefaultButton { get; set; }
        int HelpContextID { get; set; }
        Control CustomControl { get; set; }

        void Refresh();
	}
}
