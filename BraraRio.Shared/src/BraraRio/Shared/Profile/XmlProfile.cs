/*
 * Reads and writes a settings profile kept in an XML file, without holding any document in memory.
 * Every call loads the file again, and every change edits that freshly loaded document and saves
 * it at once. Writes and removals are bracketed by Changing, which can cancel them, and Changed,
 * which follows a successful save. A missing file reads as an empty profile and is created on the
 * first write.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BraraRio.Shared.Profile
{
    /// <summary>
    /// Profil in einer XML-Datei:
    /// &lt;profile&gt;&lt;section name="..."&gt;&lt;entry name="..."&gt;Wert&lt;/entry&gt;&lt;/section&gt;&lt;/profile&gt;.
    /// Jede Änderung wird sofort in die Datei geschrieben.
    /// </summary>
    public class XmlProfile : IProfile
    {
        /// <summary>
        /// Path of the backing file; every Load and Save goes through it.
        /// </summary>
        private string _name;

        /// <summary>Profil in der Datei fileName; null oder "" nimmt <see cref="DefaultName"/>.</summary>
        public XmlProfile(string fileName)
        {
            _name = string.IsNullOrEmpty(fileName) ? DefaultName : fileName;
        }

        public event ProfileChangingHandler Changing;
        public event ProfileChangedHandler Changed;

        /// <summary>Name des Programms mit der Endung .xml im Programmverzeichnis.</summary>
        public string DefaultName => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? "profile") + ".xml");

        public string Name
        {
            get { return _name; }
            set
            {
                // Renaming only redirects later reads and writes to another file; the old file is
                // neither moved nor copied.
                if (!RaiseChanging(ProfileChangeType.Name, null, null, value))
                    return;
                _name = value;
                RaiseChanged(ProfileChangeType.Name, null, null, value);
            }
        }

        public object GetValue(string section, string entry)
        {
            // Returns the entry's text, or null when either the section or the entry is missing.
            return FindEntry(Load(), section, entry)?.Value;
        }

        public string GetValue(string section, string entry, string defaultValue)
        {
            return (string)GetValue(section, entry) ?? defaultValue;
        }

        public int GetValue(string section, string entry, int defaultValue)
        {
            int value;
            // Parsed with the invariant culture to match how SetValue writes numbers; a missing or
            // unparsable value returns the default.
            return int.TryParse((string)GetValue(section, entry), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public double GetValue(string section, string entry, double defaultValue)
        {
            double value;
            return double.TryParse((string)GetValue(section, entry), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public bool GetValue(string section, string entry, bool defaultValue)
        {
            bool value;
            // Accepts "True" or "false" in any letter case, which covers what SetValue writes for
            // a bool.
            return bool.TryParse((string)GetValue(section, entry), out value) ? value : defaultValue;
        }

        /// <summary>Setzt einen Eintrag (null entfernt ihn); Zahlen werden kulturunabhängig gespeichert.</summary>
        public void SetValue(string section, string entry, object value)
        {
            // A null value goes through RemoveEntry, so listeners see a RemoveEntry change rather
            // than SetValue.
            if (value == null)
            {
                RemoveEntry(section, entry);
                return;
            }
            // Checked before the file is loaded, so a cancelled write never touches the file.
            if (!RaiseChanging(ProfileChangeType.SetValue, section, entry, value))
                return;
            XDocument doc = Load();
            XElement sec = FindSection(doc, section);
            if (sec == null)
                doc.Root.Add(sec = new XElement("section", new XAttribute("name", section)));
            XElement ent = FindEntry(doc, section, entry);
            if (ent == null)
                sec.Add(ent = new XElement("entry", new XAttribute("name", entry)));
            // For example, 1.5 is stored as "1.5" whatever the current culture is.
            ent.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
            Save(doc);
            RaiseChanged(ProfileChangeType.SetValue, section, entry, value);
        }

        public bool HasEntry(string section, string entry) => FindEntry(Load(), section, entry) != null;

        public bool HasSection(string section) => FindSection(Load(), section) != null;

        public string[] GetEntryNames(string section)
        {
            // Returns null, not an empty array, when the section does not exist.
            return FindSection(Load(), section)?.Elements("entry").Select(e => (string)e.Attribute("name")).ToArray();
        }

        public string[] GetSectionNames()
        {
            return Load().Root.Elements("section").Select(e => (string)e.Attribute("name")).ToArray();
        }

        public void RemoveEntry(string section, string entry)
        {
            XDocument doc = Load();
            XElement ent = FindEntry(doc, section, entry);
            // A missing entry returns silently and raises neither event.
            if (ent == null || !RaiseChanging(ProfileChangeType.RemoveEntry, section, entry, null))
                return;
            ent.Remove();
            Save(doc);
            RaiseChanged(ProfileChangeType.RemoveEntry, section, entry, null);
        }

        public void RemoveSection(string section)
        {
            XDocument doc = Load();
            XElement sec = FindSection(doc, section);
            if (sec == null || !RaiseChanging(ProfileChangeType.RemoveSection, section, null, null))
                return;
            sec.Remove();
            Save(doc);
            RaiseChanged(ProfileChangeType.RemoveSection, section, null, null);
        }

        /// <summary>Je Sektion eine Tabelle mit einer Zeile; die Einträge sind die Spalten.</summary>
        public DataSet GetDataSet()
        {
            DataSet ds = new DataSet("profile");
            foreach (XElement sec in Load().Root.Elements("section"))
            {
                // Section names become table names and entry names become column names, so each
                // must be unique at its level for the DataSet to accept it; all values stay
                // strings.
                DataTable table = ds.Tables.Add((string)sec.Attribute("name"));
                DataRow row = table.NewRow();
                foreach (XElement ent in sec.Elements("entry"))
                {
                    table.Columns.Add((string)ent.Attribute("name"));
                    // The column just added is the last one, so its index is Count - 1.
                    row[table.Columns.Count - 1] = ent.Value;
                }
                table.Rows.Add(row);
            }
            return ds;
        }

        /// <summary>Schreibt die erste Zeile jeder Tabelle als Sektion mit ihren Spalten als Einträgen.</summary>
        public void SetDataSet(DataSet ds)
        {
            // Only the first row of each table is used, and DBNull cells are skipped. Each cell is
            // a separate SetValue, so the file is saved and the events are raised once per value.
            foreach (DataTable table in ds.Tables)
                foreach (DataColumn col in table.Columns)
                    if (table.Rows.Count > 0 && table.Rows[0][col] != DBNull.Value)
                        SetValue(table.TableName, col.ColumnName, table.Rows[0][col]);
        }

        private XDocument Load()
        {
            // A missing file yields an in-memory document with an empty profile root; nothing is
            // written to disk here.
            return File.Exists(_name) ? XDocument.Load(_name) : new XDocument(new XElement("profile"));
        }

        private void Save(XDocument doc)
        {
            Hl.EnsureFullPath(_name, true);
            doc.Save(_name);
        }

        private static XElement FindSection(XDocument doc, string section)
        {
            // Names compare case-sensitively; an element without a name attribute casts to null
            // and never matches a non-null name.
            return doc.Root.Elements("section").FirstOrDefault(e => (string)e.Attribute("name") == section);
        }

        private static XElement FindEntry(XDocument doc, string section, string entry)
        {
            return FindSection(doc, section)?.Elements("entry").FirstOrDefault(e => (string)e.Attribute("name") == entry);
        }

        /// <summary>Meldet die Änderung vorab; false, wenn ein Empfänger sie abbricht.</summary>
        private bool RaiseChanging(ProfileChangeType type, string section, string entry, object value)
        {
            ProfileChangingEventArgs e = new ProfileChangingEventArgs(type, section, entry, value);
            // All handlers share one args object, so any handler can set Cancel and later handlers
            // see that; the final state decides.
            Changing?.Invoke(this, e);
            return !e.Cancel;
        }

        private void RaiseChanged(ProfileChangeType type, string section, string entry, object value)
        {
            Changed?.Invoke(this, new ProfileChangedEventArgs(type, section, entry, value));
        }
    }
}
