/*
 * Pairs a column key with a SortSetting value, both kept in fields behind read-write properties.
 */
using BraraRio.Browser.Common;

namespace BraraRio.Browser.Common
{
	public class ColumnSortSettings
	{
		string _colKey;
		SortSetting _sort;

		/// <summary>
		/// Normal has value 0, so an unassigned SortSetting field reads as Normal.
		/// </summary>
		public enum SortSetting
		{
			Normal,
			Descending,
			Ascending,
			Alternated
		};


		public ColumnSortSettings(string colKey, SortSetting sort)
		{
		}


		public string ColumnKey
		{
			get { return _colKey; }
			set { _colKey = value; }
		}


		public SortSetting SortSettings
		{
			get { return _sort; }
			set { _sort = value; }
		}
	}
}
