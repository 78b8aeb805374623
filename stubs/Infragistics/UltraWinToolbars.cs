// Plain stand-in for the Infragistics WinForms suite, namespace Infragistics.Win.UltraWinToolbars (toolbars
// manager, toolbars, tools and their collections), which cannot be had here. Called members only; properties
// keep their values. Each toolbar is shown as a WinForms ToolStrip in the container it docks within; tools on a
// toolbar are instances of the manager's pooled tools (shared properties, own instance properties).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum ToolDisplayStyle { Default, DefaultForToolType, ImageOnlyOnToolbars, ImageAndText, TextOnlyAlways, TextOnlyInMenus }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void ToolEventHandler(object sender, ToolEventArgs e);
    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

    public class ToolEventArgs : EventArgs
    {
        public ToolEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; }
    }

    public class ToolClickEventArgs : ToolEventArgs
    {
        public ToolClickEventArgs(ToolBase tool) : base(tool) { }
    }

    public class ToolDropdownEventArgs : ToolEventArgs
    {
        public ToolDropdownEventArgs(ToolBase tool) : base(tool) { }
    }

    public class AppearancesHolder
    {
        public Appearance Appearance { get; } = new Appearance();
    }

    /// <summary>Properties shared by a pooled tool and all its instances; a change updates the shown items.</summary>
    public class SharedProps
    {
        private string _caption, _toolTipText, _statusText;
        private ToolDisplayStyle _displayStyle;
        private bool _enabled = true;
        internal event EventHandler Changed;

        public SharedProps() { AppearancesSmall.Appearance.ImageChanged += (s, e) => OnChanged(); }

        public string Name { get; set; }
        public string Category { get; set; }
        public Shortcut Shortcut { get; set; }
        public AppearancesHolder AppearancesSmall { get; } = new AppearancesHolder();
        public AppearancesHolder AppearancesLarge { get; } = new AppearancesHolder();
        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
        public string ToolTipText { get { return _toolTipText; } set { _toolTipText = value; OnChanged(); } }
        public string StatusText { get { return _statusText; } set { _statusText = value; OnChanged(); } }
        public ToolDisplayStyle DisplayStyle { get { return _displayStyle; } set { _displayStyle = value; OnChanged(); } }
        public bool Enabled { get { return _enabled; } set { _enabled = value; OnChanged(); } }
        /// <summary>Width of the shown item (0: its own width).</summary>
        public int Width { get; set; }

        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Properties of one instance of a tool (on a toolbar, in a menu or in the pool).</summary>
    public class InstanceProps
    {
        public bool Visible { get; set; } = true;
        public bool IsFirstInGroup { get; set; }
    }

    /// <summary>A tool: pooled in the manager's Tools, placed on toolbars and menus as instances by key.</summary>
    public abstract class ToolBase
    {
        protected ToolBase(string key)
        {
            Key = key;
            SharedProps = new SharedProps { Name = key };
        }

        public string Key { get; }
        public SharedProps SharedProps { get; private set; }
        public SharedProps SharedPropsInternal => SharedProps;
        public InstanceProps InstanceProps { get; private set; } = new InstanceProps();
        public UltraToolbarsManager Manager { get; internal set; }
        public object Tag { get; set; }

        /// <summary>The shown element of this instance; its Rect is the place on the toolbar (empty while not shown).</summary>
        public ToolUIElement UIElement => new ToolUIElement(_item);
        private ToolStripItem _item;

        /// <summary>A new instance of this tool: same key and shared properties, own instance properties.</summary>
        internal virtual ToolBase CreateInstance()
        {
            var copy = (ToolBase)MemberwiseClone();
            copy.InstanceProps = new InstanceProps();
            return copy;
        }

        internal virtual ToolStripItem CreateItem()
        {
            return new ToolStripButton();
        }

        /// <summary>The shown item of this instance, kept in step with the shared properties.</summary>
        internal ToolStripItem BuildItem()
        {
            ToolStripItem item = CreateItem();
            item.Name = Key;
            _item = item;
            EventHandler update = (s, e) =>
            {
                item.Text = SharedProps.Caption;
                item.ToolTipText = string.IsNullOrEmpty(SharedProps.ToolTipText) ? SharedProps.Caption : SharedProps.ToolTipText;
                item.Enabled = SharedProps.Enabled;
                item.Image = SharedProps.AppearancesSmall.Appearance.Image as Image;
                if (SharedProps.DisplayStyle == ToolDisplayStyle.TextOnlyAlways)
                    item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                else if (SharedProps.DisplayStyle == ToolDisplayStyle.ImageOnlyOnToolbars && item.Image != null && !(item.OwnerItem is ToolStripDropDownItem))
                    item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                else
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            };
            update(null, null);
            SharedProps.Changed += update;
            item.Disposed += (s, e) => SharedProps.Changed -= update;
            item.Click += (s, e) =>
            {
                // The menus the item was chosen from close before the tool acts (a dialog it opens would leave them drawn).
                for (var menu = item.GetCurrentParent() as ToolStripDropDown; menu != null; menu = menu.OwnerItem?.GetCurrentParent() as ToolStripDropDown)
                    menu.Close();
                Manager?.OnToolClick(this);
            };
            return item;
        }
    }

    public class ToolUIElement : UIElement
    {
        internal ToolUIElement(ToolStripItem item) : base(item?.Owner) { Rect = item?.Bounds ?? Rectangle.Empty; }
        public Rectangle Rect { get; }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
        public UIElementButtonStyle ButtonStyle { get; set; }
    }

    public class StateButtonTool : ToolBase
    {
        private bool _checked;
        public StateButtonTool(string key) : base(key) { }

        public bool Checked
        {
            get { return _checked; }
            set { if (_checked == value) return; _checked = value; SharedProps.OnChanged(); Manager?.OnToolValueChanged(this); }
        }

        internal override ToolStripItem CreateItem()
        {
            var b = new ToolStripButton { Checked = _checked };
            b.Click += (s, e) => Checked = !Checked;
            SharedProps.Changed += (s, e) => b.Checked = _checked;
            return b;
        }
    }

    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }
        internal override ToolStripItem CreateItem() { return new ToolStripLabel(); }
    }

    public class TextBoxTool : ToolBase
    {
        private string _text = "";
        public TextBoxTool(string key) : base(key) { }

        public string Text
        {
            get { return _text; }
            set { if (_text == value) return; _text = value ?? ""; Manager?.OnToolValueChanged(this); }
        }

        internal override ToolStripItem CreateItem()
        {
            var t = new ToolStripTextBox { Text = _text };
            t.TextChanged += (s, e) => Text = t.Text;
            return t;
        }
    }

    public class ComboBoxTool : ToolBase
    {
        /// <summary>The chosen value, shared by the tool and its instances (copies).</summary>
        private sealed class Selection
        {
            public object Value;
            public event EventHandler Changed;
            public void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        }

        private readonly Selection _selection = new Selection();
        public ComboBoxTool(string key) : base(key) { }
        public ValueList ValueList { get; } = new ValueList();
        public string Text { get; set; }
        public DropDownStyle DropDownStyle { get; set; }

        /// <summary>The chosen data value; a change raises ToolValueChanged.</summary>
        public object Value
        {
            get { return _selection.Value; }
            set { if (Equals(_selection.Value, value)) return; _selection.Value = value; _selection.OnChanged(); Manager?.OnToolValueChanged(Manager.Tools[Key] ?? this); }
        }

        /// <summary>The item of the chosen value; set by code it raises no ToolValueChanged.</summary>
        public ValueListItem SelectedItem
        {
            get { return ValueList.ValueListItems.Cast<ValueListItem>().FirstOrDefault(i => Equals(i.DataValue, _selection.Value)); }
            set { _selection.Value = value?.DataValue; _selection.OnChanged(); }
        }

        public int SelectedIndex
        {
            get { return ValueList.ValueListItems.Cast<ValueListItem>().ToList().IndexOf(SelectedItem); }
            set { SelectedItem = value >= 0 && value < ValueList.ValueListItems.Count ? ValueList.ValueListItems[value] : null; }
        }

        /// <summary>A combo box with the items of the value list (read again when it drops down); the user's choice sets Value.</summary>
        internal override ToolStripItem CreateItem()
        {
            var c = new ToolStripComboBox { DropDownStyle = DropDownStyle == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
            if (SharedProps.Width > 0)
                c.Width = SharedProps.Width;
            bool filling = false;
            EventHandler fill = (s, e) =>
            {
                filling = true;
                c.Items.Clear();
                c.Items.AddRange(ValueList.ValueListItems.Cast<object>().ToArray());
                c.SelectedItem = SelectedItem;
                filling = false;
            };
            fill(null, null);
            _selection.Changed += fill;
            c.Disposed += (s, e) => _selection.Changed -= fill;
            c.DropDown += fill;
            c.SelectedIndexChanged += (s, e) => { if (!filling && c.SelectedItem is ValueListItem) Value = ((ValueListItem)c.SelectedItem).DataValue; };
            return c;
        }
    }

    /// <summary>A drop-down menu whose entries are instances of pooled tools.</summary>
    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key)
        {
            Tools = new ToolsCollection(() => Manager);
        }

        /// <summary>The entries; every instance of the menu shows the same ones.</summary>
        public ToolsCollection Tools { get; }

        internal override ToolStripItem CreateItem()
        {
            var d = new ToolStripDropDownButton();
            d.DropDownOpening += (s, e) =>
            {
                d.DropDownItems.Clear();
                foreach (ToolBase t in Tools)
                    if (t.InstanceProps.Visible)
                    {
                        if (t.InstanceProps.IsFirstInGroup && d.DropDownItems.Count > 0)
                            d.DropDownItems.Add(new ToolStripSeparator());
                        d.DropDownItems.Add(t.BuildItem());
                    }
                Manager?.OnBeforeToolDropdown(this);
            };
            d.DropDownClosed += (s, e) => Manager?.OnAfterToolCloseup(this);
            // A placeholder entry lets the arrow open the menu before it is filled.
            d.DropDownItems.Add(new ToolStripMenuItem());
            return d;
        }

        /// <summary>Shows the menu's visible entries as a context menu at the mouse position.</summary>
        public void ShowPopup()
        {
            var menu = new ContextMenuStrip();
            foreach (ToolBase t in Tools)
                if (t.InstanceProps.Visible)
                {
                    if (t.InstanceProps.IsFirstInGroup && menu.Items.Count > 0)
                        menu.Items.Add(new ToolStripSeparator());
                    menu.Items.Add(t.BuildItem());
                }
            menu.Closed += (s, e) => menu.BeginInvoke((Action)menu.Dispose);
            Manager?.OnBeforeToolDropdown(this);
            menu.Show(Cursor.Position);
        }
    }

    /// <summary>A menu listing the MDI children of the form the toolbar is on; choosing one activates it.</summary>
    public class MdiWindowListTool : ToolBase
    {
        public MdiWindowListTool(string key) : base(key) { }

        internal override ToolStripItem CreateItem()
        {
            var d = new ToolStripDropDownButton();
            d.DropDownItems.Add(new ToolStripMenuItem());
            d.DropDownOpening += (s, e) =>
            {
                d.DropDownItems.Clear();
                Form form = d.Owner?.FindForm();
                foreach (Form child in form?.MdiChildren ?? new Form[0])
                {
                    Form f = child;
                    d.DropDownItems.Add(f.Text, null, (s2, e2) => f.Activate());
                }
            };
            return d;
        }
    }

    /// <summary>A tool that drops down a control; shown as a drop-down button.</summary>
    public class PopupControlContainerTool : ToolBase
    {
        public PopupControlContainerTool(string key) : base(key) { }
        internal override ToolStripItem CreateItem() { return new ToolStripDropDownButton(); }
    }

    /// <summary>The manager's pool of tools, found by key (null for an unknown key).</summary>
    public class RootToolsCollection : IEnumerable<ToolBase>
    {
        private readonly List<ToolBase> _tools = new List<ToolBase>();
        private readonly UltraToolbarsManager _manager;

        internal RootToolsCollection(UltraToolbarsManager manager) { _manager = manager; }

        public int Count => _tools.Count;
        public ToolBase this[int index] => _tools[index];
        public ToolBase this[string key] => _tools.FirstOrDefault(t => t.Key == key);
        public bool Exists(string key) => this[key] != null;

        public void Add(ToolBase tool)
        {
            if (Exists(tool.Key))
                throw new ArgumentException("Key already exists: " + tool.Key);
            tool.Manager = _manager;
            _tools.Add(tool);
        }

        public void AddRange(ToolBase[] tools)
        {
            foreach (ToolBase tool in tools)
                Add(tool);
        }

        public IEnumerator<ToolBase> GetEnumerator() => _tools.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _tools.GetEnumerator();
    }

    /// <summary>The tool instances of a toolbar or a menu, in their order.</summary>
    public class ToolsCollection : IEnumerable<ToolBase>
    {
        private readonly List<ToolBase> _tools = new List<ToolBase>();
        private readonly Func<UltraToolbarsManager> _manager;
        internal event EventHandler Changed;

        internal ToolsCollection(Func<UltraToolbarsManager> manager) { _manager = manager; }

        public int Count => _tools.Count;
        public ToolBase this[int index] => _tools[index];
        public ToolBase this[string key] => _tools.FirstOrDefault(t => t.Key == key);
        public bool Exists(string key) => this[key] != null;
        public int IndexOf(string key) => _tools.FindIndex(t => t.Key == key);

        /// <summary>Places a new instance of the pooled tool with this key at the end.</summary>
        public ToolBase AddTool(string key)
        {
            ToolBase pooled = _manager()?.Tools[key];
            if (pooled == null)
                throw new ArgumentException("No tool with key " + key + " in the manager's Tools.");
            ToolBase instance = pooled.CreateInstance();
            _tools.Add(instance);
            Changed?.Invoke(this, EventArgs.Empty);
            return instance;
        }

        /// <summary>Places an instance of each of these pooled tools (by key) at the end.</summary>
        public void AddRange(ToolBase[] tools)
        {
            foreach (ToolBase tool in tools)
                AddTool(tool.Key);
        }

        /// <summary>Moves the tool to newIndex, counted after it has been taken out.</summary>
        public void Move(ToolBase tool, int newIndex)
        {
            if (!_tools.Remove(tool))
                return;
            _tools.Insert(Math.Max(0, Math.Min(newIndex, _tools.Count)), tool);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerator<ToolBase> GetEnumerator() => _tools.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _tools.GetEnumerator();
    }

    /// <summary>Area of a form into which toolbars dock.</summary>
    public class UltraToolbarsDockArea : ContainerControl
    {
        public UltraToolbarsManager ToolbarsManager { get; set; }
    }

    /// <summary>A toolbar, shown as a ToolStrip docked in its container.</summary>
    public class UltraToolbar
    {
        private readonly ToolStrip _strip = new ToolbarStrip { GripStyle = ToolStripGripStyle.Hidden };
        private Control _container;

        internal UltraToolbar(string key, UltraToolbarsManager manager)
        {
            Key = key;
            ToolbarsManager = manager;
            Tools = new ToolsCollection(() => ToolbarsManager);
            Tools.Changed += (s, e) => Rebuild();
            DockWithinContainer = manager.DockWithinContainer;
        }

        public string Key { get; }
        public UltraToolbarsManager ToolbarsManager { get; }
        public ToolsCollection Tools { get; }
        public int DockedRow { get; set; }
        public bool IsMainMenuBar { get; set; }
        public bool FillEntireRow { get; set; }
        public string Text { get { return _strip.Text; } set { _strip.Text = value; } }
        public bool Visible { get { return _strip.Visible; } set { _strip.Visible = value; } }
        public Point DockedLocation => _strip.Location;

        /// <summary>The control in which the toolbar is shown (docked at the top).</summary>
        public Control DockWithinContainer
        {
            get { return _container; }
            set
            {
                if (_container == value)
                    return;
                _container?.Controls.Remove(_strip);
                _container = value;
                if (_container != null)
                {
                    _strip.Dock = DockStyle.Top;
                    _container.Controls.Add(_strip);
                }
            }
        }

        /// <summary>Escape in one of its drop-downs leaves the strip Mono's keyboard-active one, whose handle the next
        /// click reads: the strip gives that up when it is disposed.</summary>
        private sealed class ToolbarStrip : ToolStrip
        {
            protected override void Dispose(bool disposing)
            {
                typeof(ToolStrip).GetProperty("KeyboardActive", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(this, false);
                base.Dispose(disposing);
            }
        }

        private void Rebuild()
        {
            foreach (ToolStripItem old in _strip.Items.Cast<ToolStripItem>().ToList())
                old.Dispose();
            _strip.Items.Clear();
            foreach (ToolBase tool in Tools)
            {
                if (!tool.InstanceProps.Visible)
                    continue;
                if (tool.InstanceProps.IsFirstInGroup && _strip.Items.Count > 0)
                    _strip.Items.Add(new ToolStripSeparator());
                _strip.Items.Add(tool.BuildItem());
            }
        }
    }

    public class ToolbarsCollection : IEnumerable<UltraToolbar>
    {
        private readonly List<UltraToolbar> _toolbars = new List<UltraToolbar>();
        private readonly UltraToolbarsManager _manager;

        internal ToolbarsCollection(UltraToolbarsManager manager) { _manager = manager; }

        public int Count => _toolbars.Count;
        public UltraToolbar this[int index] => _toolbars[index];
        public UltraToolbar this[string key] => _toolbars.First(t => t.Key == key);
        public bool Exists(string key) => _toolbars.Any(t => t.Key == key);

        public UltraToolbar AddToolbar(string key)
        {
            if (Exists(key))
                throw new ArgumentException("Key already exists: " + key);
            var toolbar = new UltraToolbar(key, _manager);
            _toolbars.Add(toolbar);
            return toolbar;
        }

        public IEnumerator<UltraToolbar> GetEnumerator() => _toolbars.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _toolbars.GetEnumerator();
    }

    /// <summary>Holds the toolbars and the pool of tools of a form and raises the tool events.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        public event ToolClickEventHandler ToolClick;
        public event ToolEventHandler ToolValueChanged;
        public event ToolDropdownEventHandler BeforeToolDropdown;
        public event ToolDropdownEventHandler AfterToolCloseup;

        public UltraToolbarsManager()
        {
            Toolbars = new ToolbarsCollection(this);
            Tools = new RootToolsCollection(this);
        }

        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }

        public ToolbarsCollection Toolbars { get; }
        public RootToolsCollection Tools { get; }
        /// <summary>Container in which new toolbars are shown.</summary>
        public ContainerControl DockWithinContainer { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Enabled { get; set; } = true;
        public Color ImageTransparentColor { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        internal void OnToolClick(ToolBase tool)
        {
            if (Enabled)
                ToolClick?.Invoke(this, new ToolClickEventArgs(tool));
        }

        internal void OnToolValueChanged(ToolBase tool) { ToolValueChanged?.Invoke(this, new ToolEventArgs(tool)); }
        internal void OnBeforeToolDropdown(ToolBase tool) { BeforeToolDropdown?.Invoke(this, new ToolDropdownEventArgs(tool)); }
        internal void OnAfterToolCloseup(ToolBase tool) { AfterToolCloseup?.Invoke(this, new ToolDropdownEventArgs(tool)); }
    }
}
