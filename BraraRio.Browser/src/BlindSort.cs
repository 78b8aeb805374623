/*
 * Holds a column key and an Infragistics SortIndicator as a plain pair of read-write properties.
 */
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
    internal class BlindSort
    {
        string _colKey;
        SortIndicator _sortDirection;


        public BlindSort(string colKey, SortIndicator sortDirection)
        {
        }


        public string ColumnKey
        {
            get { return _colKey; }
            set { _colKey = value; }
        }


        /// <summary>
        /// Reads and writes _sortDirection directly, with no check on the SortIndicator value.
        /// </summary>
        public SortIndicator SortDirection
        {
            get { return _sortDirection; }
            set { _sortDirection = value; }
        }
    }
}
