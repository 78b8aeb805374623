// Stand-in for the Infragistics WinForms suite, namespace Infragistics.Win.Misc (UltraPanel), which cannot
// be had here. A panel with a client area, drawn with its Appearance and border; only the members the parts call.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum PanelDoubleClickAction { None, MoveToFront }

    /// <summary>The area of an UltraPanel that holds its child controls.</summary>
    public class UltraPanelClientArea : System.Windows.Forms.Panel
    {
        public UltraPanelClientArea()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>The back colour as set by the designer; it is the control's BackColor.</summary>
        public Color BackColorInternal
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public PanelDoubleClickAction DoubleClickAction { get; set; }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (DoubleClickAction == PanelDoubleClickAction.MoveToFront && Parent != null)
                Parent.BringToFront();
        }
    }

    /// <summary>Panel whose children live in ClientArea; Appearance gives its colours and border.</summary>
    public class UltraPanel : System.Windows.Forms.Panel, IUltraControl
    {
        private readonly UltraPanelClientArea _clientArea = new UltraPanelClientArea();
        private UIElementBorderStyle _borderStyle;

        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        public UltraPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            _clientArea.Dock = DockStyle.Fill;
            _clientArea.MouseEnter += (s, e) => OnMouseEnterElement();
            _clientArea.MouseLeave += (s, e) => OnMouseLeaveElement();
            Controls.Add(_clientArea);
        }

        public UltraPanelClientArea ClientArea => _clientArea;

        public Appearance Appearance { get; } = new Appearance();

        public new UIElementBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                // The border is drawn by the panel around its client area.
                Padding = new Padding(value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? 0 : 1);
                Invalidate();
            }
        }

        /// <summary>Scrolling happens in the client area, where the children are.</summary>
        public override bool AutoScroll
        {
            get { return _clientArea.AutoScroll; }
            set { _clientArea.AutoScroll = value; }
        }

        void IUltraControl.WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            OnMouseEnterElement();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            OnMouseLeaveElement();
        }

        private void OnMouseEnterElement()
        {
            MouseEnterElement?.Invoke(this, new UIElementEventArgs(new PanelUIElement(this)));
        }

        private void OnMouseLeaveElement()
        {
            MouseLeaveElement?.Invoke(this, new UIElementEventArgs(new PanelUIElement(this)));
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Appearance.FillBackground(e.Graphics, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_borderStyle == UIElementBorderStyle.None || _borderStyle == UIElementBorderStyle.Default)
                return;
            if (Appearance.BorderAlpha == Alpha.Transparent)
                return;
            var color = Appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : Appearance.BorderColor;
            int t = Math.Max(1, Appearance.BorderThickness);
            using (var pen = new Pen(color, t))
            {
                pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
