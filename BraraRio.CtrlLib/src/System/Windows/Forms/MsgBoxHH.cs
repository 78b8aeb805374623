/*
 * Builds and lays out a message dialog from properties that callers set beforehand and that are
 * only read when Refresh rebuilds the window, which OnLoad does every time the form is shown.
 * Refresh turns the button flags into dialog buttons in a fixed order and takes AcceptButton and
 * CancelButton from that order. It then sizes the client area from the laid-out labels and the
 * optional control. OnLoad resets the result and starts the auto-close timer, whose single tick
 * closes the form with AutoCloseResult. MsgBoxClosingEventArgs carries a dialog result and a flag
 * back to a closing handler.
 */
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// Hauptfenster im Ribbon-Stil. Ist es das erste offene Fenster, übernimmt MessageBoxHH dessen TopMost.
    /// </summary>
    public class RibbonFormHH : Form
    {
    }

    public static partial class MessageBoxHH
    {
        /// <summary>
        /// Wird nach dem Schließen der Meldung ausgelöst.
        /// </summary>
        public delegate void MsgBoxClosingEventHandler(MsgBoxClosingEventArgs e);

        public class MsgBoxClosingEventArgs : EventArgs
        {
            public MsgBoxClosingEventArgs(DialogResult result, bool viewJiraClicked)
            {
                Result = result;
                ViewJiraClicked = viewJiraClicked;
            }

            /// <summary>
            /// Ergebnis des Dialogs.
            /// </summary>
            public DialogResult Result { get; }

            /// <summary>
            /// Ob die Fernwartung angefordert wurde.
            /// </summary>
            public bool ViewJiraClicked { get; }
        }
    }

    /// <summary>
    /// Meldungsfenster von MessageBoxHH: Symbol, Überschrift, Meldung, optional ein eigenes Steuerelement,
    /// die gewählten Schaltflächen, Hilfe- und Zwischenablage-Schaltfläche und automatisches Schließen.
    /// </summary>
    public class MsgBoxHH : Form, IMessageBoxHH
    {
        /// <summary>
        /// Schaltflächen, kombinierbar.
        /// </summary>
        [Flags]
        public enum MsgBoxButtons
        {
            /// <summary>
            /// Each value is its own bit, so any combination can be OR-ed into Buttons; Refresh
            /// tests every bit separately.
            /// </summary>
            OK = 1,
            Cancel = 2,
            Abort = 4,
            Retry = 8,
            Ignore = 16,
            Yes = 32,
            No = 64
        }

        public enum MsgBoxIcon
        {
            None,
            Info,
            Question,
            Warning,
            Error
        }

        /// <summary>
        /// Selects by position among the buttons actually shown, in Refresh's fixed order, not by
        /// flag value; an index past the shown buttons falls back to the first one.
        /// </summary>
        public enum MsgBoxDefaultButton
        {
            Button1,
            Button2,
            Button3
        }

        private readonly PictureBox _picture = new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage, Size = new Size(40, 40), Location = new Point(12, 12) };
        private readonly System.Windows.Forms.Label _lblCaption = new System.Windows.Forms.Label { AutoSize = true, Location = new Point(62, 12) };
        /// <summary>
        /// A maximum height of 0 leaves the height unbounded, so long messages wrap at 500 pixels
        /// and grow downward.
        /// </summary>
        private readonly System.Windows.Forms.Label _lblMessage = new System.Windows.Forms.Label { AutoSize = true, MaximumSize = new Size(500, 0) };
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40, Padding = new Padding(6) };
        private readonly Timer _autoCloseTimer = new Timer();
        /// <summary>
        /// The custom control currently in Controls, kept so a later Refresh can remove it once
        /// CustomControl has been replaced.
        /// </summary>
        private Control _customControlShown;

        public MsgBoxHH()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            _lblCaption.Font = new Font(Font, System.Drawing.FontStyle.Bold);
            Controls.Add(_picture);
            Controls.Add(_lblCaption);
            Controls.Add(_lblMessage);
            Controls.Add(_buttons);
            _autoCloseTimer.Tick += AutoCloseTimer_Tick;
        }

        public string Message { get; set; }
        public string Caption { get; set; }
        public MsgBoxButtons Buttons { get; set; } = MsgBoxButtons.OK;
        /// <summary>
        /// Hides Form.Icon: this selects the symbol in the picture box, not the icon in the title
        /// bar.
        /// </summary>
        public new MsgBoxIcon Icon { get; set; }
        public Icon CustomIcon { get; set; }
        public bool ShowHelpButton { get; set; }
        public bool ShowClipboardButton { get; set; }
        public MsgBoxDefaultButton DefaultButton { get; set; }
        public int HelpContextID { get; set; }
        public Control CustomControl { get; set; }

        /// <summary>
        /// Millisekunden bis zum automatischen Schließen; 0 schließt nicht.
        /// </summary>
        public int AutoCloseDelay { get; set; }

        /// <summary>
        /// Ergebnis beim automatischen Schließen.
        /// </summary>
        public DialogResult AutoCloseResult { get; set; }

        /// <summary>
        /// Needs both a positive delay and a result other than None; either one alone leaves the
        /// dialog open until the user closes it.
        /// </summary>
        public bool UseAutoClose
        {
            get { return AutoCloseDelay > 0 && AutoCloseResult != DialogResult.None; }
        }

        public Timer AutoCloseTimer
        {
            get { return _autoCloseTimer; }
        }

        /// <summary>
        /// Ob die Fernwartung angefordert wurde.
        /// </summary>
        public bool ViewJiraClicked { get; set; }

        /// <summary>
        /// Baut Symbol, Texte und Schaltflächen aus den Eigenschaften neu auf.
        /// </summary>
        public override void Refresh()
        {
            // CustomIcon takes precedence over Icon; with MsgBoxIcon.None and no custom icon the
            // picture stays empty.
            Icon icon = CustomIcon;
            if (icon == null)
            {
                switch (Icon)
                {
                    case MsgBoxIcon.Info: icon = SystemIcons.Information; break;
                    case MsgBoxIcon.Question: icon = SystemIcons.Question; break;
                    case MsgBoxIcon.Warning: icon = SystemIcons.Warning; break;
                    case MsgBoxIcon.Error: icon = SystemIcons.Error; break;
                }
            }
            _picture.Image = icon?.ToBitmap();
            _lblCaption.Text = Caption ?? string.Empty;
            _lblCaption.Visible = !string.IsNullOrEmpty(Caption);
            _lblMessage.Text = Message ?? string.Empty;
            // The message sits 8 pixels below the caption, or moves up to the caption's top
            // position of 12 when the caption is hidden.
            _lblMessage.Location = new Point(62, _lblCaption.Visible ? _lblCaption.Bottom + 8 : 12);

            // Only a replaced control is removed; the same control stays in place and is only
            // repositioned.
            if (_customControlShown != null && _customControlShown != CustomControl)
                Controls.Remove(_customControlShown);
            _customControlShown = CustomControl;
            // Content ends at whichever is lower, the picture or the message. For example, a
            // message top of 33 plus a preferred height of 40 gives 73, which beats the picture's
            // bottom of 52.
            int bottom = Math.Max(_picture.Bottom, _lblMessage.Top + _lblMessage.PreferredHeight);
            if (CustomControl != null)
            {
                CustomControl.Location = new Point(62, bottom + 8);
                Controls.Add(CustomControl);
                bottom = CustomControl.Bottom;
            }

            _buttons.Controls.Clear();
            System.Windows.Forms.Button[] order = new System.Windows.Forms.Button[7];
            int n = 0;
            // This fixed order decides left-to-right placement, which button the default index
            // refers to and which button becomes the cancel button.
            foreach (MsgBoxButtons b in new[] { MsgBoxButtons.OK, MsgBoxButtons.Yes, MsgBoxButtons.No, MsgBoxButtons.Abort, MsgBoxButtons.Retry, MsgBoxButtons.Ignore, MsgBoxButtons.Cancel })
            {
                if ((Buttons & b) == 0)
                    continue;
                // Each flag name is also a DialogResult name, so parsing it sets the result the
                // button returns; Abort and Cancel share a caption but return different results.
                var btn = new System.Windows.Forms.Button { Text = ButtonText(b), DialogResult = (DialogResult)Enum.Parse(typeof(DialogResult), b.ToString()) };
                order[n++] = btn;
            }
            // Die Schaltflächen stehen von links nach rechts; das Panel füllt von rechts.
            for (int i = n - 1; i >= 0; i--)
                _buttons.Controls.Add(order[i]);
            // The extra buttons are added after the result buttons, so the right-to-left panel
            // places them to the left, with help leftmost.
            if (ShowClipboardButton)
            {
                var copy = new System.Windows.Forms.Button { Text = "Kopieren" };
                copy.Click += (s, e) => Clipboard.SetText((string.IsNullOrEmpty(Caption) ? "" : Caption + Environment.NewLine) + Message);
                _buttons.Controls.Add(copy);
            }
            if (ShowHelpButton)
            {
                var help = new System.Windows.Forms.Button { Text = "Hilfe" };
                help.Click += (s, e) => OnHelpRequested(new HelpEventArgs(MousePosition));
                _buttons.Controls.Add(help);
            }
            // Example: Yes|No|Cancel fills order with Yes, No, Cancel. Button2 then makes No the
            // accept button, and Cancel, being last, becomes the button that Esc triggers.
            int def = (int)DefaultButton;
            System.Windows.Forms.Button defaultBtn = def < n ? order[def] : order[0];
            AcceptButton = defaultBtn;
            CancelButton = order[n > 0 ? n - 1 : 0];
            if (defaultBtn != null)
                ActiveControl = defaultBtn;

            // The width is at least 320, otherwise the wider label's right edge plus 20. The
            // height adds a 20-pixel gap and the 40-pixel button panel below the content.
            ClientSize = new Size(Math.Max(320, Math.Max(_lblMessage.Right, _lblCaption.Right) + 20), bottom + 20 + _buttons.Height);
            base.Refresh();
        }

        /// <summary>
        /// Any value that is not a single known flag, including combined flags, gets the OK
        /// caption.
        /// </summary>
        private static string ButtonText(MsgBoxButtons b)
        {
            switch (b)
            {
                case MsgBoxButtons.Cancel: return "Abbrechen";
                case MsgBoxButtons.Abort: return "Abbrechen";
                case MsgBoxButtons.Retry: return "Wiederholen";
                case MsgBoxButtons.Ignore: return "Ignorieren";
                case MsgBoxButtons.Yes: return "Ja";
                case MsgBoxButtons.No: return "Nein";
                default: return "OK";
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Reset on every showing so that a reused instance does not return the previous result
            // or flag.
            ViewJiraClicked = false;
            DialogResult = DialogResult.None;
            // Runs before base.OnLoad so that Load handlers already see the final layout and size.
            Refresh();
            base.OnLoad(e);
            if (UseAutoClose)
            {
                _autoCloseTimer.Interval = AutoCloseDelay;
                _autoCloseTimer.Start();
            }
        }

        private void AutoCloseTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so it fires only once; setting DialogResult before Close
            // makes it the value ShowDialog returns.
            _autoCloseTimer.Stop();
            DialogResult = AutoCloseResult;
            Close();
        }
    }
}
