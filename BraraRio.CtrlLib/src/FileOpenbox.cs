/*
 * Adds a file-open dialog to ButtonControl's button. A click opens the dialog at the file already
 * entered and writes the chosen file back into EnterValue. Changes to the base control's text are
 * raised again through a new TextChanged event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using BraraRio.Shared;

namespace BraraRio.CtrlLib
{
    [ToolboxBitmap(typeof(System.Windows.Forms.OpenFileDialog))]
    [ToolboxItem(true)]
    public class FileOpenbox : ButtonControl
    {
        private OpenFileDialog _dialog;
        #region Construction & Destruction
        public FileOpenbox()
        {
            InitializeComponent();
        }
        #endregion
        [Description("Datei-Öffnen-Dialog.")]
        [Category("Appearance")]
        public OpenFileDialog OpenFileDialog
        {
            get { return _dialog; }
            set { _dialog = value; }
        }
        /// <summary>
        /// Hides the inherited event; InitializeComponent relays the base event into it, with this
        /// control as sender.
        /// </summary>
        public new event EventHandler TextChanged;
        #region Protected & Private Methods
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        protected override void OnButtonClick()
        {
            // The dialog starts at the entered file; the chosen file becomes EnterValue.
            if (_dialog == null)
                _dialog = new OpenFileDialog();
            if (!string.IsNullOrEmpty(EnterValue))
                _dialog.FileName = EnterValue;
            // Cancelling leaves EnterValue unchanged.
            if (_dialog.ShowDialog(FindForm()) == DialogResult.OK)
                EnterValue = _dialog.FileName;
            // The base handling runs after the new value is set.
            base.OnButtonClick();
        }
        private void InitializeComponent()
        {
            base.TextChanged += textbox_TextChanged;
        }
        private void textbox_TextChanged(object sender,EventArgs e)
        {
            TextChanged?.Invoke(this, e);
        }
        #endregion
    }
}
