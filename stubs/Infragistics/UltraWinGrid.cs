// Stand-in for the Infragistics WinForms suite, namespace Infragistics.Win.UltraWinGrid (UltraGrid with its
// layout, bands, columns, rows, cells, summaries, column filters, sorting and event argument types), which
// cannot be had here. The data model is real: band, columns, rows and cells come from the bound DataSource
// (DataTable, DataView, DataSet with DataMember, or a list), sorting, filter conditions and summaries
// compute from the values. The control shows its rows through a hosted DataGridView in virtual mode, with
// an optional filter row and a summary footer. Only the members the parts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    #region Enums
    public enum SortIndicator { None, Ascending, Descending, Disabled }
    public enum ViewStyle { SingleBand, MultiBand }
    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, CellSelect }
    public enum FilterUIType { Default, HeaderIcons, FilterRow }
    public enum RowSizing { Default, Fixed, Free, AutoFixed, AutoFree, Synchronized }
    public enum RowUpdateCancelAction { CancelUpdate, RetainDataAndActivation }
    public enum SectionDisplayStyle { Normal, Compact }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum SummaryType { Average, Count, Custom, Maximum, Minimum, Sum }
    public enum SummaryPosition { Left, Center, Right, UseSummaryPositionColumn }
    public enum ColumnStyle { Default, Edit, CheckBox, DropDown, DropDownList, Date, Time, Integer, Double, Currency }
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum FilterLogicalOperator { And, Or }
    public enum ChildRow { First, Last }
    public enum SiblingRow { First, Last, Next, Previous }
    public enum SortComparisonType { Default, CaseSensitive, CaseInsensitive }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }

    /// <summary>The comparisons a filter condition makes; same meaning as ConditionOperator.</summary>
    public enum FilterComparisionOperator
    {
        Equals, NotEquals, GreaterThan, GreaterThanOrEqualTo, LessThan, LessThanOrEqualTo,
        Like, NotLike, Match, NotMatch, StartsWith, EndsWith, Contains, DoesNotStartWith, DoesNotEndWith, DoesNotContain,
        Custom
    }
    #endregion

    #region Layout, override, bands
    /// <summary>Display settings of a grid and its bands.</summary>
    public class UltraGridLayout
    {
        internal UltraGridLayout(UltraGrid grid)
        {
            Grid = grid;
            Bands = new BandsCollection(this);
        }

        public UltraGrid Grid { get; }
        public BandsCollection Bands { get; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        /// <summary>
        /// Nothing reads this appearance, so it does not colour the grid, unlike UltraGrid, where
        /// the layout appearance sets the grid's look.
        /// </summary>
        public Appearance Appearance { get; } = new Appearance();
        public AddNewBox AddNewBox { get; } = new AddNewBox();
        /// <summary>
        /// ViewStyle, AutoFitStyle, CaptionVisible, MaxColScrollRegions and SectionDisplayStyle are
        /// only stored and nothing reads them. In UltraGrid they choose single or multi band view,
        /// fit the columns to the width, show the caption and allow split scroll regions.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
        public AutoFitStyle AutoFitStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public SectionDisplayStyle SectionDisplayStyle { get; set; }
    }

    public class AddNewBox
    {
        /// <summary>
        /// No add-new box is ever drawn, whatever this is set to, unlike UltraGrid, which shows the
        /// box when Hidden is false.
        /// </summary>
        public bool Hidden { get; set; } = true;
    }

    /// <summary>Behaviour and appearances that every band takes unless the band sets its own.</summary>
    public class UltraGridOverride
    {
        public CellClickAction CellClickAction { get; set; }
        /// <summary>
        /// Only FilterRow changes the view, by adding a frozen filter row. HeaderIcons draws no
        /// filter icons in the headers, unlike UltraGrid.
        /// </summary>
        public FilterUIType FilterUIType { get; set; }
        public FilterComparisionOperator FilterOperatorDefaultValue { get; set; } = FilterComparisionOperator.StartsWith;
        /// <summary>
        /// RowSizing, RowUpdateCancelAction, the three SelectType settings, DefaultRowHeight,
        /// HeaderAppearance and SummaryValueAppearance are only stored and nothing in this grid
        /// reads them. In UltraGrid they govern row resizing, what happens to a failed row update,
        /// selection modes, row height and the look of headers and summaries.
        /// </summary>
        public RowSizing RowSizing { get; set; }
        public RowUpdateCancelAction RowUpdateCancelAction { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        /// <summary>
        /// The footer never draws this caption. It shows only the summary values, unlike UltraGrid,
        /// which puts a caption above the summary footer.
        /// </summary>
        public string SummaryFooterCaption { get; set; }
        public SortComparisonType SortComparisonType { get; set; }
        /// <summary>Compares two UltraGridCell of a sorted column when the column has no comparer of its own.</summary>
        public IComparer SortComparer { get; set; }
        public int DefaultRowHeight { get; set; }
        public Appearance RowAppearance { get; } = new Appearance();
        public Appearance RowAlternateAppearance { get; } = new Appearance();
        public Appearance ActiveRowAppearance { get; } = new Appearance();
        public Appearance ActiveCellAppearance { get; } = new Appearance();
        public Appearance HeaderAppearance { get; } = new Appearance();
        public Appearance SummaryValueAppearance { get; } = new Appearance();
        /// <summary>Settings for all cells; the grid reads its TextTrimming.</summary>
        public Appearance CellAppearance { get; } = new Appearance();
    }

    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly List<UltraGridBand> _bands = new List<UltraGridBand>();
        internal BandsCollection(UltraGridLayout layout) { Layout = layout; }

        public UltraGridLayout Layout { get; }
        public int Count => _bands.Count;
        public UltraGridBand this[int index] => _bands[index];
        public UltraGridBand this[string key] => _bands.FirstOrDefault(b => string.Equals(b.Key, key, StringComparison.OrdinalIgnoreCase));
        public bool Exists(string key) { return this[key] != null; }
        internal void Add(UltraGridBand band) { _bands.Add(band); }
        internal void Clear() { _bands.Clear(); }
        public IEnumerator<UltraGridBand> GetEnumerator() { return _bands.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>One level of the bound data: its columns, sort, filters and summaries.</summary>
    public class UltraGridBand
    {
        internal UltraGridBand(UltraGridLayout layout, string key, int index)
        {
            Layout = layout;
            Key = key;
            Index = index;
            Columns = new ColumnsCollection(this);
            SortedColumns = new SortedColumnsCollection(this);
            ColumnFilters = new ColumnFiltersCollection(this);
            Summaries = new SummarySettingsCollection(this);
        }

        public UltraGridLayout Layout { get; }
        public string Key { get; internal set; }
        public int Index { get; }
        public ColumnsCollection Columns { get; }
        public SortedColumnsCollection SortedColumns { get; }
        public ColumnFiltersCollection ColumnFilters { get; }
        public SummarySettingsCollection Summaries { get; }
        /// <summary>
        /// All bands return the layout's one shared override, so a setting made through any band's
        /// Override changes every band and the layout. In UltraGrid each band has its own override.
        /// </summary>
        public UltraGridOverride Override => Layout.Override;
        public int DefaultColumnWidth { get; set; } = 100;
        public bool Hidden { get; set; }

        internal void Changed(bool resort)
        {
            Layout.Grid?.OnBandChanged(this, resort);
        }
    }
    #endregion

    #region Columns
    public class ColumnHeader
    {
        internal ColumnHeader(UltraGridColumn column) { Column = column; }

        public UltraGridColumn Column { get; }
        public string Caption { get; set; }
        /// <summary>Position of the column among the band's columns as shown, left to right.</summary>
        public int VisiblePosition { get; set; }
        public Appearance Appearance { get; } = new Appearance();
        public string ToolTipText { get; set; }
        public bool Fixed { get; set; }
    }

    /// <summary>A column of a band: bound to a field of the data source, or unbound (values kept per row).</summary>
    public class UltraGridColumn : Infragistics.Shared.SubObjectBase
    {
        private SortIndicator _sortIndicator;
        private int _width;
        private bool _hidden;

        internal UltraGridColumn(UltraGridBand band, string key, PropertyDescriptor property)
        {
            Band = band;
            Key = key;
            Property = property;
            DataType = property?.PropertyType ?? typeof(string);
            Header = new ColumnHeader(this) { Caption = key };
            FilterOperandEditor = new FilterOperandEditor(this);
        }

        internal PropertyDescriptor Property { get; set; }
        public bool IsBound => Property != null;
        /// <summary>The column's key (as the search dialog lists the columns).</summary>
        public override string ToString() { return Key; }
        public UltraGridBand Band { get; }
        public string Key { get; }
        public int Index => Band.Columns.IndexOf(this);
        public ColumnHeader Header { get; }
        public Type DataType { get; set; }
        public string Format { get; set; }
        public IFormatProvider FormatInfo { get; set; }
        public string NullText { get; set; }
        /// <summary>
        /// The style affects only the shown text, where CheckBox turns a bool into "1" or "0". No
        /// check box, drop-down or date editor is drawn, unlike UltraGrid, which picks the cell
        /// editor by this style.
        /// </summary>
        public ColumnStyle Style { get; set; }
        public Activation CellActivation { get; set; }
        public Appearance CellAppearance { get; } = new Appearance();
        /// <summary>
        /// The value list only maps values to shown text in GetText. It gives no drop-down to pick
        /// from, unlike UltraGrid, which lets a cell with a value list choose from it.
        /// </summary>
        public IValueList ValueList { get; set; }
        public IValueAppearance ValueBasedAppearance { get; set; }
        /// <summary>Compares two UltraGridCell of this column when sorting.</summary>
        public IComparer SortComparer { get; set; }
        public EmbeddableEditorBase Editor { get; set; }
        /// <summary>The text typed into this column's cell of the filter row.</summary>
        public FilterOperandEditor FilterOperandEditor { get; }

        public int Width
        {
            get { return _width > 0 ? _width : Band.DefaultColumnWidth; }
            set { _width = value; Band.Changed(false); }
        }

        public bool Hidden
        {
            get { return _hidden; }
            set { _hidden = value; Band.Changed(false); }
        }

        /// <summary>Setting Ascending or Descending sorts the band by this column (added after the sorted
        /// columns already there); None takes it out of the sort.</summary>
        public SortIndicator SortIndicator
        {
            get { return _sortIndicator; }
            set
            {
                if (_sortIndicator == value)
                    return;
                _sortIndicator = value;
                Band.SortedColumns.Update(this);
            }
        }

        internal void SetSortIndicator(SortIndicator value) { _sortIndicator = value; }

        /// <summary>The text a value shows in this column: value-list text, formatted value or NullText.</summary>
        public string GetText(object value)
        {
            if (value == null || value is DBNull)
                return NullText ?? "";
            string listText = ValueList?.GetText(value);
            if (listText != null)
                return listText;
            if (Editor != null)
                return Editor.DataValueToText(value, null, null, true);
            if (Style == ColumnStyle.CheckBox && value is bool)
                return (bool)value ? "1" : "0";
            var formattable = value as IFormattable;
            if (!string.IsNullOrEmpty(Format) && formattable != null)
            {
                try { return formattable.ToString(Format, FormatInfo ?? CultureInfo.CurrentCulture); }
                catch (FormatException) { }
            }
            return Convert.ToString(value, FormatInfo ?? CultureInfo.CurrentCulture);
        }

        /// <summary>Stable key for sorting and summaries: the cell's value.</summary>
        internal object GetValue(UltraGridRow row) { return row.Cells[this].Value; }
    }

    /// <summary>Operand of the filter row for one column; setting the text filters the band by it.</summary>
    public class FilterOperandEditor : EmbeddableEditorBase
    {
        private readonly UltraGridColumn _column;
        private string _text = "";

        internal FilterOperandEditor(UltraGridColumn column) { _column = column; }

        public override string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? "";
                var filter = _column.Band.ColumnFilters[_column];
                filter.FilterConditions.ClearSilently();
                if (_text.Length > 0)
                    filter.FilterConditions.Add(_column.Band.Override.FilterOperatorDefaultValue, _text);
                else
                    _column.Band.Changed(false);
            }
        }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> _columns = new List<UltraGridColumn>();
        internal ColumnsCollection(UltraGridBand band) { Band = band; }

        public UltraGridBand Band { get; }
        public int Count => _columns.Count;
        public UltraGridColumn this[int index] => _columns[index];
        /// <summary>The column with this key, or null.</summary>
        public UltraGridColumn this[string key] => _columns.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
        public bool Exists(string key) { return this[key] != null; }
        public int IndexOf(UltraGridColumn column) { return _columns.IndexOf(column); }
        public int IndexOf(string key) { return _columns.IndexOf(this[key]); }

        /// <summary>Adds an unbound column; its values are kept per row.</summary>
        public UltraGridColumn Add(string key) { return Add(key, key); }

        public UltraGridColumn Add(string key, string caption)
        {
            var column = Insert(key, null);
            column.Header.Caption = caption;
            Band.Changed(false);
            return column;
        }

        public void Remove(UltraGridColumn column)
        {
            _columns.Remove(column);
            Band.SortedColumns.Remove(column);
            Band.Changed(true);
        }

        public void Remove(string key)
        {
            var column = this[key];
            if (column != null)
                Remove(column);
        }

        internal UltraGridColumn Insert(string key, PropertyDescriptor property)
        {
            var column = new UltraGridColumn(Band, key, property);
            column.Header.VisiblePosition = _columns.Count;
            _columns.Add(column);
            return column;
        }

        internal void RemoveSilently(UltraGridColumn column) { _columns.Remove(column); }

        public IEnumerator<UltraGridColumn> GetEnumerator() { return _columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The columns the band is sorted by, first one first.</summary>
    public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> _columns = new List<UltraGridColumn>();
        internal SortedColumnsCollection(UltraGridBand band) { Band = band; }

        public UltraGridBand Band { get; }
        public int Count => _columns.Count;
        public UltraGridColumn this[int index] => _columns[index];
        public UltraGridColumn this[string key] => _columns.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
        public bool Exists(string key) { return this[key] != null; }

        public void Add(UltraGridColumn column, bool descending) { Add(column, descending, false); }

        /// <summary>
        /// The groupBy flag is ignored. The column only joins the sort and no group-by rows are
        /// made, unlike UltraGrid, which groups the band's rows by the column when the flag is
        /// true.
        /// </summary>
        public void Add(UltraGridColumn column, bool descending, bool groupBy)
        {
            if (!_columns.Contains(column))
                _columns.Add(column);
            column.SetSortIndicator(descending ? SortIndicator.Descending : SortIndicator.Ascending);
            Band.Changed(true);
        }

        public void Remove(UltraGridColumn column)
        {
            if (_columns.Remove(column))
            {
                column.SetSortIndicator(SortIndicator.None);
                Band.Changed(true);
            }
        }

        public void Clear()
        {
            foreach (var c in _columns)
                c.SetSortIndicator(SortIndicator.None);
            _columns.Clear();
            Band.Changed(true);
        }

        internal void Update(UltraGridColumn column)
        {
            if (column.SortIndicator == SortIndicator.Ascending || column.SortIndicator == SortIndicator.Descending)
            {
                if (!_columns.Contains(column))
                    _columns.Add(column);
            }
            else
                _columns.Remove(column);
            Band.Changed(true);
        }

        public IEnumerator<UltraGridColumn> GetEnumerator() { return _columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    #endregion

    #region Filters
    /// <summary>"cell value operator compare value" for one column; MeetsCriteria decides whether a row stays.</summary>
    public class FilterCondition
    {
        public FilterCondition() { }

        public FilterCondition(FilterComparisionOperator comparisionOperator, object compareValue)
        {
            ComparisionOperator = comparisionOperator;
            CompareValue = compareValue;
        }

        public FilterCondition(UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue)
            : this(comparisionOperator, compareValue)
        {
            Column = column;
        }

        public UltraGridColumn Column { get; set; }
        public FilterComparisionOperator ComparisionOperator { get; set; }
        public object CompareValue { get; set; }

        public virtual bool MeetsCriteria(UltraGridRow row)
        {
            var column = Column;
            if (column == null || ComparisionOperator == FilterComparisionOperator.Custom)
                return true;
            var cell = row.Cells[column];
            object value = cell.Value;
            if (ComparisionOperator >= FilterComparisionOperator.Like)
                value = cell.Text;
            return ValueComparer.Meets(value, (ConditionOperator)(int)ComparisionOperator, CompareValue);
        }
    }

    public class FilterConditionsCollection : IEnumerable<FilterCondition>
    {
        private readonly List<FilterCondition> _conditions = new List<FilterCondition>();
        internal FilterConditionsCollection(ColumnFilter filter) { ColumnFilter = filter; }

        public ColumnFilter ColumnFilter { get; }
        public int Count => _conditions.Count;
        public FilterCondition this[int index] => _conditions[index];

        public FilterCondition Add(FilterCondition condition)
        {
            if (condition.Column == null)
                condition.Column = ColumnFilter.Column;
            _conditions.Add(condition);
            ColumnFilter.Column.Band.Changed(false);
            return condition;
        }

        public FilterCondition Add(FilterComparisionOperator comparisionOperator, object compareValue)
        {
            return Add(new FilterCondition(ColumnFilter.Column, comparisionOperator, compareValue));
        }

        public void Remove(FilterCondition condition)
        {
            _conditions.Remove(condition);
            ColumnFilter.Column.Band.Changed(false);
        }

        public void Clear()
        {
            _conditions.Clear();
            ColumnFilter.Column.Band.Changed(false);
        }

        internal void ClearSilently() { _conditions.Clear(); }

        public IEnumerator<FilterCondition> GetEnumerator() { return _conditions.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The filter conditions of one column, joined by LogicalOperator.</summary>
    public class ColumnFilter
    {
        private FilterLogicalOperator _logicalOperator;

        internal ColumnFilter(UltraGridColumn column)
        {
            Column = column;
            FilterConditions = new FilterConditionsCollection(this);
        }

        public UltraGridColumn Column { get; }
        public FilterConditionsCollection FilterConditions { get; }

        public FilterLogicalOperator LogicalOperator
        {
            get { return _logicalOperator; }
            set { _logicalOperator = value; Column.Band.Changed(false); }
        }

        public void ClearFilterConditions() { FilterConditions.Clear(); }

        /// <summary>True when the row meets the conditions (or there are none).</summary>
        public bool MeetsCriteria(UltraGridRow row)
        {
            if (FilterConditions.Count == 0)
                return true;
            return LogicalOperator == FilterLogicalOperator.And
                ? FilterConditions.All(c => c.MeetsCriteria(row))
                : FilterConditions.Any(c => c.MeetsCriteria(row));
        }
    }

    public class ColumnFiltersCollection : IEnumerable<ColumnFilter>
    {
        private readonly Dictionary<UltraGridColumn, ColumnFilter> _filters = new Dictionary<UltraGridColumn, ColumnFilter>();
        internal ColumnFiltersCollection(UltraGridBand band) { Band = band; }

        public UltraGridBand Band { get; }

        public ColumnFilter this[UltraGridColumn column]
        {
            get
            {
                ColumnFilter filter;
                if (!_filters.TryGetValue(column, out filter))
                    _filters[column] = filter = new ColumnFilter(column);
                return filter;
            }
        }

        public ColumnFilter this[string key] => this[Band.Columns[key] ?? throw new ArgumentException("No column " + key, nameof(key))];
        public ColumnFilter this[int index] => this[Band.Columns[index]];
        public int Count => _filters.Count;

        public void ClearAllFilters()
        {
            foreach (var f in _filters.Values)
            {
                f.FilterConditions.ClearSilently();
                f.Column.FilterOperandEditor.Text = "";
            }
            Band.Changed(false);
        }

        /// <summary>Evaluates the filters again (and raises FilterRow for each row), e.g. after a FilterRow handler's criteria changed.</summary>
        public void RefreshFilters() { Band.Changed(false); }

        internal bool MeetsCriteria(UltraGridRow row)
        {
            foreach (var f in _filters.Values)
                if (Band.Columns.IndexOf(f.Column) >= 0 && !f.MeetsCriteria(row))
                    return false;
            return true;
        }

        public IEnumerator<ColumnFilter> GetEnumerator() { return _filters.Values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    #endregion

    #region Summaries
    /// <summary>Computes a summary of its own: Begin, Aggregate per row, End gives the value.</summary>
    public interface ICustomSummaryCalculator
    {
        void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows);
        void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row);
        object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows);
    }

    /// <summary>A summary of a band: what to compute over which column and how to show it.</summary>
    public class SummarySettings
    {
        internal SummarySettings(UltraGridBand band, string key) { Band = band; Key = key; }

        public UltraGridBand Band { get; }
        public string Key { get; }
        public SummaryType SummaryType { get; set; }
        public UltraGridColumn SourceColumn { get; set; }
        public SummaryPosition SummaryPosition { get; set; }
        public UltraGridColumn SummaryPositionColumn { get; set; }
        public ICustomSummaryCalculator CustomSummaryCalculator { get; set; }
        /// <summary>Format of the shown text; {0} is the value.</summary>
        public string DisplayFormat { get; set; } = "{0}";
        public Appearance Appearance { get; } = new Appearance();
        public string ToolTipText { get; set; }
        public bool Hidden { get; set; }
        public object Tag { get; set; }

        /// <summary>The summary over the rows that are not filtered out.</summary>
        public object Calculate(RowsCollection rows)
        {
            var included = rows.Where(r => !r.IsFilteredOut).ToList();
            if (SummaryType == SummaryType.Count)
                return included.Count;
            if (SummaryType == SummaryType.Custom)
            {
                if (CustomSummaryCalculator == null)
                    return null;
                CustomSummaryCalculator.BeginCustomSummary(this, rows);
                foreach (var r in included)
                    CustomSummaryCalculator.AggregateCustomSummary(this, r);
                return CustomSummaryCalculator.EndCustomSummary(this, rows);
            }
            if (SourceColumn == null)
                return null;
            var values = included.Select(r => r.Cells[SourceColumn].Value).Where(v => v != null && !(v is DBNull)).ToList();
            switch (SummaryType)
            {
                case SummaryType.Minimum:
                    return values.Count == 0 ? null : values.Aggregate((a, b) => ValueComparer.Compare(a, b, true) <= 0 ? a : b);
                case SummaryType.Maximum:
                    return values.Count == 0 ? null : values.Aggregate((a, b) => ValueComparer.Compare(a, b, true) >= 0 ? a : b);
                case SummaryType.Sum:
                    if (values.Count > 0 && values.All(v => v is TimeSpan))
                        return new TimeSpan(values.Sum(v => ((TimeSpan)v).Ticks));
                    return values.Sum(v => Convert.ToDecimal(v, CultureInfo.CurrentCulture));
                default:
                    if (values.Count == 0)
                        return null;
                    if (values.All(v => v is TimeSpan))
                        return new TimeSpan((long)values.Average(v => ((TimeSpan)v).Ticks));
                    return values.Average(v => Convert.ToDecimal(v, CultureInfo.CurrentCulture));
            }
        }

        /// <summary>The value as shown: DisplayFormat with the value formatted as its source column.</summary>
        public string GetText(object value)
        {
            string valueText = value == null ? "" : (SourceColumn != null && SummaryType != SummaryType.Count ? SourceColumn.GetText(value) : Convert.ToString(value, CultureInfo.CurrentCulture));
            try { return string.Format(DisplayFormat ?? "{0}", valueText); }
            catch (FormatException) { return valueText; }
        }
    }

    public class SummarySettingsCollection : IEnumerable<SummarySettings>
    {
        private readonly List<SummarySettings> _items = new List<SummarySettings>();
        internal SummarySettingsCollection(UltraGridBand band) { Band = band; }

        public UltraGridBand Band { get; }
        public int Count => _items.Count;
        public SummarySettings this[int index] => _items[index];
        public SummarySettings this[string key] => _items.FirstOrDefault(s => s.Key == key);
        public bool Exists(string key) { return this[key] != null; }

        public SummarySettings Add(SummaryType summaryType, UltraGridColumn sourceColumn)
        {
            return Add(null, summaryType, null, sourceColumn, SummaryPosition.UseSummaryPositionColumn, sourceColumn);
        }

        public SummarySettings Add(string key, SummaryType summaryType, UltraGridColumn sourceColumn)
        {
            return Add(key, summaryType, null, sourceColumn, SummaryPosition.UseSummaryPositionColumn, sourceColumn);
        }

        public SummarySettings Add(string key, SummaryType summaryType, UltraGridColumn sourceColumn, SummaryPosition position)
        {
            return Add(key, summaryType, null, sourceColumn, position, sourceColumn);
        }

        public SummarySettings Add(string key, SummaryType summaryType, ICustomSummaryCalculator calculator, UltraGridColumn sourceColumn,
            SummaryPosition position, UltraGridColumn positionColumn)
        {
            if (key != null && Exists(key))
                throw new ArgumentException("A summary with the key " + key + " exists.", nameof(key));
            var s = new SummarySettings(Band, key ?? Guid.NewGuid().ToString("N"))
            {
                SummaryType = summaryType,
                CustomSummaryCalculator = calculator,
                SourceColumn = sourceColumn,
                SummaryPosition = position,
                SummaryPositionColumn = positionColumn
            };
            _items.Add(s);
            Band.Changed(false);
            return s;
        }

        public void Remove(SummarySettings s) { _items.Remove(s); Band.Changed(false); }
        public void Remove(string key) { Remove(this[key]); }
        public void Clear() { _items.Clear(); Band.Changed(false); }
        public IEnumerator<SummarySettings> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The computed value of a summary over a rows collection.</summary>
    public class SummaryValue
    {
        internal SummaryValue(SummarySettings settings, RowsCollection rows)
        {
            SummarySettings = settings;
            Rows = rows;
            Value = settings.Calculate(rows);
        }

        public SummarySettings SummarySettings { get; }
        public RowsCollection Rows { get; }
        public object Value { get; }
        public string SummaryText => SummarySettings.GetText(Value);
        public string DisplayText => SummaryText;
        public Appearance Appearance => SummarySettings.Appearance;
    }

    public class SummaryValuesCollection : IEnumerable<SummaryValue>
    {
        private readonly List<SummaryValue> _values;
        internal SummaryValuesCollection(RowsCollection rows)
        {
            _values = rows.Band.Summaries.Select(s => new SummaryValue(s, rows)).ToList();
        }

        public int Count => _values.Count;
        public SummaryValue this[int index] => _values[index];
        public SummaryValue this[string key] => _values.FirstOrDefault(v => v.SummarySettings.Key == key);
        public SummaryValue this[SummarySettings settings] => _values.FirstOrDefault(v => v.SummarySettings == settings);
        public IEnumerator<SummaryValue> GetEnumerator() { return _values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    #endregion

    #region Rows and cells
    /// <summary>The rows of a band in display (sorted) order; filtered-out rows stay in with IsFilteredOut set.</summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private List<UltraGridRow> _rows = new List<UltraGridRow>();
        internal RowsCollection(UltraGridBand band) { Band = band; }

        public UltraGridBand Band { get; internal set; }
        public int Count => _rows.Count;
        public UltraGridRow this[int index] => _rows[index];
        /// <summary>Number of rows that are neither hidden nor filtered out.</summary>
        public int VisibleRowCount => _rows.Count(r => r.VisibleIndex >= 0);
        public int FilteredInRowCount => _rows.Count(r => !r.IsFilteredOut);
        public SummaryValuesCollection SummaryValues => new SummaryValuesCollection(this);

        public UltraGridRow GetRowAtVisibleIndex(int visibleIndex) { return _rows.FirstOrDefault(r => r.VisibleIndex == visibleIndex); }
        public UltraGridRow[] GetFilteredInNonGroupByRows() { return _rows.Where(r => !r.IsFilteredOut).ToArray(); }
        public UltraGridRow[] GetAllNonGroupByRows() { return _rows.ToArray(); }
        public int IndexOf(UltraGridRow row) { return _rows.IndexOf(row); }

        /// <summary>Rows have no child bands here: every row is shown expanded.</summary>
        public void ExpandAll(bool recursive)
        {
            foreach (var r in _rows)
                r.Expanded = true;
        }

        internal List<UltraGridRow> List { get { return _rows; } set { _rows = value; } }

        public IEnumerator<UltraGridRow> GetEnumerator() { return _rows.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A row of the grid; ListObject is the bound item (a DataRowView for tables).</summary>
    public class UltraGridRow : Infragistics.Shared.SubObjectBase
    {
        private bool _hidden;
        private bool _selected;
        internal readonly Dictionary<UltraGridColumn, object> UnboundValues = new Dictionary<UltraGridColumn, object>();

        internal UltraGridRow(RowsCollection parent, object listObject, int listIndex)
        {
            ParentCollection = parent;
            ListObject = listObject;
            ListIndex = listIndex;
            Cells = new CellsCollection(this);
        }

        public RowsCollection ParentCollection { get; }
        public UltraGridBand Band => ParentCollection.Band;
        public UltraGrid Grid => Band.Layout.Grid;
        public object ListObject { get; }
        public int ListIndex { get; }
        public CellsCollection Cells { get; }
        public Appearance Appearance { get; set; } = new Appearance();
        /// <summary>
        /// Height is only stored and the hosted view keeps its own row height, unlike UltraGrid,
        /// where setting it resizes the row. The row's ToolTipText is likewise never shown.
        /// </summary>
        public int Height { get; set; }
        public bool Expanded { get; set; }
        public bool CellActivateAllowed { get; set; } = true;
        public string ToolTipText { get; set; }
        /// <summary>Position in the rows collection (display order).</summary>
        public int Index => ParentCollection.IndexOf(this);
        /// <summary>Position among the shown rows, -1 when hidden or filtered out.</summary>
        public int VisibleIndex { get; internal set; } = -1;
        public bool IsFilteredOut { get; internal set; }
        public bool IsActiveRow => Grid != null && Grid.ActiveRow == this;

        public bool Hidden
        {
            get { return _hidden; }
            set { _hidden = value; Grid?.OnBandChanged(Band, false); }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value)
                    return;
                _selected = value;
                Grid?.Selected.Rows.Set(this, value);
            }
        }

        public void Activate()
        {
            if (Grid != null)
                Grid.ActiveRow = this;
        }

        public void Refresh() { Grid?.RefreshDisplay(); }

        /// <summary>The next, previous, first or last row of the same collection.</summary>
        public UltraGridRow GetSibling(SiblingRow sibling)
        {
            var rows = ParentCollection;
            if (rows.Count == 0)
                return null;
            switch (sibling)
            {
                case SiblingRow.First: return rows[0];
                case SiblingRow.Last: return rows[rows.Count - 1];
                case SiblingRow.Next: return Index + 1 < rows.Count ? rows[Index + 1] : null;
                default: return Index > 0 ? rows[Index - 1] : null;
            }
        }
    }

    /// <summary>The add-row placeholder of a band.</summary>
    public class UltraGridGhostRow : UltraGridRow
    {
        internal UltraGridGhostRow(RowsCollection parent) : base(parent, null, -1) { }
    }

    /// <summary>The summary row of a rows collection.</summary>
    public class UltraGridSummaryRow : UltraGridRow
    {
        internal UltraGridSummaryRow(RowsCollection parent) : base(parent, null, -1) { }

        public SummaryValuesCollection SummaryValues => ParentCollection.SummaryValues;
    }

    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly Dictionary<UltraGridColumn, UltraGridCell> _cells = new Dictionary<UltraGridColumn, UltraGridCell>();
        internal CellsCollection(UltraGridRow row) { Row = row; }

        public UltraGridRow Row { get; }
        public int Count => Row.Band.Columns.Count;
        public UltraGridCell this[int index] => this[Row.Band.Columns[index]];
        public UltraGridCell this[string key] => this[Row.Band.Columns[key] ?? throw new ArgumentException("No column " + key, nameof(key))];

        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                UltraGridCell cell;
                if (!_cells.TryGetValue(column, out cell))
                    _cells[column] = cell = new UltraGridCell(Row, column);
                return cell;
            }
        }

        public bool Exists(string key) { return Row.Band.Columns.Exists(key); }

        public IEnumerator<UltraGridCell> GetEnumerator() { return Row.Band.Columns.Select(c => this[c]).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A cell: the value of its column's field in its row's list object.</summary>
    public class UltraGridCell : Infragistics.Shared.SubObjectBase
    {
        private bool _selected;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            Row = row;
            Column = column;
        }

        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }
        public Appearance Appearance { get; set; } = new Appearance();
        public string ToolTipText { get; set; }
        /// <summary>
        /// A cell's own Activation is only stored. Whether its column in the view is read-only
        /// comes from AllowUpdate and the column's CellActivation alone. In UltraGrid, NoEdit or
        /// Disabled on a single cell stops that cell being edited.
        /// </summary>
        public Activation Activation { get; set; } = Activation.AllowEdit;
        public bool IsInEditMode => Row.Grid != null && Row.Grid.IsInEditMode(this);

        public object Value
        {
            get
            {
                if (Column.Property != null && Row.ListObject != null)
                    return Column.Property.GetValue(Row.ListObject);
                object v;
                return Row.UnboundValues.TryGetValue(Column, out v) ? v : null;
            }
            set
            {
                if (Column.Property != null && Row.ListObject != null)
                {
                    object v = value;
                    Type t = Nullable.GetUnderlyingType(Column.Property.PropertyType) ?? Column.Property.PropertyType;
                    if (v == null || (v is string && (string)v == "" && t != typeof(string)))
                        v = Row.ListObject is DataRowView ? (object)DBNull.Value : null;
                    else if (!(v is DBNull) && !t.IsInstanceOfType(v))
                        v = Convert.ChangeType(v, t, CultureInfo.CurrentCulture);
                    Column.Property.SetValue(Row.ListObject, v);
                    (Row.ListObject as DataRowView)?.EndEdit();
                }
                else
                    Row.UnboundValues[Column] = value;
                Row.Grid?.OnCellUpdated(this);
            }
        }

        /// <summary>The value as shown in the column.</summary>
        public string Text => Column.GetText(Value);

        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value)
                    return;
                _selected = value;
                Row.Grid?.Selected.Cells.Set(this, value);
            }
        }

        public void Activate()
        {
            if (Row.Grid != null)
                Row.Grid.ActiveCell = this;
        }

        /// <summary>The appearance on screen: row, column, value-based and own appearance, later ones winning.</summary>
        public AppearanceData GetOnScreenAppearance()
        {
            var data = new AppearanceData();
            var layers = new List<Appearance>();
            var grid = Row.Grid;
            if (grid != null)
            {
                layers.Add(grid.DisplayLayout.Override.RowAppearance);
                if (Row.VisibleIndex % 2 == 1)
                    layers.Add(grid.DisplayLayout.Override.RowAlternateAppearance);
            }
            layers.Add(Row.Appearance);
            layers.Add(Column.CellAppearance);
            var valueAppearance = Column.ValueBasedAppearance?.GetAppearance(Value);
            if (valueAppearance != null)
                layers.Add(valueAppearance);
            layers.Add(Appearance);
            if (grid != null && Row.IsActiveRow)
                layers.Add(grid.DisplayLayout.Override.ActiveRowAppearance);
            if (grid != null && grid.ActiveCell == this)
                layers.Add(grid.DisplayLayout.Override.ActiveCellAppearance);
            foreach (var a in layers.Where(a => a != null))
            {
                if (!a.BackColor.IsEmpty) data.BackColor = a.BackColor;
                if (!a.ForeColor.IsEmpty) data.ForeColor = a.ForeColor;
                if (!a.BorderColor.IsEmpty) data.BorderColor = a.BorderColor;
                if (a.Image != null) data.Image = a.Image;
            }
            return data;
        }
    }

    /// <summary>The selected rows, cells and columns of a grid.</summary>
    public class Selected
    {
        internal Selected(UltraGrid grid)
        {
            Rows = new SelectedItems<UltraGridRow>(grid);
            Cells = new SelectedItems<UltraGridCell>(grid);
            Columns = new SelectedItems<UltraGridColumn>(grid);
        }

        public SelectedItems<UltraGridRow> Rows { get; }
        public SelectedItems<UltraGridCell> Cells { get; }
        public SelectedItems<UltraGridColumn> Columns { get; }
    }

    public class SelectedItems<T> : IEnumerable<T> where T : class
    {
        private readonly List<T> _items = new List<T>();
        private readonly UltraGrid _grid;
        internal SelectedItems(UltraGrid grid) { _grid = grid; }

        public int Count => _items.Count;
        public T this[int index] => _items[index];

        public void Clear()
        {
            foreach (var item in _items.ToList())
            {
                if (item is UltraGridRow) ((UltraGridRow)(object)item).Selected = false;
                else if (item is UltraGridCell) ((UltraGridCell)(object)item).Selected = false;
                else _items.Remove(item);
            }
        }

        internal void Set(T item, bool selected)
        {
            if (selected && !_items.Contains(item))
                _items.Add(item);
            else if (!selected)
                _items.Remove(item);
            _grid.OnSelectionChanged(typeof(T));
        }

        public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    #endregion

    #region Event arguments
    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }

    public class CancelableCellEventArgs : CancelEventArgs
    {
        public CancelableCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }

    public class ClickCellEventArgs : CellEventArgs
    {
        public ClickCellEventArgs(UltraGridCell cell) : base(cell) { }
    }

    public class DoubleClickCellEventArgs : CellEventArgs
    {
        public DoubleClickCellEventArgs(UltraGridCell cell) : base(cell) { }
    }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }

    public class InitializeRowEventArgs : RowEventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) : base(row) { ReInitialize = reInitialize; }
        public bool ReInitialize { get; }
    }

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; }
    }

    public class BandEventArgs : EventArgs
    {
        public BandEventArgs(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; }
    }

    public class FilterRowEventArgs : RowEventArgs
    {
        public FilterRowEventArgs(UltraGridRow row, bool filteredOut) : base(row) { RowFilteredOut = filteredOut; }
        /// <summary>Whether the row is filtered out; a handler may change it.</summary>
        public bool RowFilteredOut { get; set; }
    }

    public class AfterRowFilterChangedEventArgs : EventArgs
    {
        public AfterRowFilterChangedEventArgs(UltraGridColumn column, ColumnFilter filter) { Column = column; NewColumnFilter = filter; }
        public UltraGridColumn Column { get; }
        public ColumnFilter NewColumnFilter { get; }
    }

    public class AfterColPosChangedEventArgs : EventArgs
    {
        public AfterColPosChangedEventArgs(UltraGridColumn column) { Column = column; }
        public UltraGridColumn Column { get; }
    }

    public class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type type) { Type = type; }
        /// <summary>The kind of item whose selection changed (UltraGridRow, UltraGridCell ...).</summary>
        public Type Type { get; }
    }

    public class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        public BeforeExitEditModeEventArgs(bool cancellingEditOperation) { CancellingEditOperation = cancellingEditOperation; }
        public bool CancellingEditOperation { get; }
    }

    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(string message, Exception exception) { ErrorText = message; Exception = exception; }
        public string ErrorText { get; set; }
        public Exception Exception { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>A horizontal scrolling area of the grid.</summary>
    public class ColScrollRegion
    {
        public int Position { get; set; }
        public int Width { get; set; }
    }

    /// <summary>A vertical scrolling area of the grid.</summary>
    public class RowScrollRegion
    {
        public int ScrollPosition { get; set; }
        public int Height { get; set; }
    }

    public class ColScrollRegionEventArgs : EventArgs
    {
        public ColScrollRegionEventArgs(ColScrollRegion region) { ColScrollRegion = region; }
        public ColScrollRegion ColScrollRegion { get; }
    }

    public class BeforeColRegionScrollEventArgs : CancelEventArgs
    {
        public BeforeColRegionScrollEventArgs(ColScrollRegion oldRegion, ColScrollRegion newRegion) { OldState = oldRegion; NewState = newRegion; }
        public ColScrollRegion OldState { get; }
        public ColScrollRegion NewState { get; }
    }

    public class RowScrollRegionEventArgs : EventArgs
    {
        public RowScrollRegionEventArgs(RowScrollRegion region) { RowScrollRegion = region; }
        public RowScrollRegion RowScrollRegion { get; }
    }

    public class AfterRowLayoutItemResizedEventArgs : EventArgs
    {
        public AfterRowLayoutItemResizedEventArgs(UltraGridColumn column) { Column = column; }
        public UltraGridColumn Column { get; }
    }

    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);
    public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void BandEventHandler(object sender, BandEventArgs e);
    public delegate void FilterRowEventHandler(object sender, FilterRowEventArgs e);
    public delegate void AfterRowFilterChangedEventHandler(object sender, AfterRowFilterChangedEventArgs e);
    public delegate void AfterColPosChangedEventHandler(object sender, AfterColPosChangedEventArgs e);
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
    public delegate void ColScrollRegionEventHandler(object sender, ColScrollRegionEventArgs e);
    public delegate void BeforeColRegionScrollEventHandler(object sender, BeforeColRegionScrollEventArgs e);
    public delegate void RowScrollRegionEventHandler(object sender, RowScrollRegionEventArgs e);
    public delegate void AfterRowLayoutItemResizedEventHandler(object sender, AfterRowLayoutItemResizedEventArgs e);

    /// <summary>The element of a grid cell under the mouse.</summary>
    public class CellUIElement : UIElement
    {
        public CellUIElement(Control control, UltraGridCell cell) : base(control) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }
    #endregion

    /// <summary>
    /// Grid over a bound list. The band's columns and rows come from DataSource/DataMember; sort, filter and
    /// summaries are computed here; a hosted DataGridView shows the rows that pass the filter.
    /// </summary>
    public class UltraGrid : Control, ISupportInitialize
    {
        private readonly DataGridView _view;
        private readonly Panel _footer;
        private object _dataSource;
        private string _dataMember = "";
        private IList _list;
        private IBindingList _bindingList;
        private RowsCollection _rows;
        private UltraGridRow _activeRow;
        private UltraGridCell _activeCell;
        private List<UltraGridRow> _shown = new List<UltraGridRow>();
        private List<UltraGridColumn> _shownColumns = new List<UltraGridColumn>();
        private int _updateLevel;
        private bool _refreshing;

        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        public event FilterRowEventHandler FilterRow;
        public event AfterRowFilterChangedEventHandler AfterRowFilterChanged;
        public event BandEventHandler AfterSortChange;
        public event CellEventHandler CellChange;
        public event CellEventHandler AfterCellUpdate;
        public event ClickCellEventHandler ClickCell;
        public event DoubleClickCellEventHandler DoubleClickCell;
        public event CancelableCellEventHandler BeforeCellActivate;
        public event EventHandler AfterCellActivate;
        public event EventHandler AfterRowActivate;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event CancelEventHandler BeforeEnterEditMode;
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;
        public event AfterColPosChangedEventHandler AfterColPosChanged;
        public event ColScrollRegionEventHandler AfterColRegionScroll;
        public event ColScrollRegionEventHandler AfterColRegionSize;
        public event BeforeColRegionScrollEventHandler BeforeColRegionScroll;
        public event RowScrollRegionEventHandler AfterRowRegionScroll;
        public event RowScrollRegionEventHandler AfterRowRegionSize;
        /// <summary>
        /// AfterRowInsert, AfterRowResize, AfterRowExpanded, AfterRowCollapsed, AfterRowsDeleted,
        /// AfterRowLayoutItemResized and AfterRowRegionSize above are never raised by this grid.
        /// UltraGrid raises them when rows are added, resized, expanded, collapsed or deleted, and
        /// when layout items or row regions are resized.
        /// </summary>
        public event RowEventHandler AfterRowInsert;
        public event RowEventHandler AfterRowResize;
        public event RowEventHandler AfterRowExpanded;
        public event RowEventHandler AfterRowCollapsed;
        public event EventHandler AfterRowsDeleted;
        public event AfterRowLayoutItemResizedEventHandler AfterRowLayoutItemResized;
        public event ErrorEventHandler Error;
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this);
            Selected = new Selected(this);
            _footer = new Panel { Dock = DockStyle.Bottom, Height = 22, Visible = false };
            _footer.Paint += Footer_Paint;
            _view = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true,
                RowHeadersVisible = false,
                AutoGenerateColumns = false,
                BackgroundColor = SystemColors.Window,
                SelectionMode = DataGridViewSelectionMode.CellSelect
            };
            _view.CellValueNeeded += View_CellValueNeeded;
            _view.CellValuePushed += View_CellValuePushed;
            _view.CellFormatting += View_CellFormatting;
            _view.CellPainting += View_CellPainting;
            _view.CellClick += View_CellClick;
            _view.CellDoubleClick += View_CellDoubleClick;
            _view.CellBeginEdit += View_CellBeginEdit;
            // BeforeExitEditMode is raised only after the view has already ended the edit, so a
            // handler setting Cancel does not keep the cell in edit mode, unlike UltraGrid.
            _view.CellEndEdit += (s, e) => BeforeExitEditMode?.Invoke(this, new BeforeExitEditModeEventArgs(false));
            _view.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
            _view.ColumnWidthChanged += View_ColumnWidthChanged;
            _view.ColumnDisplayIndexChanged += View_ColumnDisplayIndexChanged;
            _view.CellMouseEnter += (s, e) => RaiseElementEvent(MouseEnterElement, e.RowIndex, e.ColumnIndex);
            _view.CellMouseLeave += (s, e) => RaiseElementEvent(MouseLeaveElement, e.RowIndex, e.ColumnIndex);
            _view.Scroll += View_Scroll;
            _view.KeyDown += (s, e) => OnKeyDown(e);
            _view.KeyPress += (s, e) => OnKeyPress(e);
            _view.MouseDown += (s, e) => OnMouseDown(e);
            _view.MouseUp += (s, e) => OnMouseUp(e);
            _view.Resize += (s, e) => _footer.Invalidate();
            Controls.Add(_view);
            Controls.Add(_footer);
        }

        #region Properties
        public UltraGridLayout DisplayLayout { get; }
        public Selected Selected { get; }
        /// <summary>
        /// Neither filter is ever called while the grid paints or builds its elements, unlike
        /// UltraGrid, which passes its elements through both.
        /// </summary>
        public IUIElementDrawFilter DrawFilter { get; set; }
        public IUIElementCreationFilter CreationFilter { get; set; }

        /// <summary>The rows of the first band, in display order.</summary>
        public RowsCollection Rows => _rows ?? (_rows = new RowsCollection(DisplayLayout.Bands.Count > 0 ? DisplayLayout.Bands[0] : null));

        public object DataSource
        {
            get { return _dataSource; }
            set { SetDataBinding(value, _dataMember); }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set { SetDataBinding(_dataSource, value); }
        }

        public UltraGridRow ActiveRow
        {
            get { return _activeRow; }
            set
            {
                if (_activeRow == value)
                    return;
                _activeRow = value;
                if (value != null && value.VisibleIndex >= 0 && value.VisibleIndex < _view.RowCount && _view.ColumnCount > 0)
                {
                    int col = _view.CurrentCell != null ? _view.CurrentCell.ColumnIndex : FirstShownColumn();
                    if (col >= 0 && !_refreshing)
                        _view.CurrentCell = _view.Rows[DisplayIndex(value)].Cells[col];
                }
                AfterRowActivate?.Invoke(this, EventArgs.Empty);
                _view.Invalidate();
            }
        }

        public UltraGridCell ActiveCell
        {
            get { return _activeCell; }
            set
            {
                if (_activeCell == value)
                    return;
                if (value != null)
                {
                    var args = new CancelableCellEventArgs(value);
                    BeforeCellActivate?.Invoke(this, args);
                    if (args.Cancel)
                        return;
                    ActiveRow = value.Row;
                }
                _activeCell = value;
                if (value != null && !_refreshing)
                {
                    int c = _shownColumns.IndexOf(value.Column);
                    if (c >= 0 && value.Row.VisibleIndex >= 0)
                        _view.CurrentCell = _view.Rows[DisplayIndex(value.Row)].Cells[c];
                }
                AfterCellActivate?.Invoke(this, EventArgs.Empty);
                _view.Invalidate();
            }
        }

        /// <summary>The DataGridView that shows the rows.</summary>
        public DataGridView View => _view;

        private bool HasFilterRow => DisplayLayout.Override.FilterUIType == FilterUIType.FilterRow;
        #endregion

        #region Binding
        public void SetDataBinding(object dataSource, string dataMember)
        {
            _dataSource = dataSource;
            _dataMember = dataMember ?? "";
            DataBind();
        }

        /// <summary>(Re)reads band, columns and rows from the data source; columns of the same key keep their settings.</summary>
        public void DataBind()
        {
            if (_bindingList != null)
                _bindingList.ListChanged -= List_ListChanged;
            _list = null;
            _bindingList = null;
            if (_dataSource == null)
            {
                DisplayLayout.Bands.Clear();
                _rows = null;
                RefreshDisplay();
                return;
            }
            object source = _dataSource;
            var ds = _dataSource as DataSet;
            // Only the text before the first dot picks a table, so a member such as "Orders.Lines"
            // binds to the whole Orders table. With standard data binding, the part after the dot
            // names a relation and gives its child rows.
            if (ds != null)
                source = _dataMember.Length > 0 ? ds.Tables[_dataMember.Split('.')[0]] : (ds.Tables.Count > 0 ? ds.Tables[0] : null);
            _list = source is IListSource ? ((IListSource)source).GetList() : source as IList;
            var properties = ItemProperties(_list);
            string key = BandKey(source);
            UltraGridBand band = DisplayLayout.Bands.Count > 0 ? DisplayLayout.Bands[0] : null;
            if (band == null)
            {
                band = new UltraGridBand(DisplayLayout, key, 0);
                DisplayLayout.Bands.Add(band);
            }
            band.Key = key;
            var table = (_list as DataView)?.Table;
            foreach (var old in band.Columns.Where(c => c.IsBound && properties.Find(c.Key, true) == null).ToList())
            {
                band.Columns.RemoveSilently(old);
                band.SortedColumns.Remove(old);
            }
            foreach (PropertyDescriptor p in properties)
            {
                // Only a single band is ever built here. UltraGrid would add a child band below
                // this one for each such relation property.
                if (typeof(IList).IsAssignableFrom(p.PropertyType) || typeof(IListSource).IsAssignableFrom(p.PropertyType))
                    continue; // child lists (relations) are not shown
                var column = band.Columns[p.Name];
                if (column == null)
                {
                    column = band.Columns.Insert(p.Name, p);
                    var dc = table?.Columns[p.Name];
                    column.Header.Caption = dc != null ? dc.Caption : p.DisplayName;
                }
                column.Property = p;
                column.DataType = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (column.DataType == typeof(bool) && column.Style == ColumnStyle.Default)
                    column.Style = ColumnStyle.CheckBox;
            }
            _bindingList = _list as IBindingList;
            if (_bindingList != null)
                _bindingList.ListChanged += List_ListChanged;
            InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
            BuildRows();
        }

        private string BandKey(object source)
        {
            if (_dataMember.Length > 0)
                return _dataMember;
            if (source is DataTable) return ((DataTable)source).TableName;
            if (source is DataView) return ((DataView)source).Table?.TableName ?? "";
            return (source as ITypedList)?.GetListName(null) ?? "";
        }

        /// <summary>The fields of the list's items: from the list itself, its first item or its item type.</summary>
        private static PropertyDescriptorCollection ItemProperties(IList list)
        {
            if (list is ITypedList)
                return ((ITypedList)list).GetItemProperties(null);
            if (list == null)
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            if (list.Count > 0 && list[0] != null)
                return TypeDescriptor.GetProperties(list[0]);
            var itemType = list.GetType().GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
                .Select(i => i.GetGenericArguments()[0]).FirstOrDefault() ?? list.GetType().GetElementType();
            return itemType == null ? new PropertyDescriptorCollection(new PropertyDescriptor[0]) : TypeDescriptor.GetProperties(itemType);
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && _rows != null && e.NewIndex >= 0)
            {
                var row = _rows.FirstOrDefault(r => r.ListIndex == e.NewIndex);
                if (row != null)
                {
                    InitializeRow?.Invoke(this, new InitializeRowEventArgs(row, true));
                    ApplyFilterAndSort(true);
                    return;
                }
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                DataBind();
            else
                BuildRows();
        }

        private void BuildRows()
        {
            var band = DisplayLayout.Bands.Count > 0 ? DisplayLayout.Bands[0] : null;
            var old = _rows;
            _rows = new RowsCollection(band);
            var keep = new Dictionary<object, UltraGridRow>();
            if (old != null)
                foreach (var r in old.Where(r => r.ListObject != null))
                    keep[RowKey(r.ListObject)] = r;
            if (_list != null)
            {
                for (int i = 0; i < _list.Count; i++)
                {
                    var item = _list[i];
                    UltraGridRow prev;
                    var row = new UltraGridRow(_rows, item, i);
                    if (keep.TryGetValue(RowKey(item), out prev))
                    {
                        foreach (var kv in prev.UnboundValues) row.UnboundValues[kv.Key] = kv.Value;
                        row.Appearance = prev.Appearance;
                    }
                    _rows.List.Add(row);
                }
            }
            if (_activeRow != null && !_rows.Contains(_activeRow))
            {
                _activeRow = null;
                _activeCell = null;
            }
            Selected.Rows.Clear();
            Selected.Cells.Clear();
            foreach (var row in _rows)
                InitializeRow?.Invoke(this, new InitializeRowEventArgs(row, false));
            ApplyFilterAndSort(true);
        }

        private static object RowKey(object item) { return (item as DataRowView)?.Row ?? item; }
        #endregion

        #region Sorting and filtering
        internal void OnBandChanged(UltraGridBand band, bool resort)
        {
            if (_rows == null || _rows.Band != band)
            {
                RefreshDisplay();
                return;
            }
            ApplyFilterAndSort(resort);
            // Any band change without a resort lands here, including a column width, hidden column
            // or row, summary or filter change. It then raises AfterRowFilterChanged with a null
            // column and filter. UltraGrid raises that event only after a column's filter changed,
            // passing that column and its filter.
            if (resort)
                AfterSortChange?.Invoke(this, new BandEventArgs(band));
            else
                AfterRowFilterChanged?.Invoke(this, new AfterRowFilterChangedEventArgs(null, null));
        }

        private void ApplyFilterAndSort(bool resort)
        {
            var band = _rows?.Band;
            if (band != null)
            {
                if (resort)
                    _rows.List = Sort(band, _rows.List);
                foreach (var row in _rows)
                {
                    bool filteredOut = !band.ColumnFilters.MeetsCriteria(row);
                    if (FilterRow != null)
                    {
                        var args = new FilterRowEventArgs(row, filteredOut);
                        FilterRow(this, args);
                        filteredOut = args.RowFilteredOut;
                    }
                    row.IsFilteredOut = filteredOut;
                }
                int visible = 0;
                foreach (var row in _rows)
                    row.VisibleIndex = row.Hidden || row.IsFilteredOut ? -1 : visible++;
            }
            RefreshDisplay();
        }

        /// <summary>Stable sort by the band's sorted columns, by list position otherwise.</summary>
        private List<UltraGridRow> Sort(UltraGridBand band, List<UltraGridRow> rows)
        {
            var sorted = rows.OrderBy(r => r.ListIndex).ToList();
            if (band.SortedColumns.Count == 0)
                return sorted;
            bool ignoreCase = band.Override.SortComparisonType != SortComparisonType.CaseSensitive;
            Comparison<UltraGridRow> comparison = (a, b) =>
            {
                foreach (var column in band.SortedColumns)
                {
                    IComparer comparer = column.SortComparer ?? band.Override.SortComparer;
                    int c = comparer != null
                        ? comparer.Compare(a.Cells[column], b.Cells[column])
                        : ValueComparer.Compare(a.Cells[column].Value, b.Cells[column].Value, ignoreCase);
                    if (c != 0)
                        return column.SortIndicator == SortIndicator.Descending ? -c : c;
                }
                return a.ListIndex.CompareTo(b.ListIndex);
            };
            sorted.Sort(comparison);
            return sorted;
        }
        #endregion

        #region Navigation
        /// <summary>The first or last row of the first band.</summary>
        public UltraGridRow GetRow(ChildRow child)
        {
            if (Rows.Count == 0)
                return null;
            return child == ChildRow.First ? Rows[0] : Rows[Rows.Count - 1];
        }

        internal bool IsInEditMode(UltraGridCell cell)
        {
            return _view.IsCurrentCellInEditMode && _activeCell == cell;
        }

        internal void OnCellUpdated(UltraGridCell cell)
        {
            CellChange?.Invoke(this, new CellEventArgs(cell));
            AfterCellUpdate?.Invoke(this, new CellEventArgs(cell));
            RefreshDisplay();
        }

        internal void OnSelectionChanged(Type type)
        {
            AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(type));
            _view.Invalidate();
        }
        #endregion

        #region Display
        public void BeginUpdate() { _updateLevel++; }

        public void EndUpdate()
        {
            if (_updateLevel > 0 && --_updateLevel == 0)
                RefreshDisplay();
        }

        public override void Refresh()
        {
            RefreshDisplay();
            base.Refresh();
        }

        private int FirstShownColumn() { return _shownColumns.Count > 0 ? 0 : -1; }
        private int DisplayIndex(UltraGridRow row) { return row.VisibleIndex + (HasFilterRow ? 1 : 0); }

        /// <summary>Shows the visible columns in VisiblePosition order and the rows that pass the filter.</summary>
        internal void RefreshDisplay()
        {
            if (_updateLevel > 0 || _refreshing)
                return;
            _refreshing = true;
            try
            {
                var band = _rows?.Band;
                _shownColumns = band == null ? new List<UltraGridColumn>()
                    : band.Columns.Where(c => !c.Hidden).OrderBy(c => c.Header.VisiblePosition).ToList();
                _shown = _rows == null ? new List<UltraGridRow>() : _rows.Where(r => r.VisibleIndex >= 0).OrderBy(r => r.VisibleIndex).ToList();
                _view.RowCount = 0;
                _view.Columns.Clear();
                foreach (var c in _shownColumns)
                {
                    var dc = new DataGridViewTextBoxColumn
                    {
                        HeaderText = c.Header.Caption,
                        Width = Math.Max(c.Width, 5),
                        SortMode = DataGridViewColumnSortMode.Programmatic,
                        ReadOnly = DisplayLayout.Override.AllowUpdate == DefaultableBoolean.False || c.CellActivation != Activation.AllowEdit,
                        Tag = c
                    };
                    dc.HeaderCell.SortGlyphDirection = c.SortIndicator == SortIndicator.Ascending ? SortOrder.Ascending
                        : c.SortIndicator == SortIndicator.Descending ? SortOrder.Descending : SortOrder.None;
                    if (!c.Header.Appearance.BackColor.IsEmpty) dc.HeaderCell.Style.BackColor = c.Header.Appearance.BackColor;
                    if (!c.Header.Appearance.ForeColor.IsEmpty) dc.HeaderCell.Style.ForeColor = c.Header.Appearance.ForeColor;
                    _view.Columns.Add(dc);
                }
                _view.RowCount = _shown.Count + (HasFilterRow && _shownColumns.Count > 0 ? 1 : 0);
                if (HasFilterRow && _view.RowCount > 0)
                    _view.Rows[0].Frozen = true;
                if (_activeRow != null && _activeRow.VisibleIndex >= 0 && _shownColumns.Count > 0)
                {
                    int c = _activeCell != null ? Math.Max(0, _shownColumns.IndexOf(_activeCell.Column)) : 0;
                    _view.CurrentCell = _view.Rows[DisplayIndex(_activeRow)].Cells[c];
                }
                UpdateFooter(band);
            }
            finally
            {
                _refreshing = false;
            }
        }

        private bool TryGetCell(int rowIndex, int columnIndex, out UltraGridCell cell, out UltraGridColumn column)
        {
            cell = null;
            column = columnIndex >= 0 && columnIndex < _shownColumns.Count ? _shownColumns[columnIndex] : null;
            if (column == null || rowIndex < 0)
                return false;
            if (HasFilterRow)
            {
                if (rowIndex == 0)
                    return false;
                rowIndex--;
            }
            if (rowIndex >= _shown.Count)
                return false;
            cell = _shown[rowIndex].Cells[column];
            return true;
        }

        private void View_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            UltraGridCell cell;
            UltraGridColumn column;
            if (TryGetCell(e.RowIndex, e.ColumnIndex, out cell, out column))
                e.Value = cell.Text;
            else if (column != null && HasFilterRow && e.RowIndex == 0)
                e.Value = column.FilterOperandEditor.Text;
        }

        private void View_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            UltraGridCell cell;
            UltraGridColumn column;
            try
            {
                if (TryGetCell(e.RowIndex, e.ColumnIndex, out cell, out column))
                    cell.Value = e.Value;
                else if (column != null && HasFilterRow && e.RowIndex == 0)
                    column.FilterOperandEditor.Text = Convert.ToString(e.Value);
            }
            catch (Exception ex)
            {
                var args = new ErrorEventArgs(ex.Message, ex);
                Error?.Invoke(this, args);
                if (!args.Cancel && Error == null)
                    throw;
            }
        }

        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            UltraGridCell cell;
            UltraGridColumn column;
            if (!TryGetCell(e.RowIndex, e.ColumnIndex, out cell, out column))
            {
                if (column != null)
                    e.CellStyle.BackColor = SystemColors.Info;
                return;
            }
            var a = cell.GetOnScreenAppearance();
            if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.ForeColor;
            if (cell.Row.Selected || cell.Selected)
            {
                e.CellStyle.BackColor = SystemColors.Highlight;
                e.CellStyle.ForeColor = SystemColors.HighlightText;
            }
        }

        /// <summary>Draws the text as text ("&amp;" is no mnemonic prefix), without "..." when the cells' TextTrimming
        /// is None, and a cell's appearance image in its upper right corner.</summary>
        private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            UltraGridCell cell;
            UltraGridColumn column;
            if (!TryGetCell(e.RowIndex, e.ColumnIndex, out cell, out column))
                return;
            var image = cell.GetOnScreenAppearance().Image as Image;
            var ellipsis = DisplayLayout.Override.CellAppearance.TextTrimming != TextTrimming.None;
            e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, e.CellBounds,
                (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | (ellipsis ? TextFormatFlags.EndEllipsis : 0));
            if (image != null)
                e.Graphics.DrawImage(image, e.CellBounds.Right - image.Width - 1, e.CellBounds.Top + 1);
            e.Handled = true;
        }

        private void View_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridCell cell;
            UltraGridColumn column;
            if (!TryGetCell(e.RowIndex, e.ColumnIndex, out cell, out column))
                return;
            ActiveCell = cell;
            var selectRow = DisplayLayout.Override.CellClickAction == CellClickAction.RowSelect;
            if ((ModifierKeys & Keys.Control) == 0)
            {
                Selected.Rows.Clear();
                Selected.Cells.Clear();
            }
            if (selectRow)
                cell.Row.Selected = true;
            else
                cell.Selected = true;
            ClickCell?.Invoke(this, new ClickCellEventArgs(cell));
        }

        private void View_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            UltraGridCell cell;
            UltraGridColumn column;
            if (TryGetCell(e.RowIndex, e.ColumnIndex, out cell, out column))
                DoubleClickCell?.Invoke(this, new DoubleClickCellEventArgs(cell));
        }

        private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var args = new CancelEventArgs();
            BeforeEnterEditMode?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        /// <summary>A click on a header sorts by that column, toggling ascending and descending.</summary>
        private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || e.ColumnIndex >= _shownColumns.Count
                || DisplayLayout.Override.HeaderClickAction == HeaderClickAction.Select)
                return;
            var column = _shownColumns[e.ColumnIndex];
            var band = column.Band;
            bool descending = column.SortIndicator == SortIndicator.Ascending;
            if (DisplayLayout.Override.HeaderClickAction != HeaderClickAction.SortMulti || (ModifierKeys & Keys.Shift) == 0)
                foreach (var other in band.SortedColumns.ToList())
                    if (other != column)
                        band.SortedColumns.Remove(other);
            band.SortedColumns.Add(column, descending);
        }

        private void View_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            var column = e.Column.Tag as UltraGridColumn;
            if (column != null && !_refreshing && column.Width != e.Column.Width)
            {
                _refreshing = true;
                try { column.Width = e.Column.Width; }
                finally { _refreshing = false; }
                _footer.Invalidate();
                AfterColRegionSize?.Invoke(this, new ColScrollRegionEventArgs(new ColScrollRegion { Position = _view.HorizontalScrollingOffset, Width = _view.Width }));
            }
        }

        private void View_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            var column = e.Column.Tag as UltraGridColumn;
            if (column == null || _refreshing)
                return;
            // The shown columns take the positions in their new display order; hidden columns keep theirs behind them.
            int position = 0;
            foreach (DataGridViewColumn dc in _view.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
                ((UltraGridColumn)dc.Tag).Header.VisiblePosition = position++;
            foreach (var hidden in column.Band.Columns.Where(c => c.Hidden))
                hidden.Header.VisiblePosition = position++;
            _footer.Invalidate();
            AfterColPosChanged?.Invoke(this, new AfterColPosChangedEventArgs(column));
        }

        private void View_Scroll(object sender, ScrollEventArgs e)
        {
            _footer.Invalidate();
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                var region = new ColScrollRegion { Position = e.NewValue, Width = _view.Width };
                var before = new BeforeColRegionScrollEventArgs(new ColScrollRegion { Position = e.OldValue, Width = _view.Width }, region);
                // The view has already scrolled by the time this is raised, so a handler setting
                // Cancel does not stop the scroll, unlike UltraGrid.
                BeforeColRegionScroll?.Invoke(this, before);
                AfterColRegionScroll?.Invoke(this, new ColScrollRegionEventArgs(region));
            }
            else
                AfterRowRegionScroll?.Invoke(this, new RowScrollRegionEventArgs(new RowScrollRegion { ScrollPosition = e.NewValue, Height = _view.Height }));
        }

        private void RaiseElementEvent(UIElementEventHandler handler, int rowIndex, int columnIndex)
        {
            UltraGridCell cell;
            UltraGridColumn column;
            if (handler != null && TryGetCell(rowIndex, columnIndex, out cell, out column))
                handler(this, new UIElementEventArgs(new CellUIElement(this, cell)));
        }

        private const int FooterLineHeight = 18;

        /// <summary>Shows the footer while the band has summaries, as high as the most summaries under one column.</summary>
        private void UpdateFooter(UltraGridBand band)
        {
            // Visible reads false while the grid's form is hidden, so the height goes by the summaries themselves.
            bool shown = band != null && band.Summaries.Count > 0;
            _footer.Visible = shown;
            if (shown)
                _footer.Height = 4 + FooterLineHeight * band.Summaries.GroupBy(FooterColumn).Max(g => g.Count());
            _footer.Invalidate();
        }

        /// <summary>The column a summary is shown under: its position column, its source column, else the first shown column.</summary>
        private UltraGridColumn FooterColumn(SummarySettings s)
        {
            return s.SummaryPositionColumn ?? s.SourceColumn ?? _shownColumns.FirstOrDefault();
        }

        /// <summary>Draws each summary's text under its position column (or the source column), one line per summary of a column.</summary>
        private void Footer_Paint(object sender, PaintEventArgs e)
        {
            if (_rows?.Band == null)
                return;
            e.Graphics.Clear(SystemColors.Control);
            int left = 0;
            var lefts = new Dictionary<UltraGridColumn, Rectangle>();
            foreach (DataGridViewColumn dc in _view.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
            {
                lefts[(UltraGridColumn)dc.Tag] = new Rectangle(left - _view.HorizontalScrollingOffset, 2, dc.Width, FooterLineHeight);
                left += dc.Width;
            }
            foreach (var value in _rows.SummaryValues.Where(v => !v.SummarySettings.Hidden))
            {
                var s = value.SummarySettings;
                Rectangle r;
                var position = FooterColumn(s);
                if (position == null || !lefts.TryGetValue(position, out r))
                    continue;
                lefts[position] = new Rectangle(r.X, r.Bottom, r.Width, r.Height);
                if (!s.Appearance.BackColor.IsEmpty && s.Appearance.BackColor.A > 0)
                    using (var b = new SolidBrush(s.Appearance.BackColor)) e.Graphics.FillRectangle(b, r);
                var flags = s.SummaryPosition == SummaryPosition.Left ? TextFormatFlags.Left
                    : s.SummaryPosition == SummaryPosition.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right;
                TextRenderer.DrawText(e.Graphics, value.SummaryText, Font, r,
                    s.Appearance.ForeColor.IsEmpty ? SystemColors.ControlText : s.Appearance.ForeColor, flags | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
        }
        #endregion

        #region ISupportInitialize
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        #endregion
    }

    /// <summary>A drop-down list over a grid.</summary>
    public class UltraCombo : UltraGrid
    {
    }
}
