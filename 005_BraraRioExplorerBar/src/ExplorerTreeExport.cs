using System.Linq;
using System.Xml;
using BraraRio.Resources;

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
            return config;
		}

		/// <summary>
		/// Apply the group configuration to the control
		/// </summary>
		/// <param name="config"></param>
		public void SetConfig(string config)
		{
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
