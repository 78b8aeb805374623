// Plain stand-in for the Infragistics WinForms suite, namespace Infragistics.Win.UltraWinStatusBar (status bar,
// its panels and events), which cannot be had here. Called members only; properties keep their values. The bar
// is a WinForms StatusStrip showing one label per panel; a click on a panel raises PanelClick, or ButtonClick
// for a panel of style Button.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum PanelStyle { Text, Button, AutoStatusText, Date, Time, Progress, ControlContainer }

    public delegate void PanelEventHandler(object sender, PanelEventArgs e);
    public delegate void PanelClickEventHandler(object sender, PanelClickEventArgs e);

    public class PanelEventArgs : EventArgs
    {
        public PanelEventArgs(UltraStatusPanel panel) { Panel = panel; }
        public UltraStatusPanel Panel { get; }
    }

    public class PanelClickEventArgs : PanelEventArgs
    {
        public PanelClickEventArgs(UltraStatusPanel panel, MouseButtons button) : base(panel) { Button = button; }
        public MouseButtons Button { get; }
    }

    /// <summary>A panel of the status bar, shown as a label.</summary>
    public class UltraStatusPanel
    {
        internal readonly ToolStripStatusLabel Label = new ToolStripStatusLabel();

        internal UltraStatusPanel(string key, UltraStatusBar statusBar)
        {
            Key = key;
            StatusBar = statusBar;
            Label.Name = key;
            Label.Click += (s, e) => statusBar.OnPanelClick(this, (e as MouseEventArgs)?.Button ?? MouseButtons.Left);
        }

        public string Key { get; }
        public UltraStatusBar StatusBar { get; internal set; }
        /// <summary>
        /// In this stub Style only decides which event a click raises (ButtonClick for Button, else
        /// PanelClick); a Date, Time or Progress panel shows just its Text, unlike Infragistics,
        /// which shows the current date or time or a progress bar for those styles.
        /// </summary>
        public PanelStyle Style { get; set; }
        public string Text { get { return Label.Text; } set { Label.Text = value; } }
        public string ToolTipText { get { return Label.ToolTipText; } set { Label.ToolTipText = value; } }
        public bool Visible { get { return Label.Available; } set { Label.Available = value; } }
        public int Width { get { return Label.Width; } set { Label.AutoSize = false; Label.Width = value; } }

        /// <summary>When true the panel takes the free width of the bar.</summary>
        public bool Spring { get { return Label.Spring; } set { Label.Spring = value; } }
    }

    public class UltraStatusPanelsCollection : IEnumerable<UltraStatusPanel>
    {
        private readonly List<UltraStatusPanel> _panels = new List<UltraStatusPanel>();
        private readonly UltraStatusBar _bar;

        internal UltraStatusPanelsCollection(UltraStatusBar bar) { _bar = bar; }

        public int Count => _panels.Count;
        public UltraStatusPanel this[int index] => _panels[index];
        public UltraStatusPanel this[string key] => _panels.First(p => p.Key == key);
        public bool Exists(string key) => _panels.Any(p => p.Key == key);

        public UltraStatusPanel Add(string key)
        {
            var panel = new UltraStatusPanel(key, _bar);
            _panels.Add(panel);
            _bar.Items.Add(panel.Label);
            return panel;
        }

        public void Remove(UltraStatusPanel panel)
        {
            if (_panels.Remove(panel))
                _bar.Items.Remove(panel.Label);
        }

        public IEnumerator<UltraStatusPanel> GetEnumerator() => _panels.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _panels.GetEnumerator();
    }

    public class UltraStatusBar : StatusStrip
    {
        public event PanelClickEventHandler PanelClick;
        public event PanelEventHandler ButtonClick;

        public UltraStatusBar()
        {
            Panels = new UltraStatusPanelsCollection(this);
        }

        public UltraStatusPanelsCollection Panels { get; }

        internal void OnPanelClick(UltraStatusPanel panel, MouseButtons button)
        {
            if (panel.Style == PanelStyle.Button)
                ButtonClick?.Invoke(this, new PanelEventArgs(panel));
            else
                PanelClick?.Invoke(this, new PanelClickEventArgs(panel, button));
        }
    }
}
