// Stand-in for the Infragistics WinForms suite, the part of namespace Infragistics.Win that the grid
// (UltraWinGrid.cs) needs: value lists, value-based appearances with their conditions, resolved appearance
// data, the editor base types and the draw/creation filter hooks. Cannot be had here; only the members the
// parts call, each doing the plain thing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>The comparison a value-based appearance condition makes; the display name (German, as the
    /// program shows it) holds %Operand where the compare value goes.</summary>
    public enum ConditionOperator
    {
        [OperatorText("gleich %Operand")] Equals,
        [OperatorText("ungleich %Operand")] NotEquals,
        [OperatorText("größer als %Operand")] GreaterThan,
        [OperatorText("größer oder gleich %Operand")] GreaterThanOrEqualTo,
        [OperatorText("kleiner als %Operand")] LessThan,
        [OperatorText("kleiner oder gleich %Operand")] LessThanOrEqualTo,
        [OperatorText("wie %Operand")] Like,
        [OperatorText("nicht wie %Operand")] NotLike,
        [OperatorText("passt zu %Operand")] Match,
        [OperatorText("passt nicht zu %Operand")] NotMatch,
        [OperatorText("beginnt mit %Operand")] StartsWith,
        [OperatorText("endet mit %Operand")] EndsWith,
        [OperatorText("enthält %Operand")] Contains,
        [OperatorText("beginnt nicht mit %Operand")] DoesNotStartWith,
        [OperatorText("endet nicht mit %Operand")] DoesNotEndWith,
        [OperatorText("enthält nicht %Operand")] DoesNotContain
    }

    /// <summary>Display name of an enum member, read as a DisplayNameAttribute (which does not go on fields).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal sealed class OperatorTextAttribute : DisplayNameAttribute
    {
        public OperatorTextAttribute(string displayName) : base(displayName) { }
    }

    public enum DropDownStyle { Default, DropDown, DropDownList }

    /// <summary>Compares values as the grid does: numbers as numbers, dates as dates, else text.</summary>
    public static class ValueComparer
    {
        public static int Compare(object x, object y, bool ignoreCase)
        {
            bool xNull = x == null || x is DBNull, yNull = y == null || y is DBNull;
            if (xNull || yNull)
                return xNull == yNull ? 0 : (xNull ? -1 : 1);
            if (IsNumber(x) && IsNumber(y))
                return Convert.ToDecimal(x).CompareTo(Convert.ToDecimal(y));
            if (x.GetType() != y.GetType())
            {
                // A compare value given as text is converted to the type of the value it is compared with.
                object converted;
                if (TryConvert(y, x.GetType(), out converted))
                    y = converted;
                else if (IsNumber(x) && TryConvert(y, typeof(decimal), out converted))
                    return Convert.ToDecimal(x).CompareTo((decimal)converted);
            }
            if (x.GetType() == y.GetType() && x is IComparable && !(x is string))
                return ((IComparable)x).CompareTo(y);
            return string.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture),
                ignoreCase, CultureInfo.CurrentCulture);
        }

        public static bool IsNumber(object o)
        {
            return o is int || o is long || o is short || o is byte || o is decimal || o is double || o is float
                || o is uint || o is ulong || o is ushort || o is sbyte;
        }

        private static bool TryConvert(object value, Type type, out object result)
        {
            result = null;
            try
            {
                if (value is string && type == typeof(TimeSpan))
                    result = TimeSpan.Parse((string)value, CultureInfo.CurrentCulture);
                else if (value is string && type == typeof(DateTime))
                    result = DateTime.Parse((string)value, CultureInfo.CurrentCulture);
                else if (value is IConvertible)
                    result = Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
                return result != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>True when value meets "value op compareValue"; text operators work on the value's text.</summary>
        public static bool Meets(object value, ConditionOperator op, object compareValue)
        {
            string text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
            string pattern = compareValue == null || compareValue is DBNull ? "" : Convert.ToString(compareValue, CultureInfo.CurrentCulture);
            switch (op)
            {
                case ConditionOperator.Equals: return Compare(value, compareValue, true) == 0;
                case ConditionOperator.NotEquals: return Compare(value, compareValue, true) != 0;
                case ConditionOperator.GreaterThan: return Compare(value, compareValue, true) > 0;
                case ConditionOperator.GreaterThanOrEqualTo: return Compare(value, compareValue, true) >= 0;
                case ConditionOperator.LessThan: return Compare(value, compareValue, true) < 0;
                case ConditionOperator.LessThanOrEqualTo: return Compare(value, compareValue, true) <= 0;
                case ConditionOperator.Like: return IsLike(text, pattern);
                case ConditionOperator.NotLike: return !IsLike(text, pattern);
                case ConditionOperator.Match: return Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase);
                case ConditionOperator.NotMatch: return !Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase);
                case ConditionOperator.StartsWith: return text.StartsWith(pattern, StringComparison.CurrentCultureIgnoreCase);
                case ConditionOperator.EndsWith: return text.EndsWith(pattern, StringComparison.CurrentCultureIgnoreCase);
                case ConditionOperator.Contains: return text.IndexOf(pattern, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case ConditionOperator.DoesNotStartWith: return !text.StartsWith(pattern, StringComparison.CurrentCultureIgnoreCase);
                case ConditionOperator.DoesNotEndWith: return !text.EndsWith(pattern, StringComparison.CurrentCultureIgnoreCase);
                default: return text.IndexOf(pattern, StringComparison.CurrentCultureIgnoreCase) < 0;
            }
        }

        /// <summary>Wildcards * (any text), ? (one character) and # (one digit), case-insensitive.</summary>
        private static bool IsLike(string text, string pattern)
        {
            string rx = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".").Replace("#", @"\d") + "$";
            return Regex.IsMatch(text, rx, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }
    }

    /// <summary>A condition on a value.</summary>
    public interface ICondition
    {
        bool MeetsCondition(object value);
    }

    /// <summary>Condition "value operator compareValue".</summary>
    public class OperatorCondition : ICondition
    {
        public OperatorCondition(ConditionOperator conditionOperator, object compareValue)
        {
            ConditionOperator = conditionOperator;
            CompareValue = compareValue;
        }

        public ConditionOperator ConditionOperator { get; set; }
        public object CompareValue { get; set; }

        public bool MeetsCondition(object value)
        {
            return ValueComparer.Meets(value, ConditionOperator, CompareValue);
        }
    }

    /// <summary>Gives the appearance a cell takes for its value, or null.</summary>
    public interface IValueAppearance
    {
        Appearance GetAppearance(object value);
    }

    /// <summary>Pairs of condition and appearance; a value takes the appearance of the first condition it meets.</summary>
    public class ConditionValueAppearance : IValueAppearance, IEnumerable
    {
        private readonly List<KeyValuePair<ICondition, Appearance>> _items = new List<KeyValuePair<ICondition, Appearance>>();

        public void Add(ICondition condition, Appearance appearance)
        {
            _items.Add(new KeyValuePair<ICondition, Appearance>(condition, appearance));
        }

        public int Count => _items.Count;

        public Appearance GetAppearance(object value)
        {
            foreach (var item in _items)
                if (item.Key.MeetsCondition(value))
                    return item.Value;
            return null;
        }

        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>Appearance values as resolved for one element on screen.</summary>
    public struct AppearanceData
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public object Image { get; set; }
    }

    /// <summary>One entry of a value list: a data value and the text shown for it.</summary>
    public class ValueListItem
    {
        public ValueListItem() { }

        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }

        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public Appearance Appearance { get; } = new Appearance();
        public object Tag { get; set; }

        public override string ToString() { return DisplayText; }
    }

    /// <summary>The items of a value list, found by index or by the key (text of their data value).</summary>
    public class ValueListItemsCollection : IEnumerable
    {
        private readonly List<ValueListItem> _items = new List<ValueListItem>();

        public int Count => _items.Count;
        public ValueListItem this[int index] => _items[index];
        public ValueListItem this[string key] => _items.Find(i => Equals(Convert.ToString(i.DataValue), key));

        public ValueListItem Add(object dataValue, string displayText)
        {
            var item = new ValueListItem(dataValue, displayText);
            _items.Add(item);
            return item;
        }

        public ValueListItem Add(ValueListItem item) { _items.Add(item); return item; }
        public void Insert(int index, ValueListItem item) { _items.Insert(index, item); }
        public bool Exists(string key) { return this[key] != null; }
        public void Remove(ValueListItem item) { _items.Remove(item); }
        public void Clear() { _items.Clear(); }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    /// <summary>A list of data values with their display texts.</summary>
    public interface IValueList
    {
        /// <summary>Text shown for the data value, or null if the list has no such value.</summary>
        string GetText(object dataValue);
    }

    public class ValueList : IValueList
    {
        public ValueList() { }
        public ValueList(string key) { Key = key; }

        public string Key { get; set; }
        public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();

        public string GetText(object dataValue)
        {
            foreach (ValueListItem item in ValueListItems)
                if (Equals(item.DataValue, dataValue) || Convert.ToString(item.DataValue) == Convert.ToString(dataValue))
                    return item.DisplayText;
            return null;
        }
    }

    /// <summary>Owner of an embeddable editor (the grid's cell, a filter cell ...).</summary>
    public abstract class EmbeddableEditorOwnerBase
    {
    }

    /// <summary>Editor that turns values into text and keeps the text it currently shows.</summary>
    public class EmbeddableEditorBase
    {
        public string FormatString { get; set; }

        /// <summary>The text the editor shows.</summary>
        public virtual string Text { get; set; } = "";

        public virtual string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return DataValueToText(valueToConvert, owner, ownerContext, true);
        }

        public virtual string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString)
        {
            if (valueToConvert == null || valueToConvert is DBNull)
                return "";
            if (applyFormatString && !string.IsNullOrEmpty(FormatString))
            {
                if (valueToConvert is TimeSpan)
                    return FormatTimeSpan((TimeSpan)valueToConvert, FormatString);
                var f = valueToConvert as IFormattable;
                if (f != null)
                    return f.ToString(FormatString, CultureInfo.CurrentCulture);
            }
            return Convert.ToString(valueToConvert, CultureInfo.CurrentCulture);
        }

        /// <summary>d = days, hh/mm/ss = hours/minutes/seconds with two digits, ms = milliseconds.</summary>
        private static string FormatTimeSpan(TimeSpan t, string format)
        {
            return format.Replace("d", t.Days.ToString()).Replace("hh", t.Hours.ToString("00"))
                .Replace("mm", t.Minutes.ToString("00")).Replace("ss", t.Seconds.ToString("00"))
                .Replace("ms", t.Milliseconds.ToString("000"));
        }
    }

    /// <summary>Editor for date and time values.</summary>
    public class DateTimeEditor : EmbeddableEditorBase
    {
    }

    [Flags]
    public enum DrawPhase
    {
        None = 0, BeforeDrawElement = 1, BeforeDrawBackColor = 2, BeforeDrawImage = 4, BeforeDrawBorders = 8,
        BeforeDrawForeground = 16, BeforeDrawText = 32, AfterDrawElement = 64
    }

    /// <summary>What a draw filter gets for the element being drawn.</summary>
    public struct UIElementDrawParams
    {
        public Graphics Graphics { get; set; }
        public Rectangle ElementRect { get; set; }
        public AppearanceData AppearanceData { get; set; }
        public string Text { get; set; }
    }

    /// <summary>Lets the owner of a control take over the drawing of its elements.</summary>
    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    /// <summary>Lets the owner of a control change the child elements that are created.</summary>
    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);
        bool BeforeCreateChildElements(UIElement parent);
    }
}

namespace Infragistics.Win
{
    /// <summary>Direction of a scroll bar.</summary>
    public class ScrollBarInfo
    {
        public Orientation Orientation { get; set; }
    }

    /// <summary>The element of a control's own scroll bar.</summary>
    public class ScrollBarUIElement : UIElement
    {
        public ScrollBarUIElement(Control control, Orientation orientation) : base(control)
        {
            ScrollBar = new ScrollBarInfo { Orientation = orientation };
        }

        public ScrollBarInfo ScrollBar { get; }
    }

    /// <summary>The element of a scroll bar shown inside another element.</summary>
    public class ScrollBarEmbeddableUIElement : UIElement
    {
        public ScrollBarEmbeddableUIElement(Control control, Orientation orientation) : base(control) { Orientation = orientation; }
        public Orientation Orientation { get; }
    }
}

namespace Infragistics.Shared
{
    /// <summary>Base of the grid's sub-objects (rows, columns ...).</summary>
    public abstract class SubObjectBase
    {
        /// <summary>Free value the owner attaches.</summary>
        public object Tag { get; set; }
    }
}
