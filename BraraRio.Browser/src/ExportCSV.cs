/*
 * Writes the rows of one grid band to a CSV file at the path in the export settings, using the
 * configured separator and quoting rules. Export first fixes the column order through
 * GetColumnIndexes. It then writes commented metadata lines, a header row, one line per exported
 * row and, if enabled, summary lines. Each cell passes through GetCSVText, then ConstructCSVText,
 * then ExportHelpers.GetCSVQuoteString. Progress goes to the optional status handler, and the
 * Cancel flag is reset at the start of each export and checked before every data row.
 * ExportSettings must be assigned before Export is called.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;


using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
    internal class ExportCSV : IExportHandler
    {
        private IExportStatus _statusHandler;
        /// <summary>
        /// Set by the caller through Cancel while an export runs; Export clears it at start and
        /// stops before the next row when it is true.
        /// </summary>
        private bool _cancel;
        /// <summary>
        /// Message of the last exception caught in Export; a later successful run does not clear
        /// it.
        /// </summary>
        private string _errMessage;
        private ExportSettings _settings;
        /// <summary>
        /// Copied from ExportSettings.LastFile at the start of each Export and reported by
        /// CurrentFilePath.
        /// </summary>
        private string _currentFile;

        public ExportCSV()
        {
        }

        public string Caption
        {
            get { return "CSV"; }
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
        /// Returns true only when every line was written. It returns false when the path is empty,
        /// when the run was cancelled, or when an exception was caught, whose message then sits in
        /// ErrMessage. With AllResults set, view must not be null, since its Rows and GridRows are
        /// read.
        /// </summary>
        public bool Export(UltraGrid gridData, string bandKey, View view)
        {
            _currentFile = _settings.LastFile;
            System.Collections.IList columnIndexes = GetColumnIndexes(gridData, bandKey);
            //...PrÜfe, ob überhaupt was ermittelt wurde
            if (columnIndexes.Count == 0)
            {
                // When the band yields no columns, band 0 gets a left-positioned Count summary on
                // its first column, shown as "Anz={0}" with transparent, non-gradient,
                // left-aligned appearance. The Exists check keeps it from being added twice over
                // repeated exports.
                if (!gridData.DisplayLayout.Bands[0].Summaries.Exists("Count"))
                {
                    gridData.DisplayLayout.Bands[0].DefaultColumnWidth = 30;
                    SummarySettings summSetting = gridData.DisplayLayout.Bands[0].Summaries.Add("Count", SummaryType.Count, gridData.DisplayLayout.Bands[0].Columns[0], SummaryPosition.Left);
                    summSetting.DisplayFormat = "Anz={0}";
                    summSetting.Appearance.BackColor = Color.Transparent;
                    summSetting.Appearance.BackColor2 = Color.Transparent;
                    summSetting.Appearance.BackGradientStyle = GradientStyle.None;
                    summSetting.Appearance.TextHAlign = HAlign.Left;
                }
            }

            // Maximum for the progress display: the view's row count when all results are
            // exported, otherwise the grid's top-level row count.
            OnStatusInitialized(_settings.AllResults ? view.Rows : gridData.Rows.Count, columnIndexes.Count);
            bool bResult = false;
            _cancel = false;

            if (!string.IsNullOrEmpty(_currentFile))
            {
              string currentLanguageID = HeaderCaptionsTranslator.CurrentLanguageId;

                try
                {
                    using (FileStream fileWriter = new FileStream(_currentFile, FileMode.Create))
                    using (StreamWriter file = new StreamWriter(fileWriter))
                    {
                        // Four lines, each starting with ExportHelpers.CommentSymbol, record the
                        // separator, the encoding name from the settings, the language id and the
                        // key-caption note, ahead of the header row.
                        file.WriteLine($"{ExportHelpers.CommentSymbol}{"delimiter=" + _settings.Separator}");
                        file.WriteLine($"{ExportHelpers.CommentSymbol}{"encoding=" + _settings.GetEncoding().WebName}");
                        file.WriteLine($"{ExportHelpers.CommentSymbol}{HeaderCaptionsTranslator.CultureIdCommentsCSVKey + currentLanguageID}");
                        file.WriteLine($"{ExportHelpers.CommentSymbol} {string.Format(HeaderCaptionsTranslator.KeysAsHeaderCaptionsCommentCSVKey, currentLanguageID)}");

                        // write headers
                        string str = string.Empty;
                        foreach (int column in columnIndexes)
                        {
                            // Hidden columns are skipped here and in the data and summary loops
                            // alike, so header and data fields stay aligned.
                            if (gridData.DisplayLayout.Bands[bandKey].Columns[column].Hidden)
                            {
                                continue;
                            }

                            string columnKey = gridData.DisplayLayout.Bands[bandKey].Columns[column].Key;
                            // For the Summary band, the column key names a summary of band 0 and
                            // that summary's source column supplies the caption. Otherwise the
                            // view's column with that key is used when a view is given, else the
                            // band's own column.
                            UltraGridColumn col = bandKey == "Summary" ? gridData.DisplayLayout.Bands[0].Summaries[columnKey].SourceColumn : (view == null ? gridData.DisplayLayout.Bands[bandKey].Columns[columnKey] : view.Columns[columnKey]);

                            // Translated captions are written back to the column header, so the
                            // grid keeps showing the translated text after the export.
                            if (HeaderCaptionsTranslator.KeyIsHeaderCaptionable(col.Key))
                            {
                                string headerCaption = HeaderCaptionsTranslator.CreateTranslatedHeaderCaption(col.Key, currentLanguageID, col.Header.Caption, gridData);
                                col.Header.Caption = headerCaption;
                            }

                            str += $"{ExportHelpers.GetCSVQuoteString(col.Header.Caption, _settings.QuoteAlways, _settings.UseQuote, _settings.Separator, _settings.EncodeInQuotedForm)}{_settings.Separator}";
                        }

                        // Each field was followed by the separator, and cutting the last character
                        // removes the trailing one, so "A;B;" becomes "A;B".
                        str = str.Substring(0, str.Length - 1);
                        file.WriteLine(str);
                        // Progress 0 marks the header as written; data rows report 1-based
                        // positions.
                        OnRowExported(0);

                        // write grid data to file
                        foreach (UltraGridRow row in _settings.AllResults ? view.GridRows : gridData.Rows)
                        {
                            // Returning inside the using blocks still closes the file, leaving the
                            // rows written so far on disk; the result is false and ErrMessage is
                            // left unchanged.
                            if (_cancel)
                                return false;
                            // With AllResults, the view's rows are limited to those with a
                            // non-negative VisibleIndex; otherwise every top-level grid row is
                            // written.
                            if ((_settings.AllResults && row.VisibleIndex >= 0) || !_settings.AllResults)
                            {
                                str = String.Empty;
                                //.........Get on row(all!) visible cells
                                foreach (int column in columnIndexes)
                                {
                                    if (gridData.DisplayLayout.Bands[bandKey].Columns[column].Hidden != true)
                                    {
                                        if (bandKey == "Summary")
                                        {
                                            // Summary-band rows are read as summary rows, taking
                                            // the display text of the summary keyed like the
                                            // column. Text is cleaned in order: line breaks
                                            // removed, unit marker replaced, then quoted and
                                            // trimmed. So "12,5[|]kg\r\n" becomes 12,5 kg before
                                            // quoting.
                                            str += $"{ExportHelpers.GetCSVQuoteString(ConstructCSVText(GetCSVText(((UltraGridSummaryRow)row).SummaryValues[gridData.DisplayLayout.Bands[bandKey].Columns[column].Key].DisplayText)), _settings.QuoteAlways, _settings.UseQuote, _settings.Separator, _settings.EncodeInQuotedForm).Trim()}{_settings.Separator}";
                                        }
                                        else
                                        {
                                            str += $"{ExportHelpers.GetCSVQuoteString(ConstructCSVText(GetCSVText(row.Cells[gridData.DisplayLayout.Bands[bandKey].Columns[column].Key].Text)), _settings.QuoteAlways, _settings.UseQuote, _settings.Separator, _settings.EncodeInQuotedForm).Trim()}{_settings.Separator}";
                                        }
                                    }
                                }

                                //describes removing the last empty 'cell'
                                str = str.Substring(0, str.Length - 1);

                                file.WriteLine(str);
                                // Progress is 1-based: the visible index plus one in AllResults
                                // mode, the row index plus one otherwise.
                                OnRowExported(_settings.AllResults ? row.VisibleIndex + 1 : row.Index + 1);
                            }
                            else
                            {
                                continue;
                            }
                        }

                        // Summen ausgeben: die Zusammenfassungen der Spalten darunter, je Spalte eine je Zeile.
                        for (int level = 0; _settings.ExportSummaries; level++)
                        {
                            // Each pass writes one line holding, per visible column, the level-th
                            // non-hidden top-level summary belonging to that column, or an empty
                            // field where there is none. Example: column A has Sum and Avg, column
                            // B only Sum. Level 0 writes both sums, level 1 writes A's Avg and an
                            // empty B field, and level 2 finds nothing and ends the loop. The loop
                            // runs only when ExportSummaries is set.
                            bool found = false;
                            str = String.Empty;
                            foreach (int column in columnIndexes)
                            {
                                UltraGridColumn col = gridData.DisplayLayout.Bands[bandKey].Columns[column];
                                if (col.Hidden)
                                    continue;
                                // A summary placed in another column through SummaryPositionColumn
                                // counts for that column, not for its source column.
                                SummaryValue value = gridData.Rows.SummaryValues.Where(v => !v.SummarySettings.Hidden && (v.SummarySettings.SummaryPositionColumn ?? v.SummarySettings.SourceColumn) == col).ElementAtOrDefault(level);
                                found |= value != null;
                                str += $"{ExportHelpers.GetCSVQuoteString(ConstructCSVText(GetCSVText(value == null ? "" : value.DisplayText)), _settings.QuoteAlways, _settings.UseQuote, _settings.Separator, _settings.EncodeInQuotedForm).Trim()}{_settings.Separator}";
                            }
                            if (!found)
                                break;
                            file.WriteLine(str.Substring(0, str.Length - 1));
                        }

                        file.Close();
                        bResult = true;
                    }
                }

                catch (Exception ex)
                {
                    // Any exception ends the export with false and keeps its message for
                    // ErrMessage; an empty file path also yields false but sets no message.
                    bResult = false;
                    _errMessage = ex.Message;
                }
            }

            return bResult;
        }

        public bool FileAvailable
        {
            get { return true; }
        }

        /// <summary>
        /// Returns a file dialog filter made of label|pattern pairs whose label names the
        /// delimiter; any separator other than semicolon, comma, colon or period gets the Tab
        /// label.
        /// </summary>
        public string FileFilter(string delimiter)
        {
            if (delimiter == ";")
            {
                return "CSV (Semikolon-Delimiter*.csv)|*.csv|All files (*.*)|*.*";
            }

            if (delimiter == ",")
            {
                return "CSV (Komma-Delimiter*.csv)|*.csv|All files (*.*)|*.*";
            }

            if (delimiter == ":")
            {
                return "CSV (Colon-Delimiter*.csv)|*.csv|All files (*.*)|*.*";
            }

            if (delimiter == ".")
            {
                return "CSV (Punkt-Delimiter*.csv)|*.csv|All files (*.*)|*.*";
            }

            return "CSV (Tab-Delimiter*.csv)|*.csv|All files (*.*)|*.*";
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
        /// Returns column Index values ordered by header VisiblePosition, scanning all columns for
        /// each position from 0 to Count-1. A column whose position lies outside that range is left
        /// out, and columns sharing a position both appear in collection order.
        /// </summary>
        private System.Collections.IList GetColumnIndexes(UltraGrid gridData, string bandKey)
        {
            System.Collections.IList list = new System.Collections.ArrayList();
            ColumnsCollection columns = gridData.DisplayLayout.Bands[bandKey].Columns;
            for (int realIndex = 0; realIndex < columns.Count; realIndex++)
            {
                foreach (UltraGridColumn col in columns)
                {
                    if (col.Header.VisiblePosition == realIndex)
                    {
                        list.Add(col.Index);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Zellentext für die CSV-Datei: der Einheitentrenner "[|]" zwischen Wert und Einheit wird
        /// zum Leerzeichen ("12,5[|]kg" wird "12,5 kg").
        /// </summary>
        private string ConstructCSVText(string text)
        {
            return text.Replace("[|]", " ");
        }

        /// <summary>
        /// Removes CRLF pairs so a multi-line cell stays on one CSV line; a lone \r or \n is kept.
        /// </summary>
        private string GetCSVText(string text)
        {
            return text.Replace("\r\n", string.Empty);
        }

        /// <summary>
        /// Forwards the row maximum to the status handler when one is set; with no handler,
        /// progress is simply not reported.
        /// </summary>
        private void OnStatusInitialized(int rows, int cols)
        {
            if (_statusHandler != null)
            {
                _statusHandler.MaximumRows = rows;
            }
        }

        /// <summary>
        /// Called with 0 after the header and with a 1-based position after each row; ignored when
        /// no status handler is set.
        /// </summary>
        private void OnRowExported(int row)
        {
            if (_statusHandler != null)
            {
                _statusHandler.CurrentRow = row;
            }
        }
    }
}
