using System.Linq;
using System.Xml;

namespace BraraRio.ExplorerBar
{
	public class ExplorerTreeExport
	{
		private ExplorerTree _explorer;

		//
		// Constructor that initializes the pointer to the UltraExplorerBar so 
		// that we can export our configuration
		//
		public ExplorerTreeExport(ExplorerTree explorer)
		{
            // Only the reference is kept; the tree is read later, not at construction.
            _explorer = explorer;
        }

        /// <summary>
        ///  Obtain the current group configuration from the control
        /// </summary>
        /// <returns></returns>
        public string GetConfig()
        {
            string config = null;
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("ExplorerTree");
            root.Attributes.Append(CreateAttribute(document, "ActiveTab", _explorer.ActiveTabIndex.ToString()));
            document.AppendChild(root);

            // Groups and items in display order, each with its key, caption and (items) checked state
            foreach (ExplorerTreeGroup group in _explorer.ExplorerBarGroups)
            {
                XmlElement groupNode = document.CreateElement("Group");
                groupNode.Attributes.Append(CreateAttribute(document, "Key", group.Key));
                groupNode.Attributes.Append(CreateAttribute(document, "Caption", group.Caption));
                foreach (ExplorerTreeItem item in group)
                {
                    XmlElement itemNode = document.CreateElement("Item");
                    itemNode.Attributes.Append(CreateAttribute(document, "Key", item.Key));
                    itemNode.Attributes.Append(CreateAttribute(document, "Caption", item.Caption));
                    itemNode.Attributes.Append(CreateAttribute(document, "Checked", item.Checked.ToString()));
                    groupNode.AppendChild(itemNode);
                }
                root.AppendChild(groupNode);
            }
            config = document.OuterXml;
            return config;
		}

		/// <summary>
		/// Apply the group configuration to the control
		/// </summary>
		/// <param name="config"></param>
		public void SetConfig(string config)
		{
			if (string.IsNullOrEmpty(config))
			{
				return;
			}
			XmlDocument document = new XmlDocument();
			document.LoadXml(config);

			// Groups and items of the configuration take its order, caption and checked state;
			// keys the tree doesn't hold are skipped, groups and items it doesn't name stay behind.
			ExplorerTreeGroupCollection groups = _explorer.ExplorerBarGroups;
			int groupIndex = 0;
			foreach (XmlElement groupNode in document.DocumentElement.ChildNodes.OfType<XmlElement>().Where(n => n.Name == "Group"))
			{
				ExplorerTreeGroup group = groups.Item(groupNode.GetAttribute("Key"));
				if (group == null)
				{
					continue;
				}
				groups.MoveItem(group, groupIndex++);
				group.Caption = groupNode.GetAttribute("Caption");

				int itemIndex = 0;
				foreach (XmlElement itemNode in groupNode.ChildNodes.OfType<XmlElement>())
				{
					ExplorerTreeItem item = group.Item(itemNode.GetAttribute("Key"));
					if (item == null)
					{
						continue;
					}
					group.MoveItem(item, itemIndex++);
					item.Caption = itemNode.GetAttribute("Caption");
					item.Checked = bool.Parse(itemNode.GetAttribute("Checked"));
				}
			}
			_explorer.RefreshTree();

			int activeTab;
			if (int.TryParse(document.DocumentElement.GetAttribute("ActiveTab"), out activeTab))
			{
				_explorer.ActiveTabIndex = activeTab;
			}
		}

		/// <summary>
		/// Helper function to create and attribute node
		/// </summary>
		/// <param name="document"></param>
		/// <param name="name">Key of the attribute</param>
		/// <param name="value">Value of the attribute</param>
		/// <returns></returns>
		private XmlAttribute CreateAttribute(XmlDocument document, string name, string value)
		{
			// The attribute is created for this document but not attached; the caller must add it
			// to an element's Attributes.
			XmlAttribute attribute = document.CreateAttribute(name);
			attribute.InnerText = value;
			return attribute;
		}
	}
}
