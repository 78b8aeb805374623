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
			get { return null; }
			internal set { }
		}

		/// <summary>
		/// Gibt den GridRow zurück, der durch den Index ausgezeichnet ist.
		/// </summary>
		public GridRow this[int index]
		{
			get { return null; }
		}

		/// <summary>
		/// Returns the Row which has the search-text in the specified column
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public GridRow this[string key, string column]
		{
			get { return null; }
		}

		/// <summary>
		/// Read-Only. Returns the number of GridRows in the GridRowCollection
		/// </summary>
		public int Count
		{
			get { return 0; }
		}
	}
}
