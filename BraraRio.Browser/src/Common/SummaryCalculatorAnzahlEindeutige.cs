/*
 * Counts the distinct values in a summary's source column for an Infragistics custom summary.
 * BeginCustomSummary resets the set and count, AggregateCustomSummary adds each row's value, and
 * EndCustomSummary returns the count.
 */
using System.Collections.Generic;
using BraraRio.Browser.Common;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser.Common
{
    public class SummaryCalculatorAnzahlEindeutige : ICustomSummaryCalculator
    {
        HashSet<object> _cache;
        int _total = 0;

        #region ICustomSummaryCalculator Members

        public void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row)
        {
            // HashSet.Add returns false for a value already seen, so values 3, 3, 5 give 2. _cache
            // exists only after BeginCustomSummary.
            if (_cache.Add(row.Cells[summarySettings.SourceColumn].Value))
                _total++;
        }

        public void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows)
        {
            _cache = new HashSet<object>();
            _total = 0;
        }

        public object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows)
        {
            return _total;
        }

        #endregion
    }
}
