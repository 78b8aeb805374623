// Stand-in for the Infragistics WinForms suite, namespace Infragistics.Win.UltraWinDock (dock manager,
// docking areas, dockable windows, auto-hide and unpinned tab areas), which cannot be had here. Plain
// containers that show their children (a docking area can be made wider or narrower at its inner edge); only
// the members the parts call.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>Owns the docking areas and windows of a form.</summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        public UltraDockManager() { }

        public UltraDockManager(IContainer container) { container?.Add(this); }

        /// <summary>True between BeginInit and EndInit (designer initialisation).</summary>
        public bool Initializing { get; private set; }

        public void BeginInit() { Initializing = true; }

        public void EndInit() { Initializing = false; }

        /// <summary>The dockable windows docked by this manager, in the order they were docked.</summary>
        public System.Collections.Generic.List<DockableWindow> Panes { get; } = new System.Collections.Generic.List<DockableWindow>();

        public event PanesEventHandler DoubleClickSplitterBar;

        /// <summary>Puts the window into the area, docks the area at the location and shows both.</summary>
        public void DockTo(DockableWindow window, WindowDockingArea area, DockedLocation location)
        {
            if (window.Parent != area)
                area.Controls.Add(window);
            window.Dock = DockStyle.Fill;
            if (!Panes.Contains(window))
                Panes.Add(window);
            if (!area.Panes.Contains(window))
                area.Panes.Add(window);
            Dock(window, location);
        }

        /// <summary>Shows a closed window again, its area docked at the location.</summary>
        public void Dock(DockableWindow window, DockedLocation location)
        {
            window.Closed = false;
            if (window.Parent is WindowDockingArea area)
            {
                area.Dock = location == DockedLocation.DockedLeft ? DockStyle.Left : location == DockedLocation.DockedRight ? DockStyle.Right
                    : location == DockedLocation.DockedTop ? DockStyle.Top : location == DockedLocation.DockedBottom ? DockStyle.Bottom : DockStyle.None;
                area.Visible = true;
            }
        }

        /// <summary>Unpins the window (auto-hide): its area shrinks to a narrow edge; pinning it again restores the width.</summary>
        public void AutoHideControl(DockableWindow window, WindowDockingArea area, bool autoHide)
        {
            window.Pinned = !autoHide;
            if (autoHide && area.Width > AutoHideWidth)
            {
                area.PinnedWidth = area.Width;
                area.Width = AutoHideWidth;
            }
            else if (!autoHide && area.PinnedWidth > 0)
                area.Width = area.PinnedWidth;
        }

        private const int AutoHideWidth = 24;
    }

    public enum DockedLocation { Floating, DockedLeft, DockedRight, DockedTop, DockedBottom }

    public class PanesEventArgs : System.EventArgs
    {
        public PanesEventArgs(DockableWindow[] panes) { Panes = panes; }
        public DockableWindow[] Panes { get; }
    }

    public delegate void PanesEventHandler(object sender, PanesEventArgs e);

    /// <summary>Area on the form that holds docked windows; a left or right area has a splitter at its inner edge
    /// that the user drags to change its width.</summary>
    public class WindowDockingArea : Panel
    {
        private const int SplitterWidth = 4;
        private const int MinWidth = 24;
        private int _dragX = -1, _dragWidth;   // while dragging: the mouse's screen x and the width at the start

        public UltraDockManager Owner { get; set; }

        /// <summary>Keeps the splitter's strip free at the inner edge.</summary>
        protected override void OnDockChanged(System.EventArgs e)
        {
            base.OnDockChanged(e);
            Padding = new Padding(Dock == DockStyle.Right ? SplitterWidth : 0, 0, Dock == DockStyle.Left ? SplitterWidth : 0, 0);
        }

        private bool OnSplitter(int x)
        {
            return Dock == DockStyle.Left ? x >= Width - SplitterWidth : Dock == DockStyle.Right && x < SplitterWidth;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && OnSplitter(e.X))
            {
                _dragX = MousePosition.X;
                _dragWidth = Width;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = _dragX >= 0 || OnSplitter(e.X) ? Cursors.VSplit : Cursors.Default;
            if (_dragX >= 0)
                Width = System.Math.Max(MinWidth, _dragWidth + (Dock == DockStyle.Left ? 1 : -1) * (MousePosition.X - _dragX));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragX = -1;
        }

        /// <summary>The windows docked in this area.</summary>
        public System.Collections.Generic.List<DockableWindow> Panes { get; } = new System.Collections.Generic.List<DockableWindow>();

        /// <summary>Width before the area's window was unpinned.</summary>
        internal int PinnedWidth { get; set; }
    }

    /// <summary>A docked window showing its content below a caption bar.</summary>
    public class DockableWindow : Panel
    {
        private string _caption;
        private string _additionalTitleBarText;

        public DockableWindow()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            Padding = new Padding(0, 18, 0, 0);
        }

        public UltraDockManager Owner { get; set; }

        private bool _closed;

        /// <summary>True after Close, until the manager docks the window again; the area of a closed window is hidden.</summary>
        public bool Closed
        {
            get { return _closed; }
            internal set
            {
                _closed = value;
                Visible = !value;
                if (Parent is WindowDockingArea area)
                    area.Visible = area.Panes.Exists(p => !p.Closed);
            }
        }

        public void Close() { Closed = true; }

        /// <summary>Whether the window offers its pin button.</summary>
        public bool ShowPin { get; set; } = true;

        /// <summary>False while the window is unpinned (auto-hide).</summary>
        public bool Pinned { get; set; } = true;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; Invalidate(); }
        }

        /// <summary>Text shown in the caption bar after the caption.</summary>
        public string AdditionalTitleBarText
        {
            get { return _additionalTitleBarText; }
            set { _additionalTitleBarText = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var bar = new Rectangle(0, 0, Width, Padding.Top);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, bar);
            var text = string.IsNullOrEmpty(_additionalTitleBarText) ? _caption : _caption + " " + _additionalTitleBarText;
            TextRenderer.DrawText(e.Graphics, text, Font, bar, SystemColors.ActiveCaptionText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>Holds the docking areas whose panes are unpinned.</summary>
    public class AutoHideControl : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>Edge area showing the tabs of unpinned panes.</summary>
    public class UnpinnedTabArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>A pane that holds one control; Key names it, Text is its caption.</summary>
    public class DockableControlPane
    {
        public DockableControlPane(string key, string text, Control control)
        {
            Key = key;
            Text = text;
            Control = control;
        }

        public string Key { get; }
        public string Text { get; set; }
        public Control Control { get; }
    }

    public class PaneEventArgs : System.EventArgs
    {
        public PaneEventArgs(DockableControlPane pane) { Pane = pane; }
        public DockableControlPane Pane { get; }
    }

    public class ControlPaneEventArgs : PaneEventArgs
    {
        public ControlPaneEventArgs(DockableControlPane pane) : base(pane) { }
    }

    public class PaneDisplayedEventArgs : PaneEventArgs
    {
        public PaneDisplayedEventArgs(DockableControlPane pane) : base(pane) { }
    }

    public enum PaneButton { Close, Pin, Maximize }

    public class PaneButtonEventArgs : PaneEventArgs
    {
        public PaneButtonEventArgs(DockableControlPane pane, PaneButton button) : base(pane) { Button = button; }
        public PaneButton Button { get; }
    }
}
