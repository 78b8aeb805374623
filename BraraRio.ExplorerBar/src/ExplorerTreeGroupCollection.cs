using System;
using System.Collections.Generic;
using System.Linq;

namespace BraraRio.ExplorerBar
{
    /// <summary>
    /// Ordered list of groups. GroupAdded and GroupRemoved start with no handler, so they are
    /// checked for null before raising.
    /// </summary>
    public class ExplorerTreeGroupCollection : IEnumerable<ExplorerTreeGroup>
    {
        /// <summary>
        /// This is the delegate that is used by the GroupAdded event
        /// </summary>
        /// <param name="key">The key of the added group</param>
        public delegate void GroupAddDelegate(string key);

        /// <summary>
        /// This is the delegate that is used by the GroupRemoved event
        /// </summary>
        /// <param name="key">The key of the removed group</param>
        public delegate void GroupRemoveDelegate(string key);

        /// <summary>
        /// This event occurs when a new group has been added. Attach a delegate to this event
        /// if you want to perform this action.
        /// </summary>
        public event GroupAddDelegate GroupAdded;

        /// <summary>
        /// This event occurs when a new group has been removed. Attach a delegate to this event
        /// if you want to perform this action.
        /// </summary>
        public event GroupRemoveDelegate GroupRemoved;


        /// <summary>
        /// This list contains all groups in the navigation bar.
        /// </summary>
        private List<ExplorerTreeGroup> _groups;

        /// <summary>
        /// Default constructor for initializing a new collection.
        /// </summary>
        public ExplorerTreeGroupCollection()
        {
            _groups = new List<ExplorerTreeGroup>();
        }

        /// <summary>
        /// Add an item to the tree
        /// </summary>
        /// <param name="item">Item to be added</param>
        public void Add(ExplorerTreeGroup item)
        {
            // The group is added before GroupAdded fires; duplicate keys are not rejected, and
            // item must not be null.
            _groups.Add(item);
            if (GroupAdded != null)
            {
                GroupAdded(item.Key);
            }
        }

        /// <summary>
        /// Remove an item from the tree
        /// </summary>
        /// <param name="key">Key of the item to remove</param>
        public void Remove(string key)
        {
            ExplorerTreeGroup  group = Item(key);

            // Only the first group with the key is removed; an unknown key raises no event.
            if (group != null)
            {
                _groups.Remove(group);
                if (GroupRemoved != null)
                {
                    GroupRemoved(key);
                }
            }
        }

		/// <summary>
		/// Same rule as ExplorerTreeGroup.MoveItem: newIndex counts after removal, and the group
		/// must be present.
		/// </summary>
		internal void MoveItem(ExplorerTreeGroup group, int newIndex)
		{
			int            index;

			index = _groups.IndexOf(group);

			if(newIndex == index)
			{
				return;
			}
			_groups.RemoveAt(index);
			_groups.Insert(newIndex, group);
        }

        /// <summary>
        /// Get a group with a certain key
        /// </summary>
        /// <param name="key">Key of the group to be searched for</param>
        /// <returns>Group with given key</returns>
        public ExplorerTreeGroup Item(string key)
        {
            // Ordinal, case-sensitive comparison; the first match wins, null when none matches.
            foreach (ExplorerTreeGroup group in _groups)
            {
                if (group.Key == key)
                {
                    return group;
                }
            }

            return null;
        }

        /// <summary>
        /// Get a group with a certain index
        /// </summary>
        /// <param name="index">Index of the group to be searched for</param>
        /// <returns>Group with given index</returns>
        public ExplorerTreeGroup Item(int index)
        {
            // Throws ArgumentOutOfRangeException outside 0..Count-1.
            return _groups[index];
        }

        /// <summary>
        /// This function gets the index of the item within this collection
        /// </summary>
        /// <param name="group">Group you are looking for</param>
        /// <returns>The index of the group, -1 if the group was not found</returns>
        public int GetIndexOf(ExplorerTreeGroup group)
        {
            return _groups.IndexOf(group);
        }

        /// <summary>
        /// Count the groups.
        /// </summary>
        public int Count
        {
            get { return _groups.Count; }
        }

        /// <summary>
        /// Return all tree items which have the specified text
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<ExplorerTreeItem> FindItemByName(string name)
        {
            // Results keep group order, then item order within each group.
            List<ExplorerTreeItem>  list;

            list = new List<ExplorerTreeItem>();

            // find all item who have this message text
            foreach (ExplorerTreeGroup group in _groups)
            {
                // Ordinal, case-sensitive substring match. Example: for "rders", captions "Orders"
                // and "Open orders" both match; for "orders" only "Open orders" does. Name and
                // every caption must be non-null; an empty name matches all items.
                list.AddRange(from itm in @group where itm.Caption.Contains(name) select itm);
            }
            return list;
        }

        IEnumerator<ExplorerTreeGroup> IEnumerable<ExplorerTreeGroup>.GetEnumerator()
        {
            return _groups.GetEnumerator();
        }

        /// <summary>
        /// This is an implementaition needed for the IEnumerable interface which forwards the
        /// request to the index of the groups.
        /// </summary>
        /// <returns></returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _groups.GetEnumerator();
        }
    }
}
