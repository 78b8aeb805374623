/*
 * Holds the options of one export. The Can flags, fixed at construction, tell which options may be
 * changed. The Export flags, separator and CSV properties say what to write and how, and LastFile
 * names the target file. Copy gives an independent duplicate for editing, and PopulateResource
 * writes part of this state into a stored view node.
 */
namespace BraraRio.Browser
{
    class ExportSettings
    {
        bool _canModifyHeader, _canModifySeparator, _canExportColors, _canExportSummaries;
        bool _exportHeader, _exportColors, _exportSummaries;
        string _separator;
        string _lastFile;

        /// <summary>
        /// Every parameter defaults to false, so new ExportSettings() reports every Can flag as
        /// false.
        /// </summary>
        public ExportSettings(bool canModifyHeader = false, bool canModifySeparator = false, bool canExportColors = false, bool canExportSummaries = false)
        {
            _canModifyHeader = canModifyHeader;
            _canModifySeparator = canModifySeparator;
            _canExportColors = canExportColors;
            _canExportSummaries = canExportSummaries;

            // The export flags start true whatever the Can flags say.
            _exportHeader = _exportColors = _exportSummaries = true;
            // Trennzeichen, solange im Exportdialog keines gewählt ist.
            _separator = ";";
        }

        public bool CanModifyHeaderSetting
        {
            get { return _canModifyHeader; }
        }

        public bool CanExportSummaries
        {
            get { return _canExportSummaries; }
        }

        public bool CanModifySeparatorSetting
        {
            get { return _canModifySeparator; }
        }

        public bool CanExportColors
        {
            get { return _canExportColors; }
        }

        public bool ExportHeader
        {
            get { return _exportHeader; }
            set { _exportHeader = value; }
        }

        public bool ExportColors
        {
            get { return _exportColors; }
            set { _exportColors = value; }
        }

        public bool ExportSummaries
        {
            get { return _exportSummaries; }
            set { _exportSummaries = value; }
        }

        public string Separator
        {
            get { return _separator; }
            set { _separator = value; }
        }

        public string LastFile
        {
            get { return _lastFile; }
            set { _lastFile = value; }
        }

        /// <summary>Alle Ergebnisse der Ansicht exportieren, nicht nur die Zeilen des Grids.</summary>
        public bool AllResults { get; set; }

        /// <summary>CSV: jedes Feld in Anführungszeichen.</summary>
        public bool QuoteAlways { get; set; }

        /// <summary>CSV: Felder mit Trennzeichen, Anführungszeichen oder Zeilenumbruch in Anführungszeichen.</summary>
        public bool UseQuote { get; set; } = true;

        /// <summary>CSV: Anführungszeichen im Feld verdoppeln.</summary>
        public bool EncodeInQuotedForm { get; set; } = true;

        /// <summary>Name der Zeichenkodierung der Exportdatei.</summary>
        public string EncodingName { get; set; } = "utf-8";

        /// <summary>Text für wahr/falsch in Ja/Nein-Spalten.</summary>
        public string ValueTrue { get; set; } = "Ja";
        public string ValueFalse { get; set; } = "Nein";

        /// <summary>
        /// Encoding.GetEncoding throws ArgumentException when EncodingName is not a known encoding
        /// name.
        /// </summary>
        public System.Text.Encoding GetEncoding()
        {
            return System.Text.Encoding.GetEncoding(this.EncodingName);
        }

        public ExportSettings Copy()
        {
            // MemberwiseClone makes a shallow copy, but every field is a bool or an immutable
            // string, so changing the copy leaves this instance unchanged.
            return (ExportSettings)this.MemberwiseClone();
        }

        /// <summary>Überträgt die Einstellungen in den Knoten exportSettings der gespeicherten Ansicht.</summary>
        public void PopulateResource(ref RM.exportSettings resource)
        {
            // A null node is created and handed back through ref. Only the three export flags, the
            // separator and the last file are written; AllResults, the CSV options, the encoding
            // and the true/false texts are not.
            if (resource == null)
                resource = new RM.exportSettings();
            resource.exportHeader = _exportHeader;
            resource.exportColors = _exportColors;
            resource.exportSummaries = _exportSummaries;
            resource.separator = _separator;
            resource.lastFile = _lastFile;
        }

        public void XMLLoad(string xml)
        {
        }

        public string XMLSave()
        {
            return null;
        }


    }
}
