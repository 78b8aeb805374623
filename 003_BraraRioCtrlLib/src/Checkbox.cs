using System.Drawing;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// CheckBox der Steuerelement-Bibliothek.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.CheckBox))]
    public class Checkbox : System.Windows.Forms.CheckBox
    {
    }
}
