using System.ComponentModel;
using System.Windows.Forms;

namespace BraraRio.CtrlLib.EditableGrid
{
    [ToolboxItem(true)]
    public class DataGridView : global::System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Claims every dialog key, so Tab, Enter and Escape never reach the grid's default
        /// handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return true;
        }

        /// <summary>
        /// Also swallows all grid navigation keys.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Runs the grid's own key handling for a key that the editable grid has passed on.
        /// </summary>
        public void ProcessKey(KeyEventArgs e)
        {
            if (!base.ProcessDataGridViewKey(e))
                base.ProcessDialogKey(e.KeyData);
        }
    }
}
