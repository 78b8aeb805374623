using System.ComponentModel;
using System.Windows.Forms;

namespace BraraRio.CtrlLib.EditableGrid
{
    [ToolboxItem(true)]
    public class DataGridView : global::System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Claims Tab, Enter and Escape (also from the editing control): they go to KeyDown, where the
        /// editable grid hands them to its data and then to ProcessKey. Other keys, typed text among
        /// them, go on as usual.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if (key != Keys.Tab && key != Keys.Enter && key != Keys.Escape)
                return base.ProcessDialogKey(keyData);
            OnKeyDown(new KeyEventArgs(keyData));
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
