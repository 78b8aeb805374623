using System;
using System.Collections.Generic;
using System.Collections;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Documents.Excel;
using Infragistics.Win;

namespace BraraRio.Browser
{
    /// <summary>
    /// Column wrappers looked up by index or by key, and enumerable over the wrappers.
    /// </summary>
    public class GridColumnCollection : IEnumerable
    {
        #region Constructor

        internal GridColumnCollection(ColumnsCollection ultraGridColumns)
        {
            _ultraGridColumns = ultraGridColumns;
        }

        #endregion
        #region Events
        /// <summary>
        /// Raised when the set of grid columns changes. Handlers that cache columns should reload
        /// them.
        /// </summary>
        public event EventHandler GridColumnsChanged;
        #endregion
        #region Private Members

        ColumnsCollection _ultraGridColumns;
        /// <summary>
        /// Holds the key-to-wrapper dictionary that GetEnumerator and the lookups rely on.
        /// </summary>
        object _cols;

        #endregion
        #region Internal Access

        /// <summary>
        /// Write-only. Only this assembly can replace the underlying columns.
        /// </summary>
        internal ColumnsCollection GridColumns
        {
            set { _ultraGridColumns = value; _cols = null; GridColumnsChanged?.Invoke(this, EventArgs.Empty); }
        }



        #endregion
        #region Properties

        /// <summary>
        /// Gibt die Spaltenn nach Index zurück
        /// </summary>
        public GridColumn this[int index]
        {
            get { return new List<GridColumn>(GetColumns.Values)[index]; }
        }

        /// <summary>
        /// Gibt die Spalten nach dem Key zurück
        /// </summary>
        public GridColumn this[string key]
        {
            get { GridColumn col; return GetColumns.TryGetValue(key, out col) ? col : null; }
        }

        /// <summary>
        /// Read-Only. Returns the number of GridColumns in the GridColumnCollection
        /// </summary>
        public int Count
        {
            get { return GetColumns.Count; }
        }

        /// <summary>
        /// Gibt die Spalten als Dictionary nach dem Key zurück.
        /// </summary>
        public Dictionary<string, GridColumn> GetColumns
        {
            get
            {
                // Die Hüllen werden einmal je Spaltensammlung angelegt, in der Reihenfolge der Spalten.
                if (_cols == null)
                {
                    var cols = new Dictionary<string, GridColumn>(StringComparer.OrdinalIgnoreCase);
                    if (_ultraGridColumns != null)
                        foreach (UltraGridColumn c in _ultraGridColumns)
                            cols[c.Key] = new GridColumn(c);
                    _cols = cols;
                }
                return (Dictionary<string, GridColumn>)_cols;
            }
        }

        /// <summary>
        /// Gibt die sichtbaren Spalten als Array zurück	
        /// </summary>
        public GridColumn[] GetVisibleColumns
        {
            get
            {
                var visible = new List<GridColumn>();
                foreach (GridColumn c in GetColumns.Values)
                    if (c.Visible)
                        visible.Add(c);
                visible.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
                return visible.ToArray();
            }
        }
        #endregion
        #region IEnumerable Members

        /// <summary>
        /// The body runs lazily, on the first MoveNext rather than when GetEnumerator is called.
        /// Columns come out in the dictionary's order, not in display order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (GridColumn c in GetColumns.Values)
            {
				yield return c;
            }
        }

        #endregion
    }
}
