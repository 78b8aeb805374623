namespace BraraRio.CtrlLib
{
    #region

    using System.Drawing;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    ///     Inherits from <see cref="System.Windows.Forms.ListView" /> and extends the functionality of the ListView.
    /// </summary>
    [ToolboxBitmap(typeof (System.Windows.Forms.ListView))]
    public class ListView : System.Windows.Forms.ListView
    {
    }
}
