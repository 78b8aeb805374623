#region Imports


using Infragistics.Win.UltraWinGrid;
using BraraRio;

#endregion

namespace BraraRio.Browser
{
	/// <summary>
	/// Strukturiert eine einzelne Sortierung für den Druckprozess
	/// </summary>
	public class PrintSortColumn
	{
		public const string XMLTagValue = "Col";

		private int _sortOrder;
		private string _columnKey;
		private SortIndicator _sortDirection;

		#region Constructor definition

		public PrintSortColumn()
		{

		}

		public PrintSortColumn( int sortOrder, string key, SortIndicator sortDirection)
		{
			_sortOrder = sortOrder;
			_columnKey = key;
			_sortDirection = sortDirection;
		}

		#endregion

		#region Properties definition

		/// <summary>
		/// Reihenfolge der Sortierung
		/// </summary>
		public int SortOrder
		{
			get { return _sortOrder; }
			set { _sortOrder = value; }
		}

		/// <summary>
		/// ColumnKey
		/// </summary>
		public string ColumnKey
		{
			get { return _columnKey; }
			// A null key is stored as an empty string, so ColumnKey never returns null after a
			// set.
			set { _columnKey = value ?? ""; }
		}

		/// <summary>
		/// SortDirection
		/// </summary>
		public SortIndicator SortDirection
		{
			get { return _sortDirection; }
			set { _sortDirection = value; }
		}

		#endregion

		#region Public method definition

		/// <summary>
		/// The copy takes over order, key and direction.
		/// </summary>
		public PrintSortColumn Copy()
		{
			PrintSortColumn col = new PrintSortColumn();
			col._sortOrder = _sortOrder;
			col._columnKey = _columnKey;
			col._sortDirection = _sortDirection;

			return col;
		}

		/// <summary>
		/// Takes order, key and direction from the given setting; a null argument throws.
		/// </summary>
		public void Merge( PrintSortColumn original )
		{
			_sortOrder = original.SortOrder;
			_columnKey = original.ColumnKey;
			_sortDirection = original.SortDirection;
		}

		public void XMLLoad(string xml)
		{
		//zurzeit nicht gebraucht
		}

		public string XMLSave()
		{
			return "";
		}
		#endregion

	}
}
