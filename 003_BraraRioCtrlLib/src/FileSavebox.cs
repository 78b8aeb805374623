using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using BraraRio.Shared;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Text box with a button that is meant to open a file-save dialog.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(System.Windows.Forms.SaveFileDialog))]
    public class FileSavebox : ButtonControl
    {
        private SaveFileDialog _dialog;
        #region Construction & Destruction
        public FileSavebox()
        {
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Designer-visible; the save dialog can be assigned or replaced at design time.
        /// </summary>
        [Description("Datei-Speichern-Dialog.")]
        [Category("Appearance")]
        public SaveFileDialog SaveFileDialog
        {
            get { return _dialog; }
            set { _dialog = value; }
        }
        #endregion
        #region Protected & Private Methods
        /// <summary>
        /// Only forwards to the base; the assigned dialog is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        protected override void OnButtonClick()
        {
        }
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
