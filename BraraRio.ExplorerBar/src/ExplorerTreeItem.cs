using System;
using System.Windows.Forms;
using System.Drawing;

namespace BraraRio.ExplorerBar
{
    /// <summary>
    /// This class represents an item in the ExplorerBar. Each item has a key that can be used to 
    /// reference this item by the operating application. The caption is the name displayed to the
    /// user and the image is the small (16 x 16) icon representing the item. By attaching a delegate to
    /// the ItemChanged event it is possible to perform actions when this item has changed in any way.
    /// The constructors can be used to initialize all fields at the same time.
    /// </summary>
    public class ExplorerTreeItem
    {
        /// <summary>
        /// This is the delegate that is used by the ItemChanged event
        /// </summary>
        /// <param name="sender">The changed item</param>
        /// <param name="e">Arguments holding the key of the changed item</param>
        public delegate void ItemChangeDelegate(object sender, ExplorerTreeEventArgs e);

        /// <summary>
        /// This event occurs when this item has been changed. Attach a delegate to this event
        /// if you want to perform this action.
        /// </summary>
        public event ItemChangeDelegate ItemChanged;
		
		/// <summary>
		/// This event occurs when this item has been clicked. Attach a delegate to this event
		/// if you want to perform this action.
		/// </summary>
		public event EventHandler OnClicked;

        /// <summary>
        /// Defaults are a null key, caption and images, and unchecked.
        /// </summary>
        private string  _key;
        private string  _caption;
        private Icon    _largeImage;
        private Icon    _image;
        private bool    _checked;

        /// <summary>
        /// Default Constructor for initializing a new item.
        /// </summary>
        public ExplorerTreeItem()
        {
        }

        /// <summary>
        /// Constructor which can be used to initialize all fields of an item.
        /// </summary>
        public ExplorerTreeItem(string key, string caption, Icon image)
        {
			// Setting through the properties raises no event here because no handler can be
			// attached yet.
			this.Key          = key;
			this.Caption      = caption;
			this.Image        = image;

			// The small icon doubles as the large one.
			this.LargeImage   = image;
		}

		/// <summary>
		/// Constructor which can be used to initialize all fields of an item.
		/// </summary>
		public ExplorerTreeItem(string key, string caption, Icon image, bool isChecked)
		{
			this.Key          = key;
			this.Caption      = caption;
			this.Image        = image;
			this.LargeImage   = image;

			// Set directly, so no change event; none could be heard during construction anyway.
			_checked          = isChecked;
		}

		/// <summary>
        /// Constructor which can be used to initialize all fields of an item.
        /// </summary>
        public ExplorerTreeItem(string key, string caption, Icon image, Icon largeImage)
        {
            this.Key        = key;
            this.Caption    = caption;
            this.Image      = image; 
			this.LargeImage = largeImage;
        }

        /// <summary>
        /// Access function for the Key of the item.
        /// </summary>
        public string Key
        {
            // Changing the key raises no event; later change events carry the new key.
            set    { _key = value; }
            get    { return this._key; }
        }

        public bool Checked
        {
            // Raises ItemChanged only on a real change, with the item's current key. ItemChanged
            // starts with no handler, hence the null check.
            set { if (_checked != value)
                {
                    _checked = value;

                    if (ItemChanged != null)
                    {
                        ExplorerTreeEventArgs e = new ExplorerTreeEventArgs(_key);
                        ItemChanged(this, e);
                    }
                }
            }
            get {return _checked;}
        }

        /// <summary>
        /// Access function for the Caption of the item. If the value is changed and the item
        /// is attached to the scene the item is updated.
        /// </summary>
        public string Caption
        {
            set
            {
                // String equality is by value, so assigning the same text raises no event.
                if (_caption != value)
                {
                    _caption = value;

                    if (ItemChanged != null)
                    {
                        ExplorerTreeEventArgs e = new ExplorerTreeEventArgs(_key);
                        ItemChanged(this, e);
                    }
                }
            }

            get { return this._caption; }
        }

        /// <summary>
        /// Access function for the small image of this item. If the value changes and the item
        /// is attached to the scene then the item is updated.
        /// </summary>
        public Icon Image
        {
            set
            {
                // Icon has no equality override, so this compares references; a new Icon with the
                // same picture still counts as a change.
                if (_image != value)
                {
                    _image = value;

                    if (ItemChanged != null)
                    {
                        ExplorerTreeEventArgs e = new ExplorerTreeEventArgs(_key);
                        ItemChanged(this, e);
                    }
                }
            }
            get { return this._image; }
        }

        /// <summary>
        /// Access function for the large image of this item. If the value changes and the item
        /// is attached to the scene then the item is updated.
        /// </summary>
        public Icon LargeImage
        {
            set
            {
                // Reference comparison, as for Image.
                if (_largeImage != value)
                {
                    _largeImage = value;

                    if (ItemChanged != null)
                    {
                        ExplorerTreeEventArgs e = new ExplorerTreeEventArgs(_key);
                        ItemChanged(this, e);
                    }
                }
            }

            get { return this._largeImage; }

        }
		/// <summary>
		/// Called from inside the assembly; the sender is this item with empty EventArgs. OnClicked
		/// starts unset, so with no handler nothing happens.
		/// </summary>
		internal void OnClick()
		{
            if (OnClicked != null)
            {
                OnClicked(this, new EventArgs());
            }
        }
    }
}
