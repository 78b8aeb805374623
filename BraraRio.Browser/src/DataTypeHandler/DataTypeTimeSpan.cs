/*
 * Handles grid columns that hold time spans. A comparer orders cell values by parsing their text
 * as TimeSpan. The handler validates filter text, turns it into a range condition, and supplies
 * format and summary choices. FilterValidate stores accepted text in _filter. FilterCondition
 * later widens that text through GetFilterTime into a start and an end whose distance depends on
 * the largest non-zero unit, and GetFilterRange builds the condition from them. FilterChanged
 * compares _filter with the value seen at its previous read, and _lastFormat holds the base date
 * taken from format or input text.
 */
using System;
using System.Collections;
using System.Text;
using BraraRio.CtrlLib;

namespace BraraRio.Browser.DataTypeHandler
{
    /// <summary>
    /// Orders cell values as time spans; null and empty values sort before any time.
    /// </summary>
    class SortComparerSingleTimeSpan : IComparer
    {
        public int Compare(object valueX, object valueY)
        {
            // Equal objects, including two nulls, return 0 before any text is parsed.
            if (Equals(valueX, valueY))
                return 0;

            string x = (valueX != null) ? valueX.ToString() : string.Empty;
            string y = (valueY != null) ? valueY.ToString() : string.Empty;
            // Empty text on either side decides the order without parsing, so blank cells never
            // reach TimeSpan.Parse.
            if (string.IsNullOrEmpty(x))
                return -1;
            else if (string.IsNullOrEmpty(y))
                return 1;

            // Both values must be TimeSpan text here; TimeSpan.Parse throws FormatException for
            // anything else, and the exception passes out of Compare.
            TimeSpan datX = TimeSpan.Parse(x);
            TimeSpan datY = TimeSpan.Parse(y);
            return datX.CompareTo(datY);
        }
    }
}

namespace BraraRio.Browser
{
    class DataTypeTimeSpan : IDataTypeHandler
    {
        /// <summary>
        /// Holds the text accepted by FilterValidate, or null when cleared or rejected; _lastFilter
        /// holds the value of _filter at the last FilterChanged read.
        /// </summary>
        string _filter = null;
        string _lastFilter = null;
        /// <summary>
        /// Base date used by GetInputTime; replaced on each FilterCondition call and by
        /// date-and-time input.
        /// </summary>
        DateTime _lastFormat = DateTime.Now;
        ToolTipHHBuilder _ttBuilder;

        public DataTypeTimeSpan(ToolTipHHBuilder ttBuilder)
        {
            _ttBuilder = ttBuilder;
        }

        public Column.Alignments DefaultAlignment
        {
            get { return Column.Alignments.Center; }
        }

        public string DefaultFormat
        {
            get { return null; }
        }

        public bool FilterAvailable
        {
            get { return true; }
        }


        public bool FilterChanged
        {
            get
            {
                // Reading this property has a side effect: it records the current filter, so a
                // change is reported to the first reader only and the next read returns false.
                bool changed = (_lastFilter != _filter);
                _lastFilter = _filter;
                return changed;
            }
        }

        public void FilterClear()
        {
            _filter = null;
        }

        /// <summary>
        /// A date in curFormat becomes the base date kept in _lastFormat; text that does not parse
        /// falls back to the current moment. The filter time gives the range from its start to its
        /// exclusive end.
        /// </summary>
        public string FilterCondition(string field, string curFormat)
        {
            DateTime dto;
            if (!DateTime.TryParse(curFormat, out dto))
                dto = DateTime.Now;
            // _lastFormat is updated before the empty-filter check, so it changes on every call
            // even when no condition is produced.
            _lastFormat = dto;
            // A null or empty filter is returned as it is, meaning no condition.
            if (string.IsNullOrEmpty(_filter))
                return _filter;
            TimeSpan timeNext = TimeSpan.Zero;
            // GetFilterTime sets timeNext itself; the Zero assignment above only gives the ref
            // argument a definite value.
            TimeSpan timeFirst = GetFilterTime(_filter, ref timeNext);
            return GetFilterRange(field, timeFirst, timeNext);
        }

        public string FilterTooltip
        {
            get { return _ttBuilder.CreateToolTip(@"BrowserTool\RC\DataTypes.xml", "DateTimeFilter"); }
        }

        /// <summary>
        /// Only a time span is accepted as the filter text; the null return means no validation error.
        /// </summary>
        public string FilterValidate(string inputText, string curFormat)
        {
            TimeSpan time;
            _filter = null;
            // _filter is reset first so rejected text leaves no older filter behind; empty input
            // is accepted and stored, which later yields no condition.
            if (!string.IsNullOrEmpty(inputText) && !TimeSpan.TryParse(inputText, out time))
                return "Keine Zeit: " + inputText;
            _filter = inputText;
            return null;
        }

        public bool FormatAvailable
        {
            get { return true; }
        }

        /// <summary>
        /// Name des Datentyps in Dialogtiteln.
        /// </summary>
        public string Caption { get { return "Zeit"; } }

        public string FormatText
        {
            get { return null; }
        }

        public string FormatTooltip
        {
            get { return _ttBuilder.CreateToolTip(@"BrowserTool\RC\DataTypes.xml", "DateTimeFormat"); }
        }

        public object FormatValue
        {
            // Sample value rendered in the short "g" pattern of the current culture.
            get { return DateTime.Now.ToString("g"); }
        }

        public ArrayList FormatValues
        {
            get
            {
                // Three renderings of the current moment: short date and time, long date and time,
                // and short date with long time.
                var values = new ArrayList();
                DateTime dt = DateTime.Now;
                values.Add(dt.ToString("g"));
                values.Add(dt.ToString("G"));
                values.Add(string.Format("{0:d}, {0:T}", dt));
                return values;
            }
        }

        public string GetFormatDisplayText(string formatText, ref string error)
        {
            // This help text is the result whenever formatText does not parse.
            var text = _ttBuilder.CreateFromHHNodeID("BrowserTool.Column.ColumnDataType1");

            try
            {
                // DateTime.Parse throws on text that is not a date, and the catch then sets error
                // and keeps the help text; on success the result is the parsed date in default
                // ToString form, not in formatText.
                DateTime dt = DateTime.Parse(formatText);
                text = dt.ToString();
            }
            catch 
            {
                error = "Format error";
            }

            return text;
        }

        public bool SortAvailable
        {
            get { return true; }
        }

        public bool FilterSet
        {
            get { return false; }
        }

        public bool SummaryAvailable
        {
            get { return true; }
        }

        public string SummaryText
        {
            get { return null; }
        }

        public ArrayList SummaryExamples
        {
            get
            {
                var values = new ArrayList();
                values.Add(string.Format(WDataResources.RM.GetString("BrowserTool.GridSummary.Example6Info1")));
                values.Add(string.Format(WDataResources.RM.GetString("BrowserTool.GridSummary.Example2Info1")));
                values.Add("MIN: " + DateTime.Now);
                return values;
            }
        }

        public ArrayList SummaryValues
        {
            get
            {
                var values = new ArrayList();
                // Summary keys offered for time columns: minimum, average and maximum.
                values.Add("MINTIME");
                values.Add("AVGTIME");
                values.Add("MAXTIME");
                return values;
            }
        }

        public string GetSummaryDisplayText(string summaryText)
        {
            return summaryText;
        }

        public string GetSummaryFormatString(string summaryText, string curFormat)
        {
            DateTime dt;
            // A date in curFormat comes back rendered as "g" text; any other input, including
            // null, yields the pattern "g" itself.
            return DateTime.TryParse(curFormat, out dt) ? dt.ToString("g") : "g";

        }

        /// <summary>
        /// Input containing a space is read as date then time: the date replaces _lastFormat and
        /// the time is returned in TimeSpan form, e.g. "8:5" after the date becomes "08:05:00";
        /// parts after the second are ignored. Input without a space is a time added to the date
        /// part of _lastFormat and returned as date-time text. Unparseable parts throw from Parse.
        /// </summary>
        private string GetInputTime(string inputText)
        {
            string[] splits = inputText.Split(' ');
            if (splits.Length > 1)
            {
                DateTime dt = DateTime.Parse(splits[0]);
                _lastFormat = dt;
                return TimeSpan.Parse(splits[1]).ToString();
            }

            if (_lastFormat != null)
            {
                TimeSpan ts = TimeSpan.Parse(inputText);
                DateTime dt = _lastFormat.Date.Add(ts);
                return dt.ToString();
            }

            return inputText;
        }


        /// <summary>
        /// Widens the filter time into a window whose width follows the largest non-zero unit,
        /// tested from days down to milliseconds. The start is moved one second past the typed
        /// value (one millisecond for seconds and below), and timeNext receives the exclusive end.
        /// </summary>
        private TimeSpan GetFilterTime(string time, ref TimeSpan timeNext)
        {
            TimeSpan timeFirst;
            // Text that does not parse becomes TimeSpan.MinValue, whose parts are all negative, so
            // it falls through to the last branch.
            if (!TimeSpan.TryParse(time, out timeFirst))
                timeFirst = TimeSpan.MinValue;
            timeNext = TimeSpan.Zero;

            // Branch order matters: a value with days may also have hours, so the larger unit must
            // be tested first. Example: "30.00:00" has 30 days, lands in the 28-day branch and
            // spans 30.00:00:01 to 58.00:00:01.
            if (timeFirst.Days > 364)
            {
                timeFirst = timeFirst.Add(new TimeSpan(0, 0, 1));
                // Example: 400 days gives 400.00:00:01 to 765.00:00:01.
                timeNext = timeFirst.Add(new TimeSpan(365, 0, 0, 0, 0)); // next year
            }
            else if (timeFirst.Days > 27)
            {
                timeFirst = timeFirst.Add(new TimeSpan(0, 0, 1));
                timeNext = timeFirst.Add(new TimeSpan(28, 0, 0, 0, 0)); // next month;
            }
            else if (timeFirst.Days > 0)
            {
                timeFirst = timeFirst.Add(new TimeSpan(0, 0, 1));
                // Example: 2 days 3 hours gives 2.03:00:01 to 3.03:00:01.
                timeNext = timeFirst.Add(new TimeSpan(1, 0, 0, 0, 0)); // next day
            }
            else if (timeFirst.Hours > 0)
            {
                timeFirst = timeFirst.Add(new TimeSpan(0, 0, 1));
                // Example: 1:30 becomes 01:30:01 and gets a one-hour window ending at 02:30:01.
                if (timeFirst.Hours < 23)
                    timeNext = timeFirst.Add(new TimeSpan(1, 0, 0));  // next hour
                else
                {
                    TimeSpan tdelta = new TimeSpan(23, 59, 59).Subtract(timeFirst);
                    timeNext = new TimeSpan(23, 59, 59).Add(tdelta);
                }
            }
            else if (timeFirst.Minutes > 0)
            {
                timeFirst = timeFirst.Add(new TimeSpan(0, 0, 1));
                // Example: 0:10 becomes 00:10:01 to 00:13:01; from minute 57 on, the end is
                // 00:59:59, the last second of the hour, because Days and Hours are zero in this
                // branch.
                if (timeFirst.Minutes < 57)
                    timeNext = timeFirst.Add(new TimeSpan(0, 3, 0));  // next 3 minute
                else
                    timeNext = new TimeSpan(0, 59, 59);
            }
            else if (timeFirst.Seconds > 0)
            {
                timeFirst = timeFirst.Add(new TimeSpan(0, 0, 0, 0, 1));
                // Example: 0:0:20 becomes 00:00:20.001 to 00:00:25.001; from second 55 on, the end
                // is 59.999 seconds.
                if (timeFirst.Seconds < 55)
                    timeNext = timeFirst.Add(new TimeSpan(0, 0, 5));  // next 5 seconds
                else
                    timeNext = new TimeSpan(0, 0, 0, 59, 999);
            }
            else if (timeFirst.Milliseconds > 0)
            {
                timeFirst = timeFirst.Add(new TimeSpan(0, 0, 0, 0, 1));
                // Example: 0:0:0.2 becomes 00:00:00.201 to 00:00:00.301; from millisecond 900 on,
                // the end is 999 ms.
                if (timeFirst.Milliseconds < 900)
                    timeNext = timeFirst.Add(new TimeSpan(0, 0, 0, 0, 100));  // next 1/10 second
                else
                    timeNext = new TimeSpan(0, 0, 0, 0, 999);
            }
            else
            {
                // Reached for zero and for negative or unparsed values: a 1 ms window starting 1
                // ms after the value, e.g. zero gives 00:00:00.001 to 00:00:00.002.
                timeFirst = timeFirst.Add(new TimeSpan(0, 0, 0, 0, 1));
                timeNext = timeFirst.Add(new TimeSpan(0, 0, 0, 0, 1));  // next 1/1000 second
            }

            return timeFirst;
        }

        private string GetFilterRange(string field, TimeSpan timeStart, TimeSpan timeEnd)
        {
            // Both spans are inserted in their default ToString form, e.g. 1.02:00:01 when days
            // are present, and quoted as text.
            string range = field + " >= '" + timeStart + "'" + FilterConditionOperatorDefaults.AndPrefix;
            range += field + " < '" + timeEnd + "'";
            return range;
        }

        public HelpRequestEventArgs.HelpRequests HelpRequestID
        {
            get { return HelpRequestEventArgs.HelpRequests.DataTypeTimeSpan; }
        }
    }
}
