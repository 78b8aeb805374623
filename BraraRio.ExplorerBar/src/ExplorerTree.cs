using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace BraraRio.ExplorerBar
{
	/// <summary>
	/// The navigation control of the main window: shows the groups of ExplorerBarGroups, each with its
	/// items, as a tree. Selecting a group or an item (by the user or by SelectItemByPath) raises
	/// GroupSelected or ItemSelected and the OnClicked event of the group or item.
	/// </summary>
	public class ExplorerTree : UserControl
	{
		/// <summary>
		/// This is the delegate that is used by the GroupSelected event
		/// </summary>
		/// <param name="group">The selected group</param>
		public delegate void GroupSelectDelegate(ExplorerTreeGroup group);

		/// <summary>
		/// This is the delegate that is used by the ItemSelected event
		/// </summary>
		/// <param name="group">The group containing the item</param>
		/// <param name="item">The selected item</param>
		public delegate void ItemSelectDelegate(ExplorerTreeGroup group, ExplorerTreeItem item);

		public event GroupSelectDelegate GroupSelected;

		public event ItemSelectDelegate ItemSelected;

		/// <summary>
		/// Raised when a tool of the CommonToolbarsManager is clicked; it acts on the selected item.
		/// </summary>
		public event ToolClickEventHandler ToolClicked;

		/// <summary>
		/// Separates the group key from the item key in a path, e.g. "Stammdaten\Kunden".
		/// </summary>
		public const string PathSeparator = "\\";

		private readonly ExplorerTreeGroupCollection _groups = new ExplorerTreeGroupCollection();
		private readonly List<ExplorerTreeGroup> _hookedGroups = new List<ExplorerTreeGroup>();
		private readonly TreeView _tree = new TreeView();
		private readonly ImageList _images = new ImageList();
		private Infragistics.Win.Appearance _clientAreaAppearance;
		private UltraToolbarsManager _commonToolbarsManager;

		public ExplorerTree()
		{
			_tree.Dock = DockStyle.Fill;
			_tree.HideSelection = false;
			_tree.PathSeparator = PathSeparator;
			_tree.ImageList = _images;
			_tree.AfterSelect += (s, e) => OnNodeSelected(e.Node);
			// A click on the node that is already selected selects nothing new, so it is raised here.
			_tree.NodeMouseClick += (s, e) => { if (e.Node == _tree.SelectedNode && e.Button == MouseButtons.Left) OnNodeSelected(e.Node); };
			Controls.Add(_tree);

			_groups.GroupAdded += key => RefreshTree();
			_groups.GroupRemoved += key => RefreshTree();
		}

		/// <summary>
		/// The groups shown by this control; adding or removing groups and items updates the tree.
		/// </summary>
		public ExplorerTreeGroupCollection ExplorerBarGroups
		{
			get { return _groups; }
		}

		/// <summary>
		/// Key of the selected item, or of the selected group when no item is selected; null when
		/// nothing is selected.
		/// </summary>
		public object SelectedTag
		{
			get
			{
				TreeNode node = _tree.SelectedNode;
				if (node == null)
					return null;
				return (node.Tag as ExplorerTreeItem)?.Key ?? (node.Tag as ExplorerTreeGroup)?.Key;
			}
		}

		/// <summary>
		/// Index of the group holding the selection; setting it opens that group and selects it.
		/// </summary>
		public int ActiveTabIndex
		{
			get
			{
				TreeNode node = _tree.SelectedNode;
				if (node == null)
					return _tree.Nodes.Count > 0 ? 0 : -1;
				return (node.Parent ?? node).Index;
			}
			set
			{
				if (value < 0 || value >= _tree.Nodes.Count)
					return;
				foreach (TreeNode groupNode in _tree.Nodes)
				{
					if (groupNode.Index == value)
						groupNode.Expand();
					else
						groupNode.Collapse();
				}
				_tree.SelectedNode = _tree.Nodes[value];
			}
		}

		/// <summary>
		/// Colours and font of the tree area.
		/// </summary>
		public Infragistics.Win.Appearance ClientAreaAppearance
		{
			get { return _clientAreaAppearance; }
			set
			{
				_clientAreaAppearance = value;
				if (value == null)
					return;
				if (!value.BackColor.IsEmpty)
					_tree.BackColor = value.BackColor;
				if (!value.ForeColor.IsEmpty)
					_tree.ForeColor = value.ForeColor;
				if (!string.IsNullOrEmpty(value.FontData.Name))
					_tree.Font = new Font(value.FontData.Name, Font.Size);
			}
		}

		/// <summary>
		/// The toolbars manager whose tools act on the explorer's selection (see ToolClicked).
		/// </summary>
		public UltraToolbarsManager CommonToolbarsManager
		{
			get { return _commonToolbarsManager; }
			set
			{
				if (_commonToolbarsManager != null)
					_commonToolbarsManager.ToolClick -= CommonToolbarsManager_ToolClick;
				_commonToolbarsManager = value;
				if (_commonToolbarsManager != null)
					_commonToolbarsManager.ToolClick += CommonToolbarsManager_ToolClick;
			}
		}

		/// <summary>
		/// Selects the group or item at the path "groupKey" or "groupKey\itemKey" and raises its
		/// selection events.
		/// </summary>
		/// <returns>false when no group or item has that path</returns>
		public bool SelectItemByPath(string path)
		{
			string[] keys = (path ?? "").Split(new[] { PathSeparator }, 2, StringSplitOptions.None);
			TreeNode node = _tree.Nodes.Cast<TreeNode>().FirstOrDefault(n => ((ExplorerTreeGroup)n.Tag).Key == keys[0]);
			if (node != null && keys.Length > 1)
				node = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => ((ExplorerTreeItem)n.Tag).Key == keys[1]);
			if (node == null)
				return false;

			// The events are raised here, also for a tree that isn't shown (no AfterSelect then).
			_suppressSelect = true;
			_tree.SelectedNode = node;
			_suppressSelect = false;
			OnNodeSelected(node);
			return true;
		}

		/// <summary>
		/// Builds the nodes again from the groups and items, keeping the selection.
		/// </summary>
		internal void RefreshTree()
		{
			foreach (ExplorerTreeGroup group in _hookedGroups)
			{
				group.ItemAdded -= Group_ItemsChanged;
				group.ItemRemoved -= Group_ItemsChanged;
				group.ItemChanged -= Group_ItemChanged;
			}
			_hookedGroups.Clear();

			string selectedPath = _tree.SelectedNode?.FullPath;
			_tree.BeginUpdate();
			_tree.Nodes.Clear();
			_images.Images.Clear();
			foreach (ExplorerTreeGroup group in _groups)
			{
				group.ItemAdded += Group_ItemsChanged;
				group.ItemRemoved += Group_ItemsChanged;
				group.ItemChanged += Group_ItemChanged;
				_hookedGroups.Add(group);

				TreeNode groupNode = NewNode(group.Key, group.Caption, group.Image, group);
				foreach (ExplorerTreeItem item in group)
					groupNode.Nodes.Add(NewNode(item.Key, item.Caption, item.Image, item));
				_tree.Nodes.Add(groupNode);
				groupNode.Expand();
			}
			_tree.EndUpdate();

			if (selectedPath != null)
			{
				// Restoring the selection must not raise the selection events again.
				TreeNode node = FindNode(_tree.Nodes, selectedPath);
				_suppressSelect = true;
				_tree.SelectedNode = node;
				_suppressSelect = false;
			}
		}

		private bool _suppressSelect;

		private TreeNode NewNode(string key, string caption, Icon image, object tag)
		{
			TreeNode node = new TreeNode(caption ?? key) { Name = key, Tag = tag };
			if (image != null)
			{
				_images.Images.Add(image);
				node.ImageIndex = node.SelectedImageIndex = _images.Images.Count - 1;
			}
			return node;
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, string fullPath)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.FullPath == fullPath)
					return node;
				TreeNode found = FindNode(node.Nodes, fullPath);
				if (found != null)
					return found;
			}
			return null;
		}

		private void OnNodeSelected(TreeNode node)
		{
			if (_suppressSelect || node == null)
				return;
			ExplorerTreeItem item = node.Tag as ExplorerTreeItem;
			if (item != null)
			{
				ExplorerTreeGroup group = (ExplorerTreeGroup)node.Parent.Tag;
				item.OnClick();
				ItemSelected?.Invoke(group, item);
			}
			else
			{
				ExplorerTreeGroup group = (ExplorerTreeGroup)node.Tag;
				group.OnClick();
				GroupSelected?.Invoke(group);
			}
		}

		private void Group_ItemsChanged(ExplorerTreeGroup group, string key)
		{
			RefreshTree();
		}

		private void Group_ItemChanged(object sender, ExplorerTreeEventArgs e)
		{
			RefreshTree();
		}

		private void CommonToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			ToolClicked?.Invoke(this, e);
		}
	}
}
