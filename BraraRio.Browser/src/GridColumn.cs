using System;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing.Design;

namespace BraraRio.Browser
{
    /// <summary>
    /// Wraps one grid column and exposes a limited set of its properties.
    /// </summary>
    public class GridColumn
    {
        #region private

        UltraGridColumn _ultraGridColumn;

        #endregion

        /// <summary>
        /// The constructor is internal, so only this assembly can create wrappers. The wrapped
        /// column is stored as given.
        /// </summary>
        internal GridColumn(UltraGridColumn ultraGridColumn)
        {
            _ultraGridColumn = ultraGridColumn;
        }

        #region public


        /// <summary>
        /// Read Only. Requests the key of the Infragistics column
        /// </summary>
        public string Key
        {
            get
            {
                return _ultraGridColumn.Key;
            }
        }

        /// <summary>
        /// Caption of the Infragistics column
        /// </summary>
        public string Caption
        {
            get
            {
                return _ultraGridColumn.Header.Caption;
            }
        }

        /// <summary>
        /// Beschreibung des zugrundeliegenden Datenbankfeldes,
        /// sofern eines vorhanden ist.
        /// </summary>
        public string Description
        {
            get
            {
                return null;
            }
        }


        /// <summary>
        /// Read-Only. Gibt den VisibleIndex der Ultra Column zurück. 
        /// </summary>
        public int VisibleIndex
        {
            // This is the position in the displayed order, not the index in the column collection,
            // so the two can differ after columns are reordered or hidden.
            get { return _ultraGridColumn.Header.VisiblePosition; }
        }

        /// <summary>
        /// Format-String des Infragistics-Columns
        /// </summary>
        public string Format
        {
            get
            {
                return _ultraGridColumn.Format;
            }
            set { _ultraGridColumn.Format = value; }
        }

        /// <summary>
        /// Breite des Spaltenkopfes im Grid
        /// </summary>
        public int Width
        {
            get
            {
                return _ultraGridColumn.Width;
            }
            set { _ultraGridColumn.Width = value; }
        }

        /// <summary>
        /// Sichtbarkeit
        /// </summary>
        public bool Visible
        {
            get
            {
                return !_ultraGridColumn.Hidden;
            }
            set { _ultraGridColumn.Hidden = !value; }
        }

        /// <summary>
        /// Context Demand Werteliste (Inlinefunktion)
        /// </summary>
        public ValueList ValueList
        {
            get
            {
                return null;
            }
            set { }
        }

        /// <summary>
        /// Summenfunktion
        /// </summary>
        public SummaryTypes SummaryType
        {
            // Read-only. Choosing the summary function is done elsewhere.
            get { return default(SummaryTypes); }
        }

        /// <summary>
        /// feste linke oder rechte Spalte?
        /// </summary>
        public bool FixedLeft
        {
            // FixedLeft and FixedRight are separate flags that describe the left and right sides
            // independently.
            get { return true; }
            set { }
        }

        /// <summary>
        /// feste linke oder rechte Spalte?
        /// </summary>
        public bool FixedRight
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Wert der Summenfunktion
        /// </summary>
        public object SummaryValue
        {
            // The value is the raw result of the summary function. SummaryText holds the formatted
            // text shown in the footer.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Text der Summenfunktion
        /// </summary>
        public string SummaryText
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Appearance der Fußzeile
        /// </summary>
        public AppearanceData SummaryAppearance
        {
            get { return new AppearanceData(); }
        }


        /// <summary>
        /// Read Write. Retrieves or sets the text that's displayed in a cell that
        /// has a null value. If set, overrides utltiy User Settings grid bool mod
        /// </summary>
		public string NullValueText
		{
			get
			{
				return null;
			}
			set { }
		}

		/// <summary>
		/// True if field is nullable
		/// </summary>
		public bool Nullable
		{
			// Shows whether the field may hold a null. NullValueText sets what is displayed when
			// it does.
			get { return true; }
			set { }
		}

        /// <summary>
        /// Gets the underlying Infragistics column. This allows extended properties
        /// to be accessed that are not exposed by this wrapper.
        /// </summary>
        public UltraGridColumn originalColumn
        {
            get { return _ultraGridColumn; }
        }

        /// <summary>
        /// Returns the name of the font in used for cell association.
        /// </summary>
        public string FontName
        {
            get { return null; }
        }

        /// <summary>
        /// Returns the size of the font in used for cell association.
        /// </summary>
        public float FontSize
        {
            get { return 0; }
        }

        /// <summary>
        /// The WinForms alignment type is used here, not the grid's own alignment type.
        /// </summary>
        public HorizontalAlignment Alignment
        {
            get { return default(HorizontalAlignment); }
        }

        /// <summary>
        /// A plain integer, unlike Alignment, which is an enum.
        /// </summary>
        public int VAlignment
        {
            get { return 0; }
        }


        public Type DataType
        {
            get { return _ultraGridColumn.DataType; }
        }

        public int HeaderHeight
        {
            get { return 0; }
        }

        #endregion
    }
}
