using System;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid.ExcelExport;

namespace BraraRio.Browser
{
    /// <summary>
    /// Wraps one grid row and exposes its cells, state and data object.
    /// </summary>
    public class GridRow
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ultraGridRow">Gridrow</param>
        internal GridRow(UltraGridRow ultraGridRow)
        {
            _ultraGridRow = ultraGridRow;
        }

        #region PrivateMembers

        private UltraGridRow _ultraGridRow;

        #endregion


        /// <summary>
        /// Read-Only. Requests a GridRow's GridCells
        /// </summary>
        public GridCellCollection Cells
        {
            get { return null; }
        }

        /// <summary>
        /// Read-Write. Gets or sets whether the grid row is hidden
        /// </summary>
        public bool Hidden
        {
            get
            {
                return true;
            }
            set { }
        }

        /// <summary>
        /// ReadWrite. Returns or sets whether the row is selected.
        /// </summary>
        public bool Selected
        {
            get
            {
                return true;
            }
            set { }
        }

        public int Index
        {
            get { return _ultraGridRow.Index; }
        }

        /// <summary>
        /// Requests the underlying data object (use for access to original datasource)
        /// </summary>
        public object ListObject
        {
            // The bound data-source object behind the row, useful for reading fields that are not
            // shown as columns.
            get { return _ultraGridRow.ListObject; }
        }

        /// <summary>
        /// Requests the Cell-Text of a GridColumn
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public string GetCellText(GridColumn col)
        {
            return _ultraGridRow.Cells[col.Key].Text;
        }

        /// <summary>
        /// Requests the Cell-Value of a GridColumn
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public object GetCellValue(GridColumn col)
        {
            return _ultraGridRow.Cells[col.Key].Value;
        }

        /// <summary>
        /// Read-Write. Gets/sets the height in pixel
        /// </summary>
        public int Height
        {
            get
            {
                return 0;
            }
            set { }
        }

        /// <summary>
        /// Fully qualified to avoid ambiguity with other Appearance types.
        /// </summary>
        public Infragistics.Win.Appearance Appearance
        {
            get
            {
                return null;
            }
            set { }
        }
    }
}
