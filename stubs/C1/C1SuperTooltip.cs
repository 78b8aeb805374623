// Stand-in for ComponentOne's C1SuperTooltip component (C1.Win.C1SuperTooltip), which cannot be had here.
// Only the members the parts call; each property keeps its value. A tooltip shows its HTML text in a small
// borderless window with a C1SuperLabel, when the pointer rests on its control or when Show is called.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace C1.Win.C1SuperTooltip
{
    public class C1SuperTooltip : Component, ISupportInitialize
    {
        public C1SuperTooltip()
        {
            _hideTimer.Tick += (s, e) => Hide();
            _showTimer.Tick += (s, e) =>
            {
                _showTimer.Stop();
                if (_hoverControl != null)
                    Show(GetToolTip(_hoverControl), _hoverControl, _hoverControl.PointToClient(Cursor.Position + new Size(0, 20)), AutoPopDelay);
            };
        }
        public C1SuperTooltip(IContainer container) : this() { container?.Add(this); }

        public bool Active { get; set; } = true;
        public Rectangle ClientRectangle { get; set; }
        public LinearGradientMode GradientFillDirection { get; set; }
        public ImageList ImageList { get; set; }
        public bool IntegralHeight { get; set; }
        public Point Location { get; set; }

        /// <summary>Images that the HTML texts name with &lt;img src='key'&gt;.</summary>
        public ImageCollection Images { get; set; } = new ImageCollection();
        public bool IsBalloon { get; set; }
        /// <summary>Milliseconds the pointer rests on a control before its tooltip shows.</summary>
        public int InitialDelay { get; set; } = 500;
        /// <summary>Milliseconds a tooltip stays; 0 keeps it until the pointer leaves.</summary>
        public int AutoPopDelay { get; set; }

        private readonly Dictionary<Control, string> _texts = new Dictionary<Control, string>();
        private Form _window;
        private C1SuperLabel _label;
        private readonly Timer _showTimer = new Timer();
        private readonly Timer _hideTimer = new Timer();
        private Control _hoverControl;

        /// <summary>The HTML text of the control's tooltip; null or empty removes it.</summary>
        public void SetToolTip(Control control, string text)
        {
            if (!_texts.ContainsKey(control))
            {
                control.MouseEnter += Control_MouseEnter;
                control.MouseLeave += Control_MouseLeave;
            }
            _texts[control] = text;
        }

        public string GetToolTip(Control control)
        {
            return control != null && _texts.TryGetValue(control, out var text) ? text : string.Empty;
        }

        /// <summary>Shows the text at location (client coordinates of control); duration 0 stays until Hide.</summary>
        public void Show(string text, Control control, Point location, int duration = 0)
        {
            if (_window == null)
            {
                _label = new C1SuperLabel { AutoSizeEx = true, Width = 260, Location = Point.Empty, BackColor = SystemColors.Info, LabelType = C1SuperLabel.LabelTypeEnum.Info };
                _window = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, TopMost = true };
                _label.SizeChanged += (s, e) => _window.ClientSize = _label.Size;
                _window.Controls.Add(_label);
            }
            _label.Images = Images;
            _label.Text = text;
            _window.ClientSize = _label.Size;
            _window.Location = control.PointToScreen(location);
            if (!_window.Visible)
                _window.Show();
            _label.Invalidate();
            _hideTimer.Stop();
            if (duration > 0)
            {
                _hideTimer.Interval = duration;
                _hideTimer.Start();
            }
        }

        public void Hide()
        {
            _hideTimer.Stop();
            _showTimer.Stop();
            if (_window != null)
                _window.Hide();
        }

        public void RemoveAll()
        {
            foreach (var control in _texts.Keys)
            {
                control.MouseEnter -= Control_MouseEnter;
                control.MouseLeave -= Control_MouseLeave;
            }
            _texts.Clear();
            Hide();
        }

        private void Control_MouseEnter(object sender, System.EventArgs e)
        {
            _hoverControl = (Control)sender;
            if (!Active || string.IsNullOrEmpty(GetToolTip(_hoverControl)))
                return;
            _showTimer.Interval = System.Math.Max(1, InitialDelay);
            _showTimer.Start();
        }

        private void Control_MouseLeave(object sender, System.EventArgs e)
        {
            _hoverControl = null;
            Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _showTimer.Dispose();
                _hideTimer.Dispose();
                _window?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>True between BeginInit and EndInit (designer initialisation).</summary>
        public bool Initializing { get; private set; }

        public void BeginInit() { Initializing = true; }
        public void EndInit() { Initializing = false; }
    }
}
