// Stand-in for the Infragistics WinForms suite, namespace Infragistics.Win.UltraWinListView (UltraListView),
// which cannot be had here. A WinForms ListView showing the visible items with their images; only the
// members the parts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    public enum UltraListViewStyle { Details, List, SingleColumn, Icons, Tiles, Thumbnails }

    public class UltraListViewItemSettings
    {
        internal UltraListViewItem Owner;
        private DefaultableBoolean _visible = DefaultableBoolean.Default;

        /// <summary>False hides the item from the list; Default and True show it.</summary>
        public DefaultableBoolean Visible
        {
            get { return _visible; }
            set { _visible = value; Owner?.List?.RefreshItems(); }
        }
    }

    public class UltraListViewItemSettingsOfList
    {
        public Size ImageFittingSize { get; set; } = new Size(16, 16);
    }

    public class UltraListViewItem
    {
        internal UltraListView List;
        internal readonly ListViewItem Shown = new ListViewItem();

        public UltraListViewItem()
        {
            Settings = new UltraListViewItemSettings { Owner = this };
            Shown.Tag = this;
        }

        public string Key { get; set; }

        public string Text
        {
            get { return Shown.Text; }
            set { Shown.Text = value; }
        }

        public object Data { get; set; }

        public Appearance Appearance { get; } = new Appearance();

        public UltraListViewItemSettings Settings { get; }

        internal bool IsVisible => Settings.Visible != DefaultableBoolean.False;
    }

    /// <summary>All items of the list, visible or not, reachable by index and by key.</summary>
    public class UltraListViewItemsCollection : IEnumerable
    {
        private readonly UltraListView _list;
        private readonly List<UltraListViewItem> _items = new List<UltraListViewItem>();

        internal UltraListViewItemsCollection(UltraListView list) { _list = list; }

        public UltraListViewItem this[string key] => _items.Find(i => i.Key == key);

        public UltraListViewItem Add(UltraListViewItem item)
        {
            item.List = _list;
            _items.Add(item);
            _list.ShowItem(item);
            return item;
        }

        internal List<UltraListViewItem> All => _items;

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    /// <summary>The selected items; they are the ListView's selected rows.</summary>
    public class UltraListViewSelectedItemsCollection
    {
        private readonly UltraListView _list;

        internal UltraListViewSelectedItemsCollection(UltraListView list) { _list = list; }

        private List<UltraListViewItem> Selected
        {
            get
            {
                var result = new List<UltraListViewItem>();
                foreach (ListViewItem lvi in _list.BaseItems)
                    if (lvi.Selected)
                        result.Add((UltraListViewItem)lvi.Tag);
                return result;
            }
        }

        public int Count => Selected.Count;

        public UltraListViewItem this[int index] => Selected[index];

        public void Add(UltraListViewItem item)
        {
            if (item != null)
                item.Shown.Selected = true;
        }

        public void Clear()
        {
            foreach (ListViewItem lvi in _list.BaseItems)
                lvi.Selected = false;
        }
    }

    public class UltraListView : System.Windows.Forms.ListView, ISupportInitialize
    {
        private UltraListViewStyle _view = UltraListViewStyle.Details;
        private readonly ImageList _images = new ImageList();

        public UltraListView()
        {
            Items = new UltraListViewItemsCollection(this);
            SelectedItems = new UltraListViewSelectedItemsCollection(this);
            HideSelection = false;
            MultiSelect = false;
            FullRowSelect = true;
            Columns.Add("", 200);
            base.View = System.Windows.Forms.View.Details;
            HeaderStyle = ColumnHeaderStyle.None;
            SmallImageList = _images;
        }

        public new UltraListViewItemsCollection Items { get; }

        public new UltraListViewSelectedItemsCollection SelectedItems { get; }

        public UltraListViewItemSettingsOfList ItemSettings { get; } = new UltraListViewItemSettingsOfList();

        internal ListView.ListViewItemCollection BaseItems => base.Items;

        public new UltraListViewStyle View
        {
            get { return _view; }
            set
            {
                _view = value;
                // SingleColumn and Details show one full-width column; List flows the items.
                base.View = value == UltraListViewStyle.List ? System.Windows.Forms.View.List : System.Windows.Forms.View.Details;
                HeaderStyle = value == UltraListViewStyle.Details ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Columns.Count > 0)
                Columns[0].Width = Math.Max(50, ClientSize.Width - 4);
        }

        /// <summary>Shows the visible items, in order, each with its appearance image.</summary>
        internal void RefreshItems()
        {
            BeginUpdate();
            base.Items.Clear();
            _images.Images.Clear();
            foreach (var item in Items.All)
                ShowItem(item);
            EndUpdate();
        }

        /// <summary>Appends one item to the shown list when it is visible.</summary>
        internal void ShowItem(UltraListViewItem item)
        {
            if (!item.IsVisible)
                return;
            if (_images.Images.Count == 0)
                _images.ImageSize = ItemSettings.ImageFittingSize;
            if (item.Appearance.Image is Image img)
            {
                _images.Images.Add(img);
                item.Shown.ImageIndex = _images.Images.Count - 1;
            }
            else
                item.Shown.ImageIndex = -1;
            base.Items.Add(item.Shown);
        }

        public void BeginInit() { BeginUpdate(); }

        public void EndInit() { EndUpdate(); }
    }
}
