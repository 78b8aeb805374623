/*
 * Wraps an Infragistics CellsCollection for access by index or column key. Both indexers return
 * null and Count returns 0.
 */
using C1.Win.C1SuperTooltip;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
	public class GridCellCollection
	{
		CellsCollection _ultraCells;

		public GridCellCollection(CellsCollection ultraCells)
		{
		}

		public GridCell this[int index]
		{
			get { return null; }
		}

		public GridCell this[string colkey]
		{
			get { return null; }
		}

		public int Count
        {
			get { return 0; }
		}
	}
}
