namespace BraraRio.CtrlLib
{
    #region

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion

    public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs e);

    public delegate void PopupCancelEventHandler(object sender, PopupCancelEventArgs e);

    /// <summary>
    /// Zeigt ein Fenster als Popup über seinem Besitzer. Ein Klick außerhalb des Popups (und außerhalb von
    /// PopupControl) schließt es, sofern PopupCancel das nicht abbricht (PopupWindowHelperMessageFilter).
    /// </summary>
    public class PopupWindowHelper
    {
        private readonly PopupWindowHelperMessageFilter _filter;
        private Form _popup;

        public event PopupClosedEventHandler PopupClosed;

        public event PopupCancelEventHandler PopupCancel;

        public PopupWindowHelper()
        {
            this._filter = new PopupWindowHelperMessageFilter(this);
            this._filter.PopupCancel += (s, e) => this.PopupCancel?.Invoke(this, e);
        }

        /// <summary>
        /// Steuerelement, dessen Fläche das Popup nicht schließt (z.B. die Schaltfläche, die es öffnet).
        /// </summary>
        public Control PopupControl { get; set; }

        /// <summary>
        /// Zeigt popup an der Bildschirmposition location über owner.
        /// </summary>
        public void ShowPopup(Form owner, Form popup, Point location)
        {
            this.HidePopup();
            this._popup = popup;
            popup.StartPosition = FormStartPosition.Manual;
            popup.Location = location;
            if (owner != null)
                popup.Show(owner);
            else
                popup.Show();
            this._filter.Popup = popup;
            Application.AddMessageFilter(this._filter);
        }

        /// <summary>
        /// Blendet das Popup aus und meldet PopupClosed.
        /// </summary>
        public void HidePopup()
        {
            if (this._popup == null)
                return;
            Application.RemoveMessageFilter(this._filter);
            var popup = this._popup;
            this._popup = null;
            popup.Hide();
            this.PopupClosed?.Invoke(this, new PopupClosedEventArgs(popup));
        }
    }

    /// <summary>
    /// Behälter für den Inhalt eines Popups (z.B. den Taschenrechner des NumericUpDown). ShowPopup zeigt ihn in
    /// einem rahmenlosen Fenster an; PopupCancel und PopupClosed kommen vom PopupWindowHelper.
    /// </summary>
    public class PopupContainerControl : UserControl
    {
        private readonly PopupWindowHelper _helper = new PopupWindowHelper();
        private Form _popupForm;

        public event PopupCancelEventHandler PopupCancel;

        public event PopupClosedEventHandler PopupClosed;

        public PopupContainerControl()
        {
            this.ServicesLookAndFeel = new LookAndFeelServices(this);
            this._helper.PopupCancel += (s, e) => this.PopupCancel?.Invoke(this, e);
            this._helper.PopupClosed += this.helper_PopupClosed;
        }

        /// <summary>
        /// Steuerelement, dessen Fläche das Popup nicht schließt.
        /// </summary>
        public Control PopupControl
        {
            get => this._helper.PopupControl;
            set => this._helper.PopupControl = value;
        }

        /// <summary>
        /// Steuerelement, an dem das Popup geöffnet wird; sein Formular ist der Besitzer.
        /// </summary>
        public Control OpenOn { get; set; }

        public PopupSettings Settings { get; } = new PopupSettings();

        public LookAndFeelServices ServicesLookAndFeel { get; }

        /// <summary>
        /// Zeigt den Behälter als Popup an der Bildschirmposition location.
        /// </summary>
        public void ShowPopup(Point location)
        {
            if (this.AutoSize)
                this.Size = this.GetPreferredSize(Size.Empty);
            this._popupForm = new Form
                                  {
                                      FormBorderStyle = this.Settings.AllowResize ? FormBorderStyle.SizableToolWindow : FormBorderStyle.None,
                                      ShowInTaskbar = false,
                                      ControlBox = false,
                                      Text = string.Empty,
                                      ClientSize = this.Size
                                  };
            this.Dock = DockStyle.Fill;
            this._popupForm.Controls.Add(this);
            this._helper.ShowPopup(this.OpenOn?.FindForm(), this._popupForm, location);
        }

        /// <summary>
        /// Schließt das Popup.
        /// </summary>
        public void HidePopup()
        {
            this._helper.HidePopup();
        }

        private void helper_PopupClosed(object sender, PopupClosedEventArgs e)
        {
            this.PopupClosed?.Invoke(this, e);
            this._popupForm = null;
            e.Popup.Dispose();
        }

        /// <summary>
        /// Ein Formular als Inhalt wird zum untergeordneten Fenster ohne Rahmen.
        /// </summary>
        protected override ControlCollection CreateControlsInstance()
        {
            return new PopupControlCollection(this);
        }

        private class PopupControlCollection : ControlCollection
        {
            public PopupControlCollection(Control owner) : base(owner) { }

            public override void Add(Control value)
            {
                if (value is Form form)
                {
                    this.Owner.ClientSize = form.Size;
                    form.TopLevel = false;
                    form.FormBorderStyle = FormBorderStyle.None;
                    form.Dock = DockStyle.Fill;
                    form.Visible = true;
                }
                base.Add(value);
            }
        }

        /// <summary>
        /// Einstellungen des Popup-Fensters.
        /// </summary>
        public class PopupSettings
        {
            /// <summary>
            /// Ob der Benutzer die Größe des Popups ändern kann.
            /// </summary>
            public bool AllowResize { get; set; } = true;
        }

        public class LookAndFeelServices
        {
            public LookAndFeelServices(Control owner) { this.LookAndFeel = new PopupLookAndFeel(owner); }

            public PopupLookAndFeel LookAndFeel { get; }
        }

        /// <summary>
        /// Darstellungsstil des Popups.
        /// </summary>
        public class PopupLookAndFeel
        {
            private readonly Control _owner;

            public PopupLookAndFeel(Control owner) { this._owner = owner; }

            public string StyleName { get; private set; }

            /// <summary>
            /// Heller, flacher Stil: weißer Hintergrund, dunkle Schrift.
            /// </summary>
            public void SetLyrisStyle()
            {
                this.StyleName = "Lyris";
                this._owner.BackColor = Color.White;
                this._owner.ForeColor = SystemColors.ControlText;
            }
        }
    }
}
