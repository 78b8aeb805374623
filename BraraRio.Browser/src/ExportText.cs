/*
 * Writes the grid's visible rows to a delimited text file named by ExportSettings.LastFile. Export
 * takes column indices from GetColumnIndexes, drops hidden and repeated columns, and orders the
 * rest by on-screen position. It then writes an optional caption line and one line per row of
 * displayed cell texts, each passed through GetCSVText. Progress goes to the optional status
 * handler, Cancel is checked before each row, and any exception ends up in ErrMessage with a false
 * result; ExportSettings must be assigned first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using BraraRio.Shared;
using BraraRio.CtrlLib;

namespace BraraRio.Browser
{
    class ExportText : IExportHandler
    {
        IExportStatus _statusHandler;
        bool _cancel;
        string _errMessage;
        ExportSettings _settings;
        string _currentFile;
        
        public ExportText() { }

        public string Caption
        {
            get { return WDataResources.RM.GetString("BrowserTool.General.DataType.Text"); }
        }

        public IExportStatus StatusHandler
        {
            set { _statusHandler = value; }
        }

        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        public string ErrMessage
        {
            get { return _errMessage; }
        }

        /// <summary>
        /// Writes the shown rows of the band as text lines, cells separated by the separator (tab
        /// when none is set), with the column captions as first line when ExportHeader is set.
        /// </summary>
        public bool Export(UltraGrid gridData, string bandKey, View view)
        {
            _currentFile = _settings.LastFile;
            _cancel = false;
            ColumnsCollection columns = gridData.DisplayLayout.Bands[bandKey].Columns;
            var shown = new System.Collections.Generic.List<UltraGridColumn>();
            // GetColumnIndexes can list a column twice, so Contains keeps only its first entry.
            foreach (int index in GetColumnIndexes(gridData, bandKey))
                if (!columns[index].Hidden && !shown.Contains(columns[index]))
                    shown.Add(columns[index]);
            // Sorting by header VisiblePosition makes the file's column order match the grid's
            // display order rather than the collection order.
            shown.Sort((a, b) => a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition));
            // A null or empty separator falls back to tab; GetCSVText compares the raw setting
            // with ";", so an empty setting gets the comma-only quoting rule.
            string separator = string.IsNullOrEmpty(_settings.Separator) ? "\t" : _settings.Separator;
            OnStatusInitialized(gridData.Rows.VisibleRowCount, shown.Count);
            try
            {
                // The file is overwritten, not appended; an unknown encoding name throws here and
                // is caught below.
                using (StreamWriter file = new StreamWriter(_currentFile, false, _settings.GetEncoding()))
                {
                    if (_settings.ExportHeader)
                        file.WriteLine(string.Join(separator, shown.ConvertAll(c => GetCSVText(c.Header.Caption))));
                    int exported = 0;
                    for (int i = 0; i < gridData.Rows.VisibleRowCount; i++)
                    {
                        // Cancel returns false and leaves the rows written so far in the file,
                        // since the using block still closes the writer; ErrMessage is not set in
                        // this case.
                        if (_cancel)
                            return false;
                        // Rows are read by visible index of the top-level rows collection, so
                        // exactly the rows counted by VisibleRowCount are written.
                        UltraGridRow row = gridData.Rows.GetRowAtVisibleIndex(i);
                        file.WriteLine(string.Join(separator, shown.ConvertAll(c => GetCSVText(row.Cells[c].Text))));
                        OnRowExported(++exported);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                _errMessage = ex.Message;
                return false;
            }
        }


        public bool FileAvailable
        {
            get { return true; }
        }

        public string FileFilter(string delimiter)
        {
            // A ";" delimiter labels the filter as comma-separated and any other delimiter as
            // tab-separated; both offer *.csv.
            return string.Format("{0} Dateien (*.csv)|*.csv|Alle Dateien (*.*)|*.*",
                delimiter == ";" ? "kommagetrennte (COMMA)" : "getabte (TAB)", delimiter);
        }

        public ExportSettings ExportSettings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        public string CurrentFilePath
        {
            get { return _currentFile; }
        }

        /// <summary>
        /// Header entries are each column's index, and footer entries are the plain indices
        /// of columns whose key starts with the summary footer prefix, so one column can show up in
        /// both parts.
        /// </summary>
        IList GetColumnIndexes(UltraGrid gridData, string bandKey)
        {
            IList indexedColumns = new ArrayList();
            // Add Header Keys
            System.Diagnostics.Debug.Print("NEXT");
            System.Diagnostics.Debug.Print(gridData.DisplayLayout.Bands[bandKey].Columns.Count.ToString());
            System.Diagnostics.Debug.Print("DONE");
            foreach (UltraGridColumn key in gridData.DisplayLayout.Bands[bandKey].Columns)
            {
                indexedColumns.Add(key.Index);
            }

            // Add Footer Keys
            foreach (UltraGridBand band in gridData.DisplayLayout.Bands)
            {
                // Only the band matching bandKey is scanned, so footer indices address the same
                // Columns collection that Export indexes.
                if (bandKey != band.Key)
                    continue;

                foreach (UltraGridColumn column in band.Columns)
                {
                    if (column.Key.StartsWith(WDataResources.KeySummaryFooter))
                    {
                        indexedColumns.Add(column.Index);
                    }
                }
            }
            return indexedColumns;
        }

        string GetCSVText(string text)
        {
            // Example: with separator ";" the text 1,5 is written wrapped in quote marks; with any
            // other separator only a comma triggers quoting. Quote marks inside the text are left
            // as they are.
            if (_settings.Separator == ";")
            {
                if (text.IndexOf(';') != -1 || text.IndexOf(',') != -1)
                    text = "\"" + text + "\"";
            }
            else
            {
                if (text.IndexOf(',') != -1)
                    text = "\"" + text + "\"";
            }
            return text;
        }

        void OnStatusInitialized(int rows, int cols)
        {
            if (_statusHandler != null)
            {
                _statusHandler.MaximumRows = rows;
            }
        }

        void OnRowExported(int row)
        {
            if (_statusHandler != null)
            {
                _statusHandler.CurrentRow = row;
            }
        }
    }
}
