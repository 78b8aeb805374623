// Plain stand-in for the Infragistics WinForms suite, namespace Infragistics.Win.UltraWinTabbedMdi (tabbed MDI
// manager, tab groups and tabs), which cannot be had here. Called members only; properties keep their values.
// The manager makes its MdiParent an MDI container, gives each MDI child a tab (a button on a strip above the
// children, the active one checked) and shows the children maximized.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public class MdiTab
    {
        internal MdiTab(Form form) { Form = form; }

        public Form Form { get; }
        public MdiTabGroup TabGroup { get; internal set; }

        public void MoveToGroup(MdiTabGroup group)
        {
            if (TabGroup == group)
                return;
            TabGroup?.RemoveTab(this);
            group.AddTab(this);
        }
    }

    public class MdiTabsCollection : IEnumerable
    {
        internal readonly List<MdiTab> List = new List<MdiTab>();
        public int Count => List.Count;
        public MdiTab this[int index] => List[index];
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public class MdiTabGroup
    {
        internal MdiTabGroup(UltraTabbedMdiManager manager) { Manager = manager; }

        public UltraTabbedMdiManager Manager { get; }
        public MdiTabsCollection Tabs { get; } = new MdiTabsCollection();

        internal void AddTab(MdiTab tab)
        {
            tab.TabGroup = this;
            Tabs.List.Add(tab);
            Manager.OnTabsChanged();
        }

        internal void RemoveTab(MdiTab tab)
        {
            Tabs.List.Remove(tab);
            tab.TabGroup = null;
            if (Tabs.Count == 0 && Manager.TabGroups.Count > 1)
                Manager.TabGroups.List.Remove(this);
            Manager.OnTabsChanged();
        }
    }

    public class MdiTabGroupsCollection : IEnumerable
    {
        internal readonly List<MdiTabGroup> List = new List<MdiTabGroup>();
        public int Count => List.Count;
        public MdiTabGroup this[int index] => List[index];
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public class UltraTabbedMdiManager : Component, ISupportInitialize
    {
        private Form _mdiParent;
        private readonly ToolStrip _strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };

        public UltraTabbedMdiManager() { }

        public UltraTabbedMdiManager(IContainer container) { container?.Add(this); }

        /// <summary>
        /// Nothing in this stub reads ClientAreaAppearance; it only keeps the value, whereas the
        /// library uses it for the look of the MDI client area.
        /// </summary>
        public Appearance ClientAreaAppearance { get; set; } = new Appearance();
        public MdiTabGroupsCollection TabGroups { get; } = new MdiTabGroupsCollection();

        /// <summary>The form whose MDI children are shown as tabs; it becomes an MDI container.</summary>
        public Form MdiParent
        {
            get { return _mdiParent; }
            set
            {
                if (_mdiParent == value)
                    return;
                if (_mdiParent != null)
                {
                    _mdiParent.MdiChildActivate -= MdiParent_MdiChildActivate;
                    _mdiParent.Controls.Remove(_strip);
                }
                _mdiParent = value;
                if (_mdiParent != null)
                {
                    _mdiParent.IsMdiContainer = true;
                    _mdiParent.Controls.Add(_strip);
                    _mdiParent.MdiChildActivate += MdiParent_MdiChildActivate;
                }
                OnTabsChanged();
            }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing here, so setting properties between them takes effect
        /// at once; the library holds back its setup until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The tab of a form, or null when it has none.</summary>
        public MdiTab TabFromForm(Form form)
        {
            return TabGroups.List.SelectMany(g => g.Tabs.List).FirstOrDefault(t => t.Form == form);
        }

        private void MdiParent_MdiChildActivate(object sender, EventArgs e)
        {
            Form child = _mdiParent.ActiveMdiChild;
            if (child != null && TabFromForm(child) == null)
            {
                if (TabGroups.Count == 0)
                    TabGroups.List.Add(new MdiTabGroup(this));
                var tab = new MdiTab(child);
                child.FormClosed += (s, a) => tab.TabGroup?.RemoveTab(tab);
                child.TextChanged += (s, a) => OnTabsChanged();
                TabGroups[0].AddTab(tab);
                child.WindowState = FormWindowState.Maximized;
            }
            OnTabsChanged();
        }

        internal void OnTabsChanged()
        {
            _strip.Items.Clear();
            Form active = _mdiParent?.ActiveMdiChild;
            foreach (MdiTabGroup group in TabGroups.List)
                foreach (MdiTab tab in group.Tabs.List)
                {
                    MdiTab t = tab;
                    var button = new ToolStripButton(t.Form.Text) { Checked = t.Form == active };
                    button.Click += (s, e) => t.Form.Activate();
                    _strip.Items.Add(button);
                }
            _strip.Visible = _strip.Items.Count > 0;
        }
    }
}
