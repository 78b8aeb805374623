using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace BraraRio.ExplorerBar
{
	/// <summary>
	/// This class represents a gropu of ExplorerTreeItems. It has a key, so that it can be
	/// referenced to by the rest of the application. It also has a name, which is what is
	/// displayed in the tab at the bottom of the explorer bar. The LargeImage has a size of
	/// 32 x 32, the Image has the size 16 x 16. Of course it is possible to change the 
	/// display of the items independently of these sizes, but this is the standard for the
	/// Windows explorer. The constructors can be used to initialize all fields at the
	/// same time.
	/// </summary>
	public class ExplorerTreeGroup : IEnumerable<ExplorerTreeItem>
	{
		/// <summary>
		/// This is the delegate that is used by the GroupChanged event
		/// </summary>
		/// <param name="group">The changed group</param>
		public delegate void GroupChangeDelegate(ExplorerTreeGroup group);

		/// <summary>
		/// This is the delegate that is used by the ItemAdded event.
		/// </summary>
		/// <param name="group">The group containing the item</param>
		/// <param name="key">Key of the added item</param>
		public delegate void ItemAddDelegate(ExplorerTreeGroup group, string key);

		/// <summary> 
		/// This is the delegate that is used by the ItemRemoved event.
		/// </summary>
		/// <param name="group">The group containing the item</param>
		/// <param name="key">Key of the removed item</param>
		public delegate void ItemRemoveDelegate(ExplorerTreeGroup group, string key);

        /// <summary>
        /// This event occurs when a new group has been added. Attach a delegate to this event
        /// if you want to perform this action.
        /// </summary>
        public event GroupChangeDelegate GroupChanged = delegate {};
	
		/// <summary>
		/// This event occurs when a new item has been added to this group. Attach a delegate to this event
		/// if you want to ueberwatch this.
		/// </summary>
		public event ItemAddDelegate ItemAdded = delegate {};

		///<summary>
		/// This event occurs when an item has been removed from this group. Attach a delegate to this event
		/// if you need this notification.
		/// </summary>
		public event ItemRemoveDelegate ItemRemoved = delegate {};

        /// <summary>
        /// This event occurs when an item has changed in any way. Attach a delegate to this event
        /// if you wish to watch this change.
        /// </summary>
        public event ExplorerTreeItem.ItemChangeDelegate ItemChanged = delegate {};

        /// <summary>
        /// This event occurs when this group is clicked. Attach a delegate to this event if you wish to
        /// execute some action.
        /// </summary>
        public event EventHandler OnClicked = delegate {} ;
 
        
        /// <summary>
        /// Item order is display order; MoveItem changes it and index lookups follow it.
        /// </summary>
        private List<ExplorerTreeItem> _items;
        private string              _key;
        private string              _caption;
        private Icon                _image;
        private Icon                _largeImage;

		/// <summary>
		/// Default constructor for initializing a new explorer tree group.
		/// </summary>
		public ExplorerTreeGroup()
        {
            // Key, Caption and both images stay null until they are set.
            _items = new List<ExplorerTreeItem>();
        }
	
		/// <summary>
		/// Constructor that initializes the group fields.
		/// </summary>
		/// <param name="key">The key of the group</param>
		/// <param name="caption">The caption of the group</param>
		/// <param name="image">The smalll image of the group</param>
		/// <param name="largeImage">The large image of the group</param>
		public ExplorerTreeGroup(string key, string caption, Icon image, Icon largeImage)
		{
			_items          = new List<ExplorerTreeItem>();
			this.Key        = key;
			this.Caption    = caption;
			this.Image      = image;
			this.LargeImage = largeImage;
		}


		/// <summary>
		/// Add an item to this group with the default images.
		/// </summary>
		/// <param name="key">Key of the item</param>
		/// <param name="caption">Caption of the item</param>
		/// <param name="image">Image of the item</param>
		public void Add(string key, string caption, Icon image)
		{
			ExplorerTreeItem item = new ExplorerTreeItem(key, caption, image);
            AddItem(item);
		}

		/// <summary>
		/// Add an existing item to this group.
		/// </summary>
		/// <param name="item">Item to be added</param>
		public void AddItem(ExplorerTreeItem item)
		{
            // The item is added before ItemAdded fires, so handlers can already find it by key.
            // Keys are not checked for uniqueness, and item must not be null.
            _items.Add(item);
			// Subscribing lets changes to the item bubble out through this group's ItemChanged
			// event.
			item.ItemChanged += Item_ItemChanged;

			if(ItemAdded != null)
			{
				ItemAdded(this, item.Key);
			}
		}
		
		/// <summary>
		/// Moves item to newIndex, counted after the item has been taken out. Example: for [A,B,C],
		/// moving A to 2 gives [B,C,A]. The item must be in this group and newIndex within
		/// 0..Count-1, or the list throws ArgumentOutOfRangeException.
		/// </summary>
		public void MoveItem(ExplorerTreeItem item, int newIndex)
		{
			int            index;

			index = _items.IndexOf(item);

			if(newIndex == index)
			{
				return;
			}
			_items.RemoveAt(index);
			_items.Insert(newIndex, item);
		}

		public void RemoveItem(string key)
		{
			ExplorerTreeItem item = Item(key);

			if(item != null)
			{
				// Unsubscribe first so the removed item no longer reports changes through this
				// group.
				item.ItemChanged -= Item_ItemChanged;
				_items.Remove(item);

				// Raised after removal, so handlers no longer find the key here. An unknown key
				// changes nothing and raises no event.
				if(ItemRemoved != null)
				{
					ItemRemoved(this, key);
				}
			}
		}
	
		/// <summary>
		/// Linear search with ordinal, case-sensitive string equality; returns the first match or
		/// null.
		/// </summary>
		public ExplorerTreeItem Item(string key)
		{
			foreach(ExplorerTreeItem item in _items)
			{
				if(item.Key == key)
				{
					return item;
				}
			}

			return null;
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException outside 0..Count-1.
		/// </summary>
		public ExplorerTreeItem Item(int index)
		{
			return _items[index];
		}

        public int Count 
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Changing the group while enumerating makes the enumerator throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerator<ExplorerTreeItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// This function gets the index of the item within this group
        /// </summary>
        /// <param name="item">Item you are looking for</param>
        /// <returns>The index of the item, -1 if the item was not found</returns>
        public int GetIndexOf(ExplorerTreeItem item)
        {
            return _items.IndexOf(item);
        }

		/// <summary>
		/// Changing a group's own properties raises no event; listeners only hear of item changes,
		/// additions, removals and clicks.
		/// </summary>
		public string Key
		{
			set            { _key       = value; }
			get            { return this._key; }			
		}

		public string Caption
		{
			set            { _caption = value; }
			get            { return this._caption; }			
		}

		public Icon Image
		{
			set            { _image = value; }
			get            { return this._image; }
		}
		 
		public Icon LargeImage
		{
			set             { _largeImage = value; }
			get             { return this._largeImage; }
		}
		
		/// <summary>
		/// Forwards with the original item as sender, not this group.
		/// </summary>
		void Item_ItemChanged(object sender, ExplorerTreeEventArgs e)
		{
            if (ItemChanged != null)
            {
                ItemChanged(sender, e);
            }
		}

		/// <summary>
        /// This is an implementaition needed for the IEnumerable interface which forwards the
		/// request to the index of the items.
		/// </summary>
		/// <returns></returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		/// <summary>
		/// Raised from inside the assembly; the sender is this group with empty EventArgs.
		/// </summary>
		internal void OnClick()
		{
            if (OnClicked != null)
                OnClicked(this, new EventArgs());
		}
    }
}
