using System;
using BraraRio.ApplicationBasics;
using BraraRio.ApplicationBasics.Layout;
using BraraRio.Browser.Common;
using BraraRio.CtrlLib;
using BraraRio.Shared;
using Infragistics.Documents.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;


namespace BraraRio.Browser {
    public class GridInformationEventArgs : EventArgs {
        #region Construktor
        /// <summary>
        /// Creates a new instance of the <see cref="GridInformationEventArgs" />
        /// class that can be used for retrieving information about the grid width and row count.
        /// </summary>
        internal GridInformationEventArgs(int cols, int visibleCols, int rows, int visibleRows, int filters) {
            // Plain carrier of grid counts; no check that visible counts are at most the totals or
            // that values are non-negative.
            this.Columns = cols;
            this.VisibleColumns = visibleCols;
            this.Rows = rows;
            this.VisibleRows = visibleRows;
            this.FilterCount = filters;
        }
        #endregion Construktor
        #region Properties
        /// <summary>
        /// Public fields rather than properties, so receivers of the event can overwrite them.
        /// </summary>
        public int Columns, VisibleColumns, Rows, VisibleRows, FilterCount;
        #endregion Properties
    }
}
