// Stand-in for the Infragistics document suite, namespace Infragistics.Documents.Excel (workbook, worksheets,
// rows, cells and their format), which cannot be had here. The workbook hands on to the EPPlus package,
// which writes the .xlsx file. Only the members the parts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace Infragistics.Documents.Excel
{
    public enum WorkbookFormat { Excel2007, Excel97To2003 }

    public enum HorizontalCellAlignment { Default, General, Left, Center, Right, Fill, Justify, CenterAcrossSelection, Distributed }

    /// <summary>A colour as a workbook keeps it.</summary>
    public class WorkbookColorInfo
    {
        public WorkbookColorInfo(Color color) { Color = color; }
        public Color Color { get; }
    }

    /// <summary>The background of cells: a solid colour.</summary>
    public class CellFill
    {
        private CellFill(Color color) { Color = color; }
        public Color Color { get; }
        public static CellFill CreateSolidFill(Color color) { return new CellFill(color); }
        public static CellFill NoColor => new CellFill(Color.Empty);
    }

    /// <summary>Font of cells; setting ColorInfo colours their text.</summary>
    public class WorkbookFont
    {
        private readonly ExcelStyle _style;
        private WorkbookColorInfo _colorInfo;
        internal WorkbookFont(ExcelStyle style) { _style = style; }

        public WorkbookColorInfo ColorInfo
        {
            get { return _colorInfo; }
            set
            {
                _colorInfo = value;
                if (value != null)
                    _style.Font.Color.SetColor(value.Color);
            }
        }

        public bool Bold
        {
            get { return _style.Font.Bold; }
            set { _style.Font.Bold = value; }
        }
    }

    /// <summary>Format of a cell or row, written through to the sheet's style.</summary>
    public class WorksheetCellFormat
    {
        private readonly ExcelStyle _style;
        private CellFill _fill;
        private HorizontalCellAlignment _alignment;

        internal WorksheetCellFormat(ExcelStyle style)
        {
            _style = style;
            Font = new WorkbookFont(style);
        }

        public WorkbookFont Font { get; }

        public CellFill Fill
        {
            get { return _fill; }
            set
            {
                _fill = value;
                if (value == null || value.Color.IsEmpty)
                    _style.Fill.PatternType = ExcelFillStyle.None;
                else
                {
                    _style.Fill.PatternType = ExcelFillStyle.Solid;
                    _style.Fill.BackgroundColor.SetColor(value.Color);
                }
            }
        }

        public HorizontalCellAlignment Alignment
        {
            get { return _alignment; }
            set
            {
                _alignment = value;
                switch (value)
                {
                    case HorizontalCellAlignment.Left: _style.HorizontalAlignment = ExcelHorizontalAlignment.Left; break;
                    case HorizontalCellAlignment.Center: _style.HorizontalAlignment = ExcelHorizontalAlignment.Center; break;
                    case HorizontalCellAlignment.Right: _style.HorizontalAlignment = ExcelHorizontalAlignment.Right; break;
                    case HorizontalCellAlignment.Fill: _style.HorizontalAlignment = ExcelHorizontalAlignment.Fill; break;
                    case HorizontalCellAlignment.Justify: _style.HorizontalAlignment = ExcelHorizontalAlignment.Justify; break;
                    case HorizontalCellAlignment.CenterAcrossSelection: _style.HorizontalAlignment = ExcelHorizontalAlignment.CenterContinuous; break;
                    case HorizontalCellAlignment.Distributed: _style.HorizontalAlignment = ExcelHorizontalAlignment.Distributed; break;
                    default: _style.HorizontalAlignment = ExcelHorizontalAlignment.General; break;
                }
            }
        }

        public string FormatString
        {
            get { return _style.Numberformat.Format; }
            set { _style.Numberformat.Format = value; }
        }
    }

    /// <summary>A cell of a worksheet (row and column indexes from 0).</summary>
    public class WorksheetCell
    {
        private readonly ExcelRange _range;

        internal WorksheetCell(Worksheet worksheet, int rowIndex, int columnIndex)
        {
            Worksheet = worksheet;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            _range = worksheet.Sheet.Cells[rowIndex + 1, columnIndex + 1];
            CellFormat = new WorksheetCellFormat(_range.Style);
        }

        public Worksheet Worksheet { get; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public WorksheetCellFormat CellFormat { get; }

        /// <summary>The cell's value; DBNull clears it, TimeSpan is written as its text.</summary>
        public object Value
        {
            get { return _range.Value; }
            set
            {
                if (value is DBNull)
                    value = null;
                else if (value is TimeSpan)
                    value = value.ToString();
                _range.Value = value;
                if (value is DateTime && string.IsNullOrEmpty(_range.Style.Numberformat.Format.Replace("General", "")))
                    _range.Style.Numberformat.Format = ((DateTime)value).TimeOfDay == TimeSpan.Zero ? "dd.mm.yyyy" : "dd.mm.yyyy hh:mm:ss";
            }
        }
    }

    public class WorksheetCellCollection
    {
        private readonly WorksheetRow _row;
        internal WorksheetCellCollection(WorksheetRow row) { _row = row; }

        /// <summary>
        /// Each access builds a new cell wrapper, and the row indexer below does the same for rows.
        /// Fill, Font.ColorInfo and Alignment are kept only in the wrapper, so a later access reads
        /// them back as null or Default even after they were set. The Infragistics library keeps a
        /// cell's or row's format, so these read back as set. Bold and FormatString read through to
        /// the EPPlus style, so they do keep their values.
        /// </summary>
        public WorksheetCell this[int columnIndex] => new WorksheetCell(_row.Worksheet, _row.Index, columnIndex);
    }

    /// <summary>A row of a worksheet; its CellFormat formats the whole row.</summary>
    public class WorksheetRow
    {
        internal WorksheetRow(Worksheet worksheet, int index)
        {
            Worksheet = worksheet;
            Index = index;
            Cells = new WorksheetCellCollection(this);
            CellFormat = new WorksheetCellFormat(worksheet.Sheet.Row(index + 1).Style);
        }

        public Worksheet Worksheet { get; }
        public int Index { get; }
        public WorksheetCellCollection Cells { get; }
        public WorksheetCellFormat CellFormat { get; }
    }

    public class WorksheetRowCollection
    {
        private readonly Worksheet _worksheet;
        internal WorksheetRowCollection(Worksheet worksheet) { _worksheet = worksheet; }

        public WorksheetRow this[int index] => new WorksheetRow(_worksheet, index);
    }

    public class WorksheetColumn
    {
        private readonly ExcelColumn _column;
        internal WorksheetColumn(Worksheet worksheet, int index) { _column = worksheet.Sheet.Column(index + 1); }

        /// <summary>Width in 1/256 of a character, as the workbook keeps it.</summary>
        public int Width
        {
            get { return (int)(_column.Width * 256); }
            set { _column.Width = value / 256.0; }
        }
    }

    public class WorksheetColumnCollection
    {
        private readonly Worksheet _worksheet;
        internal WorksheetColumnCollection(Worksheet worksheet) { _worksheet = worksheet; }

        public WorksheetColumn this[int index] => new WorksheetColumn(_worksheet, index);
    }

    /// <summary>A sheet of the workbook.</summary>
    public class Worksheet
    {
        internal Worksheet(Workbook workbook, ExcelWorksheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
            Rows = new WorksheetRowCollection(this);
            Columns = new WorksheetColumnCollection(this);
        }

        internal ExcelWorksheet Sheet { get; }
        public Workbook Workbook { get; }
        public string Name => Sheet.Name;
        public WorksheetRowCollection Rows { get; }
        public WorksheetColumnCollection Columns { get; }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        private readonly Workbook _workbook;
        private readonly List<Worksheet> _sheets = new List<Worksheet>();
        internal WorksheetCollection(Workbook workbook) { _workbook = workbook; }

        public int Count => _sheets.Count;
        public Worksheet this[int index] => _sheets[index];
        public Worksheet this[string name] => _sheets.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        public Worksheet Add(string name)
        {
            var sheet = new Worksheet(_workbook, _workbook.Package.Workbook.Worksheets.Add(name));
            _sheets.Add(sheet);
            return sheet;
        }

        public IEnumerator<Worksheet> GetEnumerator() { return _sheets.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A workbook; Save writes it as an .xlsx file.</summary>
    public class Workbook
    {
        public Workbook() : this(WorkbookFormat.Excel2007) { }

        public Workbook(WorkbookFormat format)
        {
            // Asking for Excel97To2003 throws here, unlike the Infragistics library, which also
            // writes workbooks in the older .xls format.
            if (format != WorkbookFormat.Excel2007)
                throw new NotSupportedException("Only the Excel 2007 (.xlsx) format is written.");
            CurrentFormat = format;
            Package = new ExcelPackage();
            Worksheets = new WorksheetCollection(this);
        }

        internal ExcelPackage Package { get; }
        public WorkbookFormat CurrentFormat { get; }
        public WorksheetCollection Worksheets { get; }

        public void Save(string fileName)
        {
            Package.SaveAs(new FileInfo(fileName));
        }

        public void Save(Stream stream)
        {
            Package.SaveAs(stream);
        }
    }
}
