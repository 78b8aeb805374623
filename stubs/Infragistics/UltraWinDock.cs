// Stand-in for the Infragistics WinForms suite, namespace Infragistics.Win.UltraWinDock (dock manager,
// docking areas, dockable windows, auto-hide and unpinned tab areas), which cannot be had here. Plain
// containers that show their children; only the members the parts call.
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
    }

    /// <summary>Area on the form that holds docked windows.</summary>
    public class WindowDockingArea : Panel
    {
        public UltraDockManager Owner { get; set; }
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
}
