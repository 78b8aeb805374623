using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace BraraRio.Browser
{
    /// <summary>Ein Knoten (Ressource) einer gespeicherten Ansichtskonfiguration.</summary>
    public class ResourceNode
    {
    }

    /// <summary>Das XML-Modell der gespeicherten Ansichtskonfiguration (View.Configuration).</summary>
    public static class RM
    {
        [XmlRoot("common")]
        public class common
        {
            public manager manager = new manager();
        }

        public class manager
        {
            [XmlElement("resource", typeof(resource)), XmlElement("view", typeof(view))]
            public resource[] resource = new resource[0];
        }

        public class resource : ResourceNode
        {
            public exportSettings exportSettings;
        }

        /// <summary>Eine Ansicht: Schlüssel, Überschrift und ihre Einstellungen.</summary>
        public class view : resource
        {
            [XmlAttribute] public string key;
            [XmlAttribute] public string caption;
            [XmlAttribute] public int id;
            public string description;
            public bool showSummary;
            public bool useWordWrap;
            public int fontSize;
        }

        public class exportSettings
        {
            [XmlAttribute] public bool exportHeader = true;
            [XmlAttribute] public bool exportColors = true;
            [XmlAttribute] public bool exportSummaries = true;
            [XmlAttribute] public string separator;
            [XmlAttribute] public string lastFile;
        }
    }

    /// <summary>Liest und schreibt die Ansichtskonfiguration als XML (Modell RM).</summary>
    public class ViewSerializer
    {
        public static ViewSerializer Default { get; } = new ViewSerializer();

        /// <summary>Ein neues Dokument mit einem (leeren) Ansichtsknoten.</summary>
        public RM.common createcommon()
        {
            var common = new RM.common();
            common.manager.resource = new RM.resource[] { new RM.view() };
            return common;
        }

        public object loads(Type type, string xml)
        {
            using (var reader = new StringReader(xml))
                return new XmlSerializer(type).Deserialize(reader);
        }

        public string saves(RM.common common)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(RM.common)).Serialize(writer, common);
                return writer.ToString();
            }
        }

        /// <summary>Alle Knoten des Dokuments vom Typ type.</summary>
        public IEnumerable<ResourceNode> getAll(Type type, RM.common common)
        {
            return common.manager.resource.Where(r => r != null && type.IsInstanceOfType(r)).Cast<ResourceNode>().ToList();
        }
    }

    /// <summary>Erzeugt Ansichten aus den Knoten einer gespeicherten Konfiguration.</summary>
    internal class ViewManager
    {
        public static ViewManager Instance { get; } = new ViewManager();

        public View Create(ResourceNode node)
        {
            var resource = (RM.resource)node;
            var view = new View();
            view.CSVExport = new ExportSettings(true, true);
            view.TextExport = new ExportSettings(true, true);
            view.HTMLExport = new ExportSettings(true, false, true);
            view.ExcelExport = new ExportSettings(true, false, true, true);
            view.XMLExport = new ExportSettings();
            if (resource.exportSettings != null)
            {
                view.XMLExport.ExportHeader = resource.exportSettings.exportHeader;
                view.XMLExport.ExportColors = resource.exportSettings.exportColors;
                view.XMLExport.ExportSummaries = resource.exportSettings.exportSummaries;
                view.XMLExport.Separator = resource.exportSettings.separator;
                view.XMLExport.LastFile = resource.exportSettings.lastFile;
            }
            var v = resource as RM.view;
            if (v != null)
            {
                view.Key = v.key;
                view.Caption = v.caption;
                view.Id = v.id;
                view.Description = v.description ?? "";
                view.ShowSummary = v.showSummary;
                view.UseWordWrap = v.useWordWrap;
                view.FontSize = v.fontSize;
            }
            return view;
        }
    }
}
