/*
 * Serves as the data handler for a preview tab. Every inherited metadata getter returns a constant
 * and every setter discards its value. The record operations report success or do nothing. Init
 * binds the handler to a View and takes the view's key as Alias. FetchPreviewData copies the rows
 * that pass the view grid's filter into a new table. Source holds the formula-column data that
 * GetList exposes for binding, and Save commits the computed columns through GlobalColumns. Init
 * must run before FetchPreviewData or Save, since both read _view.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using BraraRio;

using BraraRio.ApplicationBasics;
using BraraRio.Shared;

namespace BraraRio.Browser {
    //###########################################################
    // ViewHandlerPreview
    //###########################################################
    internal class ViewDataHandlerPreview : ViewDataHandlerBase, System.ComponentModel.IListSource {
        private View _view;
        private int _currentIndex;

        /// <summary>
        /// Writes to these identity and audit properties are ignored, so reading back after a set
        /// still gives 0, null, true or DateTime.MinValue.
        /// </summary>
        public override int Identifier { get { return 0; } set { } }
        public override int UserId { get { return 0; } }
        public override string Key { get { return null; } internal set { } }
        public override bool IsPublic { get { return true; } set { } }
        public override string Name { get { return null; } set { } }
        public override string Configuration { get { return null; } set { } }
        public override int UserIdCreated { get { return 0; } set { } }
        public override DateTime Created { get { return DateTime.MinValue; } set { } }
        public override int UserIdUpdated { get { return 0; } set { } }
        public override DateTime Updated { get { return DateTime.MinValue; } set { } }
        public override int CopyFromID { get { return 0; } set { } }
        public override string CopyFromName { get { return null; } set { } }
        public override string Description { get { return null; } set { } }
        public override bool IsLocked { get { return true; } set { } }

        public override ViewSynchMode SynchMode { get { return default(ViewSynchMode); } set { } }
        public override DataGrid.PermissionLevels VisibleLevel { get { return default(DataGrid.PermissionLevels); } set { } }

        public override void ClearProperties() {
        }

        public override void SetFilter(int id) {
            // not supported yet
        }

        /// <summary>
        /// LoadData, PersistData, AddNew and MoveNext return true without touching any data, so
        /// callers that check the result carry on as if the step worked.
        /// </summary>
        public override bool LoadData() {
            return true;
        }

        public override bool PersistData() {
            return true;
        }

        public override bool AddNew() {
            return true;
        }

        public override void Delete() {
            // not supported yet
        }

        public override bool MoveNext() {
            return true;
        }

        public override void MoveFirst() {
            // not supported yet
        }

        /// <summary>
        /// Count stays 0 whatever Source holds. The preview rows are reached through Rows and
        /// GetList instead.
        /// </summary>
        public override int Count { get { return 0; } }

        #region Vorschau einer Ansicht (berechnete Spalten)
        /// <summary>Der Tabellenname (Key) der Ansicht, deren Daten die Vorschau zeigt.</summary>
        public string Alias { get; private set; }

        /// <summary>Die Daten der Vorschau mit ihren Formelspalten; das Grid der Vorschau zeigt sie.</summary>
        public BraraRio.DataCrownCap.DataTableDynamic Source { get; set; }

        /// <summary>
        /// Source and its DataTable must already be set here, because Rows has no fallback, unlike
        /// GetList.
        /// </summary>
        public System.Data.DataRowCollection Rows { get { return this.Source.DataTable.Rows; } }

        public event EventHandler ViewRefreshing;
        public event EventHandler ViewRefreshed;

        /// <summary>Die Vorschau gilt der Ansicht view.</summary>
        public void Init(View view) {
            _view = view;
            this.Alias = view.Key;
        }

        /// <summary>
        /// Die Zeilen, die das Grid der Ansicht zuletzt durch seinen Filter ließ, als eigene Tabelle mit den
        /// Spalten der Datenquelle.
        /// </summary>
        public System.Data.DataTable FetchPreviewData() {
            System.Data.DataTable table = null;
            // GetAllNonGroupByRows leaves out group-by header rows, so only data rows are visited.
            // A view without grid rows yields an empty array.
            UltraGridRow[] rows = _view.GridRows == null ? new UltraGridRow[0] : _view.GridRows.GetAllNonGroupByRows();
            foreach (UltraGridRow row in rows) {
                System.Data.DataRowView data = row.ListObject as System.Data.DataRowView;
                if (data == null)
                    continue;
                // The schema is cloned from the first bound row even when that row is filtered
                // out. The result therefore keeps its columns when every row is hidden.
                if (table == null)
                    table = data.Row.Table.Clone();
                // For example, 3 bound rows with 1 filtered out give a table with 2 imported rows.
                if (!row.IsFilteredOut)
                    table.ImportRow(data.Row);
            }
            // When no row is bound to a DataRowView, an empty table named after Alias, with no
            // columns, is returned, so callers never get null.
            return table ?? new System.Data.DataTable(this.Alias);
        }

        /// <summary>Die berechneten Spalten der Arbeitskopie gelten: sie kommen in die Spalten der Ansicht.</summary>
        public void Save() {
            // The GlobalColumns instance is looked up for this view and committed back to the same
            // view.
            BraraRio.Browser.Logic.GlobalColumns.GetInstance(_view).Commit(_view);
        }

        public void OnViewRefreshing() {
            // The null-conditional invoke makes raising the event a no-op when nothing is
            // subscribed.
            this.ViewRefreshing?.Invoke(this, EventArgs.Empty);
        }

        public void OnViewRefreshed() {
            this.ViewRefreshed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returning false tells binding that GetList is the data list itself, not a list of lists.
        /// </summary>
        bool System.ComponentModel.IListSource.ContainsListCollection { get { return false; } }

        /// <summary>Gebunden zeigt der Handler die Daten der Vorschau.</summary>
        System.Collections.IList System.ComponentModel.IListSource.GetList() {
            // Without Source or its table, an empty DataView is bound. Otherwise the table's
            // DefaultView is bound, so sort and filter settings on it are shared by everyone using
            // that view.
            return this.Source == null || this.Source.DataTable == null ? new System.Data.DataView() : this.Source.DataTable.DefaultView;
        }
        #endregion
    }
}
