/*
 * Base class of every menu and toolbar item type: it stores the key, category, caption, enabled
 * and visible flags, group-start flag, icon, display style and display position, and offers a
 * PropertyChanged event.
 */
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;
using BraraRio.Res;
using System.Drawing;

namespace BraraRio.Browser
{
	public class MenuItemBase
	{
		#region PropertyChanged-Event

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged with the given name only when a handler is subscribed.
		/// </summary>
		protected void OnPropertyChanged(string propName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propName));
		}

		#endregion

		/// <summary>
		/// Backing field of VisibleIndex, the item's display position.
		/// </summary>
		private int _priority;
		private string _key = "";
		private string _category = "";
		private string _caption = "";
		/// <summary>
		/// New items start enabled, visible and not starting a group, with empty strings, no icon
		/// and the image-and-text style.
		/// </summary>
		private bool _enabled = true;
		private bool _visible = true;
		private bool _firstGroupItem = false;
		private ToolDisplayStyle _displayStyle = ToolDisplayStyle.ImageAndText;
		private Icon _image = null;

		#region Propertys

		public int VisibleIndex
		{
			get { return _priority; }
			set { _priority = value; }
		}

        public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		public string Category
		{
			get { return _category; }
			set { _category = value; }
		}

		public string Caption
		{
			get { return _caption; }
			set { _caption = value; }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public bool FirstGroupItem
		{
			get { return _firstGroupItem; }
			set { _firstGroupItem = value; }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}
		public Icon Image
		{
			get { return _image; }
			set { _image = value; }
		}

		public ToolDisplayStyle DisplayStyle
		{
			get { return _displayStyle; }
			set { _displayStyle = value; }
		}
		#endregion
	}
}
