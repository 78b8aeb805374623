using System.Collections.Generic;
using System.Linq;

using BraraRio.Browser.Common;
using BraraRio.Shared;

namespace BraraRio.Browser {
    /// <summary>
    /// This class represents a column for the external column collection.
    /// </summary>
    public class ExternColumn : Column {
        #region Constructor
        /// <summary>
        /// Creates a new instance of the <see cref="ExternColumn" /> class.
        /// </summary>
        /// <param name="columnName">
        /// The name of the external column in the data source or the name of the new user defined column.
        /// </param>
        public ExternColumn(string columnName) : base(columnName, null, DataTypes.NotSet) {
            // The name is stored as given; null or empty names are not rejected here, and the
            // collection's name lookups compare with ==, so they are case-sensitive.
            this.Name = columnName;
        }
        #endregion Constructor

        #region Internal Properties
        /// <summary>
        /// Value is read-only to outside callers, so assembly code fills it through this method;
        /// nothing else ever writes the field.
        /// </summary>
        internal void SetValue(object value) {
            this._value = value;
        }
        #endregion Internal Properties

        #region Class Properties
        /// <summary>
        /// Gets or sets the name of the external column in the data source or the name of the user defined column.
        /// </summary>
        public string Name {
            get { return this.Key; }
            set { this.Key = value; }
        }
        /// <summary>
        /// Gets or sets the text alignment within the column.
        /// </summary>
        public Alignment Align {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the description text (for tooltip).
        /// </summary>
        public string Description {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets a filter for populating the data.
        /// </summary>
        public string Prefilter {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets a value indicating if the value of the column should be populated
        /// (if not, the column should be treated as a computed column
        /// or the value should be populated by another action from outside).
        /// </summary>
        public bool GetValue {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets a value indicating if the column is hidden by configuration
        /// in a new grid. Even if a column is hidden, the value for the column will
        /// be populated in the data set.
        /// </summary>
        public bool ConfigHidden {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets a value indicating if the column is fixed to the left side of the grid
        /// (so it will not be scrolled).
        /// </summary>
        public bool Fixed {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets a value indicating if the column is fixed to the right side of the grid
        /// (so it will not be scrolled).
        /// </summary>
        public bool FixedRight {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the default width of the column.
        /// </summary>
        public int DefaultWidth {
            get;
            set;
        }
        /// <summary>
        /// Gets the current value of the column that must be populated by application logic.
        /// </summary>
        public object Value {
            // Stays null until SetValue is called, even when GetValue is true.
            get {
                return this._value;
            }
        }
        /// <summary>
        /// Gets or sets the initial sort indicator of the column.
        /// </summary>
        public SortIndicator SortIndicator {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the summary in which the summary row should use this external column.
        /// </summary>
        public SummaryTypes SummaryType {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets a value indicating if the user can edit the column within report grids.
        /// </summary>
        public bool CanEdit {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the initial sort columns for the grid.
        /// </summary>
        public List<ColumnSortSettings> SortColumns {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the permission level to edit or delete the user defined column.
        /// </summary>
        public DataGrid.PermissionLevels Permission {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the origin of the content (gained from external column or field or by control / calculation).
        /// </summary>
        public ContentOriginType ContentOrigin {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the formula for a column that gathers its information from a control or is calculated.
        /// </summary>
        public string ContentFormula {
            get;
            set;
        }
        #endregion Class Properties

        #region Internal Properties
        /// <summary>
        /// Only code in this assembly can mark a column as user defined; the flag defaults to
        /// false.
        /// </summary>
        internal bool IsUserDefined {
            get;
            set;
        }
        #endregion Internal Properties

        #region Data fields
        /// <summary>
        /// Backing field for Value, written only by SetValue.
        /// </summary>
        private object _value;
        #endregion Data fields

        #region ConditionalFormats
        /// <summary>
        /// The conditional formats of this column.
        /// </summary>
        public ConditionalFormats BedingteFormatierung;
        #endregion ConditionalFormats
    }
}
