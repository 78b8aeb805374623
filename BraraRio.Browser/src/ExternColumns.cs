using System.Collections;

using BraraRio.ApplicationBasics;
using BraraRio.Browser.Common;
using BraraRio.Shared;

namespace BraraRio.Browser {
    /// <summary>
    /// A class representing a collection of external columns.
    /// </summary>
    /// <remarks>
    /// The collection is a normal array (using <see cref="System.Collections.CollectionBase"/>) that can store
    /// <see cref="ExternColumn"/> instances. The collection is used to notice the data grid wizard
    /// about the external columns to include into all the external columns.
    /// </remarks>
    /// <seealso cref="ExternColumn"/>
    public class ExternColumns : CollectionBase {
        #region Construktor
        /// <summary>
        /// Creates a new instance of the <see cref="ExternColumns"/> class.
        /// </summary>
        public ExternColumns() {
        }
        #endregion Construktor

        #region Add
        /// <summary>
        /// Adds one <see cref="ExternColumn"/> to the collection.
        /// </summary>
        /// <param name="col">
        /// An instance of <see cref="ExternColumn"/> that should be added to the collection.
        /// </param>
        public ExternColumn Add(ExternColumn col) {
            // Null and duplicate names are accepted; CollectionBase stores whatever reference is
            // passed and returns the same instance so callers can chain settings.
            this.List.Add(col);
            return col;
        }
        /// <summary>
        /// Inserts one <see cref="ExternColumn"/> into the collection.
        /// </summary>
        /// <param name="idx">
        /// The position where the new column should be inserted.
        /// </param>
        /// <param name="col">
        /// An instance of <see cref="ExternColumn"/> that should be added to the collection.
        /// </param>
        public ExternColumn Insert(int idx, ExternColumn col) {
            // Throws ArgumentOutOfRangeException when idx is below zero or above Count; idx equal
            // to Count appends.
            this.List.Insert(idx, col);
            return col;
        }
        /// <summary>
        /// Adds a new <see cref="ExternColumn"/> into the collection.
        /// </summary>
        /// <param name="name">The name of the column that should be populated.</param>
        public ExternColumn Add(string name) {
            return this.Add(new ExternColumn(name));
        }
        /// <summary>
        /// Adds a new <see cref="ExternColumn"/> into the collection.
        /// </summary>
        /// <param name="name">The name of the column that should be populated.</param>
        /// <param name="getValue">A value passed to <see cref="ExternColumn.GetValue"/> (target search for the wizard).</param>
        /// <param name="preFilter">A value passed to <see cref="ExternColumn.Prefilter"/> (filter statement for the wizard).</param>
        /// <param name="hidden">A value passed to <see cref="ExternColumn.Hidden"/> (hidden column for the wizard).</param>
        public ExternColumn Add(string name, bool getValue, string preFilter, bool hidden) {
            // All overloads below funnel into Add(ExternColumn), so any validation added there
            // applies to every way of adding a column.
            return this.Add(new ExternColumn(name) { GetValue = getValue, Prefilter = preFilter, Hidden = hidden });
        }
        /// <summary>
        /// Adds a new <see cref="ExternColumn"/> into the collection.
        /// </summary>
        /// <param name="name">The name of the column that should be populated.</param>
        /// <param name="getValue">A value passed to <see cref="ExternColumn.GetValue"/> (target search for the wizard).</param>
        /// <param name="preFilter">A value passed to <see cref="ExternColumn.Prefilter"/> (filter statement for the wizard).</param>
        /// <param name="hidden">A value passed to <see cref="ExternColumn.Hidden"/> (hidden column for the wizard).</param>
        /// <param name="defWidth">A value passed to <see cref="ExternColumn.DefaultWidth"/> (the initial width of the column).</param>
        public ExternColumn Add(string name, bool getValue, string preFilter, bool hidden, int defWidth) {
            return this.Add(new ExternColumn(name) { GetValue = getValue, Prefilter = preFilter, Hidden = hidden, DefaultWidth = defWidth });
        }
        /// <summary>
        /// Adds a new <see cref="ExternColumn"/> into the collection.
        /// </summary>
        /// <param name="name">The name of the column that should be populated.</param>
        /// <param name="getValue">A value passed to <see cref="ExternColumn.GetValue"/> (target search for the wizard).</param>
        /// <param name="preFilter">A value passed to <see cref="ExternColumn.Prefilter"/> (filter statement for the wizard).</param>
        /// <param name="hidden">A value passed to <see cref="ExternColumn.Hidden"/> (hidden column for the wizard).</param>
        /// <param name="dataType">A value passed to <see cref="ExternColumn.DataType"/> (type of value for the column).</param>
        public ExternColumn Add(string name, bool getValue, string preFilter, bool hidden, DataTypes dataType) {
            return this.Add(new ExternColumn(name) { GetValue = getValue, Prefilter = preFilter, Hidden = hidden, DataType = dataType });
        }
        /// <summary>
        /// Adds a new <see cref="ExternColumn"/> into the collection.
        /// </summary>
        /// <param name="name">The name of the column that should be populated.</param>
        /// <param name="getValue">A value passed to <see cref="ExternColumn.GetValue"/> (target search for the wizard).</param>
        /// <param name="preFilter">A value passed to <see cref="ExternColumn.Prefilter"/> (filter statement for the wizard).</param>
        /// <param name="hidden">A value passed to <see cref="ExternColumn.Hidden"/> (hidden column for the wizard).</param>
        /// <param name="dataType">A value passed to <see cref="ExternColumn.DataType"/> (type of value for the column).</param>
        /// <param name="defWidth">A value passed to <see cref="ExternColumn.DefaultWidth"/> (the initial width of the column).</param>
        public ExternColumn Add(string name, bool getValue, string preFilter, bool hidden, DataTypes dataType, int defWidth) {
            return this.Add(new ExternColumn(name) { GetValue = getValue, Prefilter = preFilter, Hidden = hidden, DataType = dataType, DefaultWidth = defWidth });
        }
        /// <summary>
        /// Adds a new <see cref="ExternColumn"/> into the collection.
        /// </summary>
        /// <param name="name">The name of the column that should be populated.</param>
        /// <param name="getValue">A value passed to <see cref="ExternColumn.GetValue"/> (target search for the wizard).</param>
        /// <param name="preFilter">A value passed to <see cref="ExternColumn.Prefilter"/> (filter statement for the wizard).</param>
        /// <param name="hidden">A value passed to <see cref="ExternColumn.Hidden"/> (hidden column for the wizard).</param>
        /// <param name="dataType">A value passed to <see cref="ExternColumn.DataType"/> (type of value for the column).</param>
        /// <param name="defWidth">A value passed to <see cref="ExternColumn.DefaultWidth"/> (the initial width of the column).</param>
        /// <param name="configHidden">A value passed to <see cref="ExternColumn.ConfigHidden"/> (hidden column for the grid).</param>
        public ExternColumn Add(string name, bool getValue, string preFilter, bool hidden, DataTypes dataType, int defWidth, bool configHidden) {
            return this.Add(new ExternColumn(name) { GetValue = getValue, Prefilter = preFilter, Hidden = hidden, DataType = dataType, DefaultWidth = defWidth, ConfigHidden = configHidden });
        }
        /// <summary>
        /// Adds a new <see cref="ExternColumn"/> into the collection.
        /// </summary>
        /// <param name="name">The name of the column that should be populated.</param>
        /// <param name="getValue">A value passed to <see cref="ExternColumn.GetValue"/> (target search for the wizard).</param>
        /// <param name="preFilter">A value passed to <see cref="ExternColumn.Prefilter"/> (filter statement for the wizard).</param>
        /// <param name="hidden">A value passed to <see cref="ExternColumn.Hidden"/> (hidden column for the wizard).</param>
        /// <param name="format">A value passed to <see cref="ExternColumn.Format"/> (format string for the column).</param>
        public ExternColumn Add(string name, bool getValue, string preFilter, bool hidden, string format) {
            return this.Add(new ExternColumn(name) { GetValue = getValue, Prefilter = preFilter, Hidden = hidden, Format = format });
        }
        /// <summary>
        /// Adds a new <see cref="ExternColumn"/> into the collection.
        /// </summary>
        /// <param name="name">The name of the column that should be populated.</param>
        /// <param name="getValue">A value passed to <see cref="ExternColumn.GetValue"/> (target search for the wizard).</param>
        /// <param name="preFilter">A value passed to <see cref="ExternColumn.Prefilter"/> (filter statement for the wizard).</param>
        /// <param name="hidden">A value passed to <see cref="ExternColumn.Hidden"/> (hidden column for the wizard).</param>
        /// <param name="format">A value passed to <see cref="ExternColumn.Format"/> (format string for the column).</param>
        /// <param name="defWidth">A value passed to <see cref="ExternColumn.DefaultWidth"/> (the initial width of the column).</param>
        public ExternColumn Add(string name, bool getValue, string preFilter, bool hidden, string format, int defWidth) {
            return this.Add(new ExternColumn(name) { GetValue = getValue, Prefilter = preFilter, Hidden = hidden, Format = format, DefaultWidth = defWidth });
        }
        /// <summary>
        /// Adds a new <see cref="ExternColumn"/> into the collection.
        /// </summary>
        /// <param name="name">The name of the column that should be populated.</param>
        /// <param name="getValue">A value passed to <see cref="ExternColumn.GetValue"/> (target search for the wizard).</param>
        /// <param name="preFilter">A value passed to <see cref="ExternColumn.Prefilter"/> (filter statement for the wizard).</param>
        /// <param name="hidden">A value passed to <see cref="ExternColumn.Hidden"/> (hidden column for the wizard).</param>
        /// <param name="format">A value passed to <see cref="ExternColumn.Format"/> (format string for the column).</param>
        /// <param name="defWidth">A value passed to <see cref="ExternColumn.DefaultWidth"/> (the initial width of the column).</param>
        /// <param name="configHidden">A value passed to <see cref="ExternColumn.ConfigHidden"/> (hidden column for the grid).</param>
        public ExternColumn Add(string name, bool getValue, string preFilter, bool hidden, string format, int defWidth, bool configHidden) {
            return this.Add(new ExternColumn(name) { GetValue = getValue, Prefilter = preFilter, Hidden = hidden, Format = format, DefaultWidth = defWidth, ConfigHidden = configHidden });
        }
        #endregion Add

        #region Member access
        /// <summary>
        /// Finds (and returns) the external column by its column name.
        /// </summary>
        public ExternColumn this[string columnName] {
            // Linear search returning the first column whose name matches exactly
            // (case-sensitive); with duplicate names later entries are never found. Returns null,
            // not an exception, when nothing matches.
            get {
                foreach (ExternColumn col in this.List) {
                    if (col.Name == columnName) {
                        return col;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Checks if a column is element of the external columns.
        /// </summary>
        /// <param name="columnName">The name of the column that should be checked.</param>
        /// <returns></returns>
        public bool Contains(string columnName) {
            // Relies on the name indexer returning null for a miss, so a stored null entry would
            // be skipped by the cast and never counted.
            return (this[columnName] != null);
        }
        /// <summary>
        /// Gets an item in the list.
        /// </summary>
        /// <param name="index"></param>
        public ExternColumn this[int index] {
            get {
                // Throws ArgumentOutOfRangeException for an invalid index; the cast is valid
                // because only ExternColumn instances are added through this class.
                return (ExternColumn)this.List[index];
            }
        }
        /// <summary>
        /// Gets the index of a column within the collection.
        /// </summary>
        /// <param name="col">An external column instance.</param>
        public int IndexOf(ExternColumn col) {
            return this.List.IndexOf(col);
        }
        /// <summary>
        /// Removes the column provided in the parameter from the external columns.
        /// </summary>
        /// <param name="fieldName">
        /// The name of the column that should be checked against.
        /// </param>
        public void Remove(string fieldName) {
            // Removing inside the foreach is only tolerated because the method returns right
            // after, before the enumerator advances; only the first matching column is removed and
            // an unknown name does nothing.
            foreach (ExternColumn col in this.List) {
                if (col.Name == fieldName) {
                    this.List.Remove(col);
                    return;
                }
            }
        }
        /// <summary>
        /// Finds the first column with this caption (null if none).
        /// </summary>
        public ExternColumn GetColumnFromCaption(string caption) {
            foreach (ExternColumn col in this.List) {
                if (col.Caption == caption) {
                    return col;
                }
            }
            return null;
        }
        #endregion Member access

        #region Instances per table
        private static readonly System.Collections.Generic.Dictionary<string, ExternColumns> _instances = new System.Collections.Generic.Dictionary<string, ExternColumns>();

        /// <summary>
        /// The external and user defined columns of the table alias (one collection per table, created on first use).
        /// </summary>
        public static ExternColumns GetInstance(string alias) {
            ExternColumns cols;
            if (!_instances.TryGetValue(alias ?? "", out cols)) {
                cols = new ExternColumns();
                _instances[alias ?? ""] = cols;
            }
            return cols;
        }

        /// <summary>
        /// Raised by Save: the grid showing the table takes over the changed column definitions.
        /// </summary>
        internal event System.EventHandler Saved;

        /// <summary>
        /// The changed definitions of the columns are final: the grid of the table takes them over (Saved).
        /// </summary>
        public void Save() {
            this.Saved?.Invoke(this, System.EventArgs.Empty);
        }
        #endregion Instances per table
    }
}
