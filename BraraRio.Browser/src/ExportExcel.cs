/*
 * Exports one band of an UltraGrid into a new Excel 2007 workbook with a single sheet and saves it
 * to ExportSettings.LastFile. Columns carrying a Column object in their Tag are collected first.
 * The exporter's row, cell and summary events then report progress, honour Cancel and rewrite
 * boolean and numeric cells through FormatCellOutput. After the export every second data row is
 * shaded, then the workbook is saved. ExportSettings must be assigned before Export is called,
 * since it is read at once; a status handler is optional.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Infragistics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Documents.Excel;
using BraraRio.Shared;
using BraraRio.CtrlLib;


namespace BraraRio.Browser
{
    class ExportExcel : IExportHandler
    {
        IExportStatus _statusHandler;
        /// <summary>
        /// Read by the RowExporting handler for each row; Export resets it to false before
        /// exporting.
        /// </summary>
        bool _cancel;
        string _errMessage;
        string _currentFile;
        ExportSettings _settings;

        public ExportExcel() { }

        public string Caption
        {
            get { return WDataResources.RM.GetString("BrowserTool.General.DataType.Excel"); }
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

        public bool Export(UltraGrid gridData, string bandKey, View view)
        {
            Trace.WriteLine(gridData.Text + ": " + bandKey + ", " + ExportSettings.ExportHeader.ToString() + ", " + ExportSettings.ExportColors.ToString() + ", " + _settings.ExportSummaries.ToString());

            _currentFile = _settings.LastFile;
            var workbook = new Workbook(WorkbookFormat.Excel2007);
            var worksheet = workbook.Worksheets.Add("Events");

            var gridCols = gridData.DisplayLayout.Bands[bandKey].Columns;
            // Maps a grid column key to its Column; columns without one keep whatever the exporter
            // writes.
            var vcols = new Dictionary<string, Column>();
            foreach (UltraGridColumn gridCol in gridCols)
            {
                var vcol = gridCol.Tag as Column;
                if (vcol != null)
                    vcols[gridCol.Key] = vcol;
            }

            using (var exporter = new UltraGridExcelExporter())
            {
                _cancel = false;
                int rowsExported = 0;

                // Runs before each row is written: reports the running count and cancels the
                // export as soon as Cancel has been set to true.
                exporter.RowExporting += (sender, e) =>
                {
                    OnRowExported(++rowsExported);
                    e.Cancel = _cancel;
                };

                exporter.CellExported += (sender, e) =>
                {
                    Column column;
                    if (e.GridColumn == null || e.GridRow == null || !vcols.TryGetValue(e.GridColumn.Key, out column))
                        return;

                    // Only boolean and numeric columns are rewritten; the grid cell's displayed
                    // text is passed along so a unit marker in it can be found.
                    bool trueFalse = column.DataType == DataTypes.Boolean;
                    bool format = column.IsNumber;
                    if (trueFalse || format)
                    {
                        UltraGridCell gridCell = e.GridRow.Cells[e.GridColumn];
                        string text = gridCell.Text;
                        FormatCellOutput(e.CurrentWorksheet.Rows[e.CurrentRowIndex].Cells[e.CurrentColumnIndex], column, gridCell.Value, text);
                    }
                };

                // Counts the rows reachable from the first top-level row through its next
                // siblings; this count becomes the progress maximum.
                UltraGridRow workingRow = gridData.GetRow(ChildRow.First);
                int count = 0;
                while (workingRow != null)
                {
                    count++;
                    workingRow = workingRow.GetSibling(SiblingRow.Next);
                }
                OnStatusInitialized(count);

                exporter.SummaryCellExported += (sender, e) =>
                {
                    Column column = null;
                    UltraGridColumn sourceColumn = (e.Summary != null) ? e.Summary.SummarySettings.SourceColumn : null;
                    // Formatting needs a numeric source column found in vcols; the TryGetValue
                    // inside the chain also fills column for the call below.
                    bool format = (sourceColumn != null) && vcols.TryGetValue(sourceColumn.Key, out column) && (column.IsNumber);
                    if (_settings.ExportSummaries && (e.Summary.Value != null) && format)
                    {
                        string text = e.Summary.SummaryText;
                        FormatCellOutput(e.CurrentWorksheet.Rows[e.CurrentRowIndex].Cells[e.CurrentColumnIndex], column, e.Summary.Value, text);
                    }
                };

                exporter.Export(gridData, worksheet);

                // rowNum starts at 1, so worksheet rows 2, 4, 6 and so on get the fill, and the
                // walk visits as many rows as the count above.
                workingRow = gridData.GetRow(ChildRow.First);
                int rowNum = 1;
                while (workingRow != null)
                {
                    if (rowNum % 2 == 0)
                    {
                        worksheet.Rows[rowNum].CellFormat.Fill = CellFill.CreateSolidFill(WDataResources.HCAgeGroupList2);
                    }
                    workingRow = workingRow.GetSibling(SiblingRow.Next);
                    rowNum++;
                }

                // Exceptions from the export or the save are not caught here and pass to the
                // caller.
                workbook.Save(_currentFile);
            }
            return true;
        }

        public bool FileAvailable
        {
            get { return true; }
        }

        public string FileFilter(string delimiter)
        {
            return "Excel Dateien (*.xlsx)|*.xlsx|Alle Dateien (*.*)|*.*";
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

        void OnStatusInitialized(int rows)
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

        /// <summary>
        /// Rewrites one exported cell from the grid value and its display text.
        /// </summary>
        static void FormatCellOutput(WorksheetCell cell, Column col, object value, string text)
        {
            switch (col.DataType)
            {
                case DataTypes.Boolean:
                    // A true value keeps the exported content, only centred; any other value,
                    // including null, is replaced by a black bullet.
                    bool condition = Equals(value, true);
                    cell.CellFormat.Alignment = HorizontalCellAlignment.Center;
                    if (!condition)
                    {
                        cell.CellFormat.Font.ColorInfo = new WorkbookColorInfo(Color.Black);
                        cell.CellFormat.Alignment = HorizontalCellAlignment.Center;
                        cell.Value = "●";
                    }
                    break;

                case DataTypes.Int:
                case DataTypes.Double:
                case DataTypes.Currency:
                    // Display text may hold the three-character marker "[|]" before a unit.
                    // Without it, int and double values are stored as numbers, and other value
                    // types keep what the exporter wrote.
                    int idxSep = text.IndexOf(@"[|]");
                    if (idxSep == -1)
                    {
                        if (value is int)
                            cell.Value = (int)value;
                        else if (value is double)
                            cell.Value = (double)value;
                    }
                    else
                    {
                        // Example: text "12[|]kg" with value 12 gives "12 kg", and a double
                        // 3.14159 with the same text gives "3.14 kg" using the current culture's
                        // decimal sign; the cell then holds text, not a number.
                        string unit = text.Substring(idxSep + 3);
                        if (value is int)
                        {
                            cell.Value = string.Format("{0} {1}", (int)value, unit);
                        }
                        else
                        {
                            // Any non-int value is converted to double here.
                            cell.Value = string.Format("{0:F2} {1}", Convert.ToDouble(value), unit);
                        }
                    }
                    break;
            }
        }
    }
}
