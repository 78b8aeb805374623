using System;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
	/// <summary>
	/// Sammlung von GridRows
	/// </summary>
	public class GridRowCollection
	{
		/// <summary>
		/// Backing array as handed in. It is not copied here.
		/// </summary>
		UltraGridRow[] _ultraGridRows;

		internal GridRowCollection(UltraGridRow[] ultraGridRows)
		{
			_ultraGridRows = ultraGridRows;
		}

		/// <summary>
		/// Gibt die UltraGridRows zurück
		/// </summary>
		public UltraGridRow[] GridRows
		{
			get { return _ultraGridRows; }
			internal set { _ultraGridRows = value; }
		}

		/// <summary>
		/// Gibt den GridRow zurück, der durch den Index ausgezeichnet ist.
		/// </summary>
		public GridRow this[int index]
		{
			get { return new GridRow(_ultraGridRows[index]); }
		}

		/// <summary>
		/// Returns the Row which has the search-text in the specified column
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public GridRow this[string key, string column]
		{
			get
			{
				foreach (UltraGridRow row in _ultraGridRows)
					if (row.Cells[column].Text == key)
						return new GridRow(row);
				return null;
			}
		}

		/// <summary>
		/// Read-Only. Returns the number of GridRows in the GridRowCollection
		/// </summary>
		public int Count
		{
			get { return _ultraGridRows.Length; }
		}
	}
}
