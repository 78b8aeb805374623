// Stand-in for the Infragistics WinForms suite, namespace Infragistics.Win.UltraWinGrid.ExcelExport
// (UltraGridExcelExporter and its event arguments), which cannot be had here. Writes what the grid shows
// into a worksheet of Documents.Excel: a header row, one row per shown grid row, and the summaries below
// (several of one column one under the other).
using System;
using System.ComponentModel;
using System.Linq;
using Infragistics.Documents.Excel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    public class RowExportingEventArgs : CancelEventArgs
    {
        public RowExportingEventArgs(UltraGridRow gridRow, Worksheet worksheet, int rowIndex)
        {
            GridRow = gridRow;
            CurrentWorksheet = worksheet;
            CurrentRowIndex = rowIndex;
        }

        public UltraGridRow GridRow { get; }
        public Worksheet CurrentWorksheet { get; }
        public int CurrentRowIndex { get; }
    }

    public class CellExportedEventArgs : EventArgs
    {
        public CellExportedEventArgs(UltraGridRow gridRow, UltraGridColumn gridColumn, Worksheet worksheet, int rowIndex, int columnIndex)
        {
            GridRow = gridRow;
            GridColumn = gridColumn;
            CurrentWorksheet = worksheet;
            CurrentRowIndex = rowIndex;
            CurrentColumnIndex = columnIndex;
        }

        public UltraGridRow GridRow { get; }
        public UltraGridColumn GridColumn { get; }
        public Worksheet CurrentWorksheet { get; }
        public int CurrentRowIndex { get; }
        public int CurrentColumnIndex { get; }
    }

    public class SummaryCellExportedEventArgs : EventArgs
    {
        public SummaryCellExportedEventArgs(SummaryValue summary, Worksheet worksheet, int rowIndex, int columnIndex)
        {
            Summary = summary;
            CurrentWorksheet = worksheet;
            CurrentRowIndex = rowIndex;
            CurrentColumnIndex = columnIndex;
        }

        public SummaryValue Summary { get; }
        public Worksheet CurrentWorksheet { get; }
        public int CurrentRowIndex { get; }
        public int CurrentColumnIndex { get; }
    }

    public delegate void RowExportingEventHandler(object sender, RowExportingEventArgs e);
    public delegate void CellExportedEventHandler(object sender, CellExportedEventArgs e);
    public delegate void SummaryCellExportedEventHandler(object sender, SummaryCellExportedEventArgs e);

    /// <summary>Exports a grid's shown columns and rows (and its summaries) into a worksheet.</summary>
    public class UltraGridExcelExporter : Component
    {
        public event RowExportingEventHandler RowExporting;
        public event CellExportedEventHandler CellExported;
        public event SummaryCellExportedEventHandler SummaryCellExported;

        public UltraGridExcelExporter() { }

        public UltraGridExcelExporter(IContainer container) { container?.Add(this); }

        /// <summary>Writes the grid into the worksheet from its first row and column; returns the workbook.</summary>
        public Workbook Export(UltraGrid grid, Worksheet worksheet)
        {
            if (grid.DisplayLayout.Bands.Count == 0)
                return worksheet.Workbook;
            var band = grid.DisplayLayout.Bands[0];
            var columns = band.Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ToList();
            int rowIndex = 0;
            for (int c = 0; c < columns.Count; c++)
            {
                var cell = worksheet.Rows[rowIndex].Cells[c];
                cell.Value = columns[c].Header.Caption;
                cell.CellFormat.Font.Bold = true;
            }
            rowIndex++;
            foreach (var row in grid.Rows.Where(r => r.VisibleIndex >= 0).OrderBy(r => r.VisibleIndex))
            {
                var exporting = new RowExportingEventArgs(row, worksheet, rowIndex);
                RowExporting?.Invoke(this, exporting);
                if (exporting.Cancel)
                    break;
                for (int c = 0; c < columns.Count; c++)
                {
                    var gridCell = row.Cells[columns[c]];
                    object value = gridCell.Value;
                    // Values with a format, a value list or of no plain type are written as the grid shows them.
                    bool asText = value != null && !(value is DBNull) && (columns[c].ValueList != null
                        || !(ValueComparer.IsNumber(value) || value is DateTime || value is bool || value is string));
                    worksheet.Rows[rowIndex].Cells[c].Value = asText ? gridCell.Text : value;
                    CellExported?.Invoke(this, new CellExportedEventArgs(row, columns[c], worksheet, rowIndex, c));
                }
                rowIndex++;
            }
            if (band.Summaries.Count > 0)
            {
                // Several summaries of one column stand one below the other, as in the footer.
                var lines = new int[columns.Count + 1];
                foreach (var summary in grid.Rows.SummaryValues.Where(v => !v.SummarySettings.Hidden))
                {
                    var position = summary.SummarySettings.SummaryPositionColumn ?? summary.SummarySettings.SourceColumn;
                    int c = position == null ? 0 : columns.IndexOf(position);
                    if (c < 0)
                        continue;
                    int r = rowIndex + lines[c]++;
                    worksheet.Rows[r].Cells[c].Value = summary.SummaryText;
                    SummaryCellExported?.Invoke(this, new SummaryCellExportedEventArgs(summary, worksheet, r, c));
                }
            }
            return worksheet.Workbook;
        }
    }
}
