namespace BraraRio.CtrlLib
{
    #region

    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    ///     A <see cref="Mailbox" /> displays a <see cref="Combobox" /> and a Button.
    /// </summary>
    [ToolboxItem(true), ToolboxBitmap(typeof (Mailbox))]
    public class Mailbox : ButtonControl
    {
        /// <summary>
        /// True only when the list has items and one of them is selected. Set by Validate.
        /// </summary>
        private bool _hasSelection;

        /// <summary>
        ///     Initialisiert eine neue Instanz der <see cref="Mailbox" />-Klasse.
        /// </summary>
        public Mailbox()
        {
            this.SuspendLayout();

            //
            // Mailbox
            //
            this.AutoScaleBaseSize = new Size(6, 19);
            this.Caption = null;
            this.CaptionPosition = LabelPositions.Left;
            this.Name = "Mailbox";
            this.ResumeLayout();
        }

        #region Overrides of ButtonControl

        /// <summary>
        ///     Wird aufgerufen, wenn der <see cref="ButtonControl.BtnMailBox" /> angeklickt wird.
        /// </summary>
        protected override void OnButtonClick()
        {
            // Makes this control current before the base button handling runs.
            ParentHelper.SetCurrentControl(this);
            base.OnButtonClick();
        }

        /// <summary>
        ///     Führt Validierungen des <see cref="ButtonControl" /> aus.
        /// </summary>
        protected override void Validate()
        {
            // With an empty list there is never a selection, and RtnValue is -1, which HasError
            // treats as an error.
            if (this.lstBxRpt.Items.Count == 0)
            {
                this._hasSelection = false;
                this.RtnValue = -1;
            }
            else
            {
                var flag = this.lstBxRpt.SelectedIndex != -1;
                this._hasSelection = flag;
                if (flag)
                    this.RtnValue = ((NameValueItem)this.lstBxRpt.SelectedItem).Value;
            }

            if (this._hasSelection)
                return;

            // Without a selection the previous search result is cleared before searching again.
            this.LastFoundValue = null;

            // Empty typed text leaves RtnValue as it was and does not search.
            if (string.IsNullOrEmpty(this.cmbBxTxt))
                return;

            // Find takes a ref parameter. "this" cannot be passed by ref, so a local copy is used.
            var box = this as ButtonControl;

            this.Find(ref box, this.cmbBxTxt);
        }

        /// <summary>
        ///     Gets a value indicating whether this instance has an error.
        /// </summary>
        /// <value><see langword="true" /> if this instance has error; otherwise, <see langword="false" />.</value>
        public bool HasError => this.lstBxRpt.Items.Count == 0 || this.RtnValue == -1;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion
    }
}
