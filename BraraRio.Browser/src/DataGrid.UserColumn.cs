namespace BraraRio.Browser
{
    using BraraRio.DataCrownCap;
    using Infragistics.Win.UltraWinGrid;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Die berechneten Spalten des Grids (UserColumn) und die Angaben, die der Dialog an seinem Vorschaugrid setzt.
    /// </summary>
    public partial class DataGrid
    {
        private const string TOOL_SPALTE_BERECHNET = "SpalteBerechnet";

        // Die Formeln der berechneten Spalten in den Daten (Schlüssel: Spalte), für das Speichern der Ansicht.
        private readonly Dictionary<string, string> _userFormulas = new Dictionary<string, string>();

        #region Eigenschaften
        /// <summary>Die Spalte der aktiven Zelle; gesetzt wird die Zelle dieser Spalte in der aktiven Zeile aktiv.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridColumn AktDataColumn
        {
            get { return this.gridData.ActiveCell == null ? null : this.Column(this.gridData.ActiveCell.Column.Key); }
            set { this.ActiveColumn = value == null ? null : value.originalColumn; }
        }

        /// <summary>Die Datenzeile der aktiven Zeile; gesetzt wird die Zeile dieser Daten aktiv.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataRow AktDataRow
        {
            get { return this.gridData.ActiveRow == null ? null : (this.gridData.ActiveRow.ListObject as DataRowView)?.Row; }
            set { this.gridData.ActiveRow = value == null ? null : this.gridData.Rows.FirstOrDefault(r => (r.ListObject as DataRowView)?.Row == value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraGridCell ActiveCell
        {
            get { return this.gridData.ActiveCell; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraGridRow ActiveRow
        {
            get { return this.gridData.ActiveRow; }
            set { this.gridData.ActiveRow = value; }
        }

        /// <summary>Die Spalte der aktiven Zelle; null nimmt die aktive Zelle weg.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraGridColumn ActiveColumn
        {
            get { return this.gridData.ActiveCell == null ? null : this.gridData.ActiveCell.Column; }
            set { this.gridData.ActiveCell = value == null || this.gridData.ActiveRow == null ? null : this.gridData.ActiveRow.Cells[value.Key]; }
        }

        /// <summary>Die Daten wurden im Grid geändert.</summary>
        public bool ContentsHaveChanged { get; set; }

        /// <summary>Zeilen dürfen gezogen werden.</summary>
        public bool DragableRows { get; set; }

        /// <summary>Die Formelspalten der Daten.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTableDynamic DynamicDT
        {
            get { return this._dtDynamic; }
            set { this._dtDynamic = value; }
        }

        /// <summary>Ohne Zeilen zeigt das Grid die Ebene "Keine Daten".</summary>
        public bool NoData
        {
            get { return this.ShowNoDateLayer; }
            set { this.ShowNoDateLayer = value; }
        }

        /// <summary>Das Grid zeigt eine Druckvorschau.</summary>
        public bool PrintPreviewMode { get; set; }

        /// <summary>Der Benutzer darf sortieren.</summary>
        public bool Sortiert
        {
            get { return this.Sortable; }
            set { this.Sortable = value; }
        }

        /// <summary>Stellen der Zahlenformate.</summary>
        public string Zahlenpos { get; set; }

        /// <summary>Der Meldungstext der Statusleiste.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string StatusText
        {
            get { return this.statusBar.Panels[PANEL_FILTER].Text; }
            set { this.statusBar.Panels[PANEL_FILTER].Text = value; }
        }
        #endregion

        /// <summary>Die Spalte mit dem Schlüssel key (null, wenn das Grid keine hat).</summary>
        public GridColumn Column(string key)
        {
            return this.GridColumns == null ? null : this.GridColumns[key];
        }

        /// <summary>Ohne gespeicherte Ansichten (Dialoge): das Grid bindet jede Datenquelle, die es bekommt, sofort.</summary>
        internal void DataGridInitialize()
        {
            if (this._dataHandler == null)
                this._dataHandler = new ViewDataHandlerPreview();
            this._loaded = true;
        }

        /// <summary>Das Filtergrid steht wieder wie das Datengrid.</summary>
        internal void GridInitializeLayout()
        {
            this.SetColumnWidths();
        }

        /// <summary>Die sortierten Spalten des Grids, in ihrer Reihenfolge.</summary>
        internal List<UltraGridColumn> GetTempSortedColumns()
        {
            return this.gridData.DisplayLayout.Bands.Count == 0 ? new List<UltraGridColumn>() : this.gridData.DisplayLayout.Bands[0].SortedColumns.ToList();
        }

        /// <summary>Reihenfolge, Breite und Sortierung der Spalten aus der aktuellen Ansicht.</summary>
        internal void OrderFromSettings()
        {
            if (this._views != null && this._views.CurrentView != null)
                this.SetCurrentGridView();
        }

        /// <summary>Wie OrderFromSettings; danach gilt wieder die Sortierung sortedColumns.</summary>
        internal void OrderFromSettings(List<UltraGridColumn> sortedColumns)
        {
            this.OrderFromSettings();
            if (this.gridData.DisplayLayout.Bands.Count == 0)
                return;
            UltraGridBand band = this.gridData.DisplayLayout.Bands[0];
            foreach (UltraGridColumn col in sortedColumns.Where(c => band.Columns.Exists(c.Key)))
                band.SortedColumns.Add(band.Columns[col.Key], col.SortIndicator == Infragistics.Win.UltraWinGrid.SortIndicator.Descending);
        }

        /// <summary>Die Formate der Spalten der aktuellen Ansicht gelten im Grid.</summary>
        internal void SetFormats()
        {
            if (this._views == null || this._views.CurrentView == null || this._views.CurrentView.Columns == null || this.gridData.DisplayLayout.Bands.Count == 0)
                return;
            foreach (Column column in this._views.CurrentView.Columns.AllColumns)
                if (this.gridData.DisplayLayout.Bands[0].Columns.Exists(column.Key) && column.Format != null)
                    this.gridData.DisplayLayout.Bands[0].Columns[column.Key].Format = column.Format;
        }

        internal void ShowProgress()
        {
            this.ShowPleaseWait(null, true, true);
        }

        internal void HideProgress()
        {
            this.HidePleaseWait();
        }

        /// <summary>Die aktive Zeile (ohne: die erste durchgelassene) wird sichtbar aktiv, mit columnKey ihre Zelle dieser Spalte.</summary>
        internal void ShowCurrentRow(string columnKey)
        {
            UltraGridRow row = this.gridData.ActiveRow ?? this.gridData.Rows.GetFilteredInNonGroupByRows().FirstOrDefault();
            if (row == null)
                return;
            this.gridData.ActiveRow = row;
            if (columnKey != null && row.Band.Columns.Exists(columnKey))
                this.gridData.ActiveCell = row.Cells[columnKey];
        }

        /// <summary>
        /// Legt die berechneten Spalten der aktuellen Ansicht in den Daten an, rechnet sie über DataTableDynamic
        /// und bindet das Grid neu; sie stehen auch als benutzerdefinierte externe Spalten der Tabelle bereit.
        /// </summary>
        internal void CreateUserDataColumns()
        {
            DataTable table = this._dataSource as DataTable ?? ((this._dataSource as IListSource)?.GetList() as DataView)?.Table;
            View view = this._views == null ? null : this._views.CurrentView;
            if (table == null || view == null)
                return;
            if (view.Key == null)
                view.Key = this._views.CurrentViewKey;
            List<Column> calcColumns = view.Columns == null ? new List<Column>() : view.Columns.AllColumns.Where(c => c.Calc).ToList();

            ExternColumns defs = ExternColumns.GetInstance(view.Key);
            defs.Saved -= this.ExternColumns_Saved;
            defs.Saved += this.ExternColumns_Saved;
            foreach (ExternColumn def in defs.Cast<ExternColumn>().Where(d => d.IsUserDefined && !calcColumns.Exists(c => c.Key == d.Name)).ToList())
                defs.Remove(def.Name);
            foreach (Column column in calcColumns)
            {
                ExternColumn def = defs[column.Key] ?? defs.Add(new ExternColumn(column.Key) { IsUserDefined = true, ContentOrigin = ContentOriginType.Formula, DataType = DataTypes.Double });
                def.Caption = column.Caption;
                def.Formula = def.ContentFormula = column.Formula;
                this._userFormulas[column.Key] = column.Formula;
            }

            if (this._dtDynamic != null)
                this._dtDynamic.Dispose();
            this._dtDynamic = new DataTableDynamic { DataTable = table, DynamicSettings = view.DynamicSettings };
            this._dtDynamic.ShowExternColumns(view.Key);
            try
            {
                this._dtDynamic.Init();
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException(this, ex);
            }
            foreach (Column column in calcColumns)
                table.Columns[column.Key].Caption = column.Caption;

            // Neu binden: neue Spalten kommen ins Datengrid und als Textspalte ins Filtergrid.
            this.gridData.DataBind();
            if (this.gridData.DisplayLayout.Bands.Count == 0 || this._filterTable == null)
                return;
            UltraGridBand band = this.gridData.DisplayLayout.Bands[0];
            foreach (UltraGridColumn col in band.Columns)
            {
                if (!this._filterTable.Columns.Contains(col.Key))
                    this._filterTable.Columns.Add(col.Key, typeof(string));
                if (this._userFormulas.ContainsKey(col.Key))
                    col.Header.Caption = table.Columns[col.Key].Caption;
            }
            this.gridFilter.DataBind();
            this.GridColumns = this._gridColumns = new GridColumnCollection(band.Columns);
        }

        /// <summary>Die geänderten externen Spalten (Dialog UserColumn) gelten: in die Ansicht und ins Grid.</summary>
        private void ExternColumns_Saved(object sender, System.EventArgs e)
        {
            View view = this._views.CurrentView;
            BraraRio.Browser.Logic.GlobalColumns.GetInstance(view).Commit(view);
            this.SetCurrentGridView(true);
        }

        /// <summary>Die Spalten, die eine Ansicht speichert, behalten die Formeln der berechneten Spalten.</summary>
        private void KeepUserColumnFormulas(Columns columns)
        {
            string formula;
            foreach (Column column in columns.AllColumns)
                if (this._userFormulas.TryGetValue(column.Key, out formula))
                    column.Formula = formula;
        }
    }
}
