/*
 * Adds a file-save dialog to ButtonControl's button. A click opens the dialog at the file already
 * entered and writes the chosen file into EnterValue. Value turns that entry into a FileInfo, or
 * null when nothing has been entered.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using BraraRio.Shared;

namespace BraraRio.CtrlLib
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(System.Windows.Forms.SaveFileDialog))]
    public class FileSavebox : ButtonControl
    {
        private SaveFileDialog _dialog;
        #region Construction & Destruction
        public FileSavebox()
        {
            InitializeComponent();
        }
        #endregion
        #region Public Properties
        [Description("Datei-Speichern-Dialog.")]
        [Category("Appearance")]
        public SaveFileDialog SaveFileDialog
        {
            get { return _dialog; }
            set { _dialog = value; }
        }
        /// <summary>
        /// Die eingegebene bzw. gewählte Datei, null ohne Eingabe.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.IO.FileInfo Value
        {
            // Each read builds a new FileInfo from the current EnterValue.
            get { return string.IsNullOrEmpty(EnterValue) ? null : new System.IO.FileInfo(EnterValue); }
        }
        #endregion
        #region Protected & Private Methods
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        protected override void OnButtonClick()
        {
            // The dialog starts at the entered file; the chosen file becomes EnterValue.
            if (_dialog == null)
                _dialog = new SaveFileDialog();
            // Nothing is preset when EnterValue is null or empty, so the dialog keeps whatever
            // file name it already holds.
            if (!string.IsNullOrEmpty(EnterValue))
                _dialog.FileName = EnterValue;
            // The form containing the control owns the dialog; cancelling leaves EnterValue
            // unchanged.
            if (_dialog.ShowDialog(FindForm()) == DialogResult.OK)
                EnterValue = _dialog.FileName;
            // Called whether or not a file was chosen.
            base.OnButtonClick();
        }
        private void InitializeComponent()
        {
            Name = "FileSavebox";
        }
        #endregion
    }
}
