/*
 * Maps a view's settings to an XML object model and back. createcommon copies a View with its
 * columns, print settings and conditional formats into RM nodes, saves turns that tree into an XML
 * string with XmlSerializer, and loads reads such a string back into a given root type. getAll
 * picks the nodes of one type, and ViewManager.Create rebuilds a View from a node. Print settings
 * and conditional formats are carried as nested strings written by their own XMLSave and read by
 * XMLLoad. A field added to View or Column has to be copied in both createcommon and Create to
 * survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
    /// <summary>Ein Knoten (Ressource) einer gespeicherten Ansichtskonfiguration.</summary>
    public class ResourceNode
    {
    }

    /// <summary>Das XML-Modell der gespeicherten Ansichtskonfiguration (View.Configuration).</summary>
    public static class RM
    {
        /// <summary>
        /// Root element; manager is created with it, so a new document always starts with an empty
        /// resource array.
        /// </summary>
        [XmlRoot("common")]
        public class common
        {
            public manager manager = new manager();
        }

        public class manager
        {
            /// <summary>
            /// The element name decides the type on reading, so &lt;resource&gt; becomes a plain
            /// resource and &lt;view&gt; a view; on writing, the name comes from each entry's
            /// runtime type.
            /// </summary>
            [XmlElement("resource", typeof(resource)), XmlElement("view", typeof(view))]
            public resource[] resource = new resource[0];
        }

        public class resource : ResourceNode
        {
            /// <summary>
            /// Null when the element is absent, and Create then leaves the view's export settings
            /// as they are.
            /// </summary>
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
            public bool isPublic;
            [XmlElement("column")] public column[] columns = new column[0];
            /// <summary>Die Druckeinstellungen der Ansicht (PrintView.XMLSave).</summary>
            public string printView;
        }

        /// <summary>Eine Spalte der Ansicht: Position, Breite, Sichtbarkeit, Filter, Sortierung, Format.</summary>
        public class column
        {
            [XmlAttribute] public string key;
            [XmlAttribute] public string caption;
            [XmlAttribute] public DataTypes dataType;
            [XmlAttribute] public int position;
            [XmlAttribute] public int width;
            [XmlAttribute] public bool hidden;
            [XmlAttribute] public string filter;
            [XmlAttribute] public SortIndicator sort;
            /// <summary>
            /// -1 remains when the attribute is missing, because XmlSerializer only overwrites the
            /// fields it finds.
            /// </summary>
            [XmlAttribute] public int sortIndex = -1;
            [XmlAttribute] public string format;
            /// <summary>Die Formel einer berechneten Spalte (Column.Formula).</summary>
            [XmlAttribute] public string formula;
            /// <summary>Die Zusammenfassungen der Spalte (Column.Summaries).</summary>
            [XmlAttribute] public string summaries;
            /// <summary>Die bedingten Formatierungen der Spalte (ConditionalFormats.XMLSave).</summary>
            public string conditionalFormats;
        }

        public class exportSettings
        {
            /// <summary>
            /// Each flag is true when its attribute is missing.
            /// </summary>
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
        /// <summary>
        /// Shared instance; the class keeps no state.
        /// </summary>
        public static ViewSerializer Default { get; } = new ViewSerializer();

        /// <summary>Ein neues Dokument mit dem Knoten der Ansicht view: Kopf, Spalten und Druckeinstellungen.</summary>
        internal RM.common createcommon(View view)
        {
            var common = new RM.common();
            // No exportSettings is set here, so the written node carries none and XmlSerializer
            // leaves the element out.
            var node = new RM.view
            {
                key = view.Key, caption = view.Caption, id = view.Id, description = view.Description,
                showSummary = view.ShowSummary, useWordWrap = view.UseWordWrap, fontSize = view.FontSize, isPublic = view.IsPublic,
                printView = view.PrintView == null ? null : view.PrintView.XMLSave()
            };
            // One column node for each entry of AllColumns, in that order; an empty
            // ConditionalFormats is stored as null so that its element is left out.
            node.columns = view.Columns.AllColumns.Select(c => new RM.column
            {
                key = c.Key, caption = c.Caption, dataType = c.DataType, position = c.Position, width = c.Width, hidden = c.Hidden,
                filter = c.Filter, sort = c.SortIndicator, sortIndex = c.SortIndex, format = c.Format, formula = c.Formula, summaries = c.Summaries,
                conditionalFormats = c.ConditionalFormats.Count == 0 ? null : c.ConditionalFormats.XMLSave()
            }).ToArray();
            // Replaces the array, so the document holds exactly this one view.
            common.manager.resource = new RM.resource[] { node };
            return common;
        }

        /// <summary>
        /// type must be the root type of the XML, for example typeof(RM.common); a mismatched root
        /// element or malformed XML makes Deserialize throw InvalidOperationException.
        /// </summary>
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
            // Uses a type test, so asking for RM.resource also returns views; null entries are
            // skipped, and the list is a snapshot of the array taken at call time.
            return common.manager.resource.Where(r => r != null && type.IsInstanceOfType(r)).Cast<ResourceNode>().ToList();
        }
    }

    /// <summary>Erzeugt Ansichten aus den Knoten einer gespeicherten Konfiguration.</summary>
    internal class ViewManager
    {
        public static ViewManager Instance { get; } = new ViewManager();

        public View Create(ResourceNode node)
        {
            // Throws InvalidCastException when node is not an RM.resource.
            var resource = (RM.resource)node;
            var view = new View(null, null, 0, false);
            if (resource.exportSettings != null)
            {
                view.XMLExport.ExportHeader = resource.exportSettings.exportHeader;
                view.XMLExport.ExportColors = resource.exportSettings.exportColors;
                view.XMLExport.ExportSummaries = resource.exportSettings.exportSummaries;
                view.XMLExport.Separator = resource.exportSettings.separator;
                view.XMLExport.LastFile = resource.exportSettings.lastFile;
            }
            // A plain resource node stops here and gives a view with only its export settings
            // copied.
            var v = resource as RM.view;
            if (v != null)
            {
                view.Key = v.key;
                view.Caption = v.caption;
                view.Id = v.id;
                // A missing description or filter becomes an empty string, while format, formula
                // and summaries stay null.
                view.Description = v.description ?? "";
                view.ShowSummary = v.showSummary;
                view.UseWordWrap = v.useWordWrap;
                view.FontSize = v.fontSize;
                view.IsPublic = v.isPublic;
                view.Columns = new Columns();
                foreach (RM.column c in v.columns)
                    view.Columns.Add(new Column(c.key, c.caption, c.dataType)
                    {
                        Position = c.position, Width = c.width, Hidden = c.hidden, Filter = c.filter ?? "",
                        SortIndicator = c.sort, SortIndex = c.sortIndex, Format = c.format, Formula = c.formula, Summaries = c.summaries
                    });
                // Conditional formats are matched by index, pairing v.columns[i] with
                // AllColumns[i], so AllColumns must keep the order in which the loop above added
                // the columns.
                for (int i = 0; i < v.columns.Length; i++)
                    if (!string.IsNullOrEmpty(v.columns[i].conditionalFormats))
                        view.Columns.AllColumns[i].ConditionalFormats.XMLLoad(v.columns[i].conditionalFormats);
                // Empty or missing print settings leave PrintView as the new View set it up.
                if (!string.IsNullOrEmpty(v.printView))
                    view.PrintView.XMLLoad(v.printView);
            }
            return view;
        }
    }
}
