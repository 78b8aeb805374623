namespace BraraRio.Browser
{
    /// <summary>
    /// Options chosen for one export. The Can... flags are fixed when the object is built; header,
    /// colours and summaries default to on.
    /// </summary>
    class ExportSettings
    {
        bool _canModifyHeader, _canModifySeparator, _canExportColors, _canExportSummaries;
        bool _exportHeader, _exportColors, _exportSummaries;
        string _separator;
        string _lastFile;

        public ExportSettings(bool canModifyHeader = false, bool canModifySeparator = false, bool canExportColors = false, bool canExportSummaries = false)
        {
            _canModifyHeader = canModifyHeader;
            _canModifySeparator = canModifySeparator;
            _canExportColors = canExportColors;
            _canExportSummaries = canExportSummaries;

            // All three export switches start as true even when the matching Can... flag is false.
            _exportHeader = _exportColors = _exportSummaries = true;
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

        /// <summary>
        /// Text export compares this with ";" to choose how cells are quoted and how the file
        /// filter is labelled.
        /// </summary>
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

        public void XMLLoad(string xml)
        {
        }

        public string XMLSave()
        {
            return null;
        }


    }
}
