using System;
using System.IO;
using System.Xml;

namespace BraraRio.CtrlLib
{
	public partial class ToolTipHHBuilder
	{
		/// <summary>
		/// Baut den Tooltip aus einem Knoten einer XML-Textdatei. Der Pfad ist relativ zum
		/// Programmverzeichnis ("BrowserTool\RC\DataTypes.xml"); der Knoten ist das Element mit dem
		/// Namen node, sein Attribut Caption die Überschrift und sein Text der Inhalt. Fehlen Datei
		/// oder Knoten, ist der Tooltip leer.
		/// </summary>
		public string CreateToolTip(string path, string node)
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Replace('\\', Path.DirectorySeparatorChar));
			if (!File.Exists(file))
				return string.Empty;
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlElement element = doc.DocumentElement.SelectSingleNode("//" + node) as XmlElement;
			if (element == null)
				return string.Empty;
			return Build(element.GetAttribute("Caption"), element.InnerText.Trim());
		}

		/// <summary>
		/// Tooltip zu einer Knoten-ID "Bereich.Datei.Knoten", z.B. "BrowserTool.Column.ColumnDataType1"
		/// steht in BrowserTool\RC\Column.xml im Knoten ColumnDataType1.
		/// </summary>
		public string CreateFromHHNodeID(string nodeId)
		{
			string[] teile = nodeId.Split('.');
			if (teile.Length != 3)
				throw new ArgumentException("Knoten-ID muss Bereich.Datei.Knoten sein: " + nodeId, "nodeId");
			return CreateToolTip(teile[0] + "\\RC\\" + teile[1] + ".xml", teile[2]);
		}
	}
}
