using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
    /// <summary>
    /// Spalte einer Ansicht (View): Schlüssel, Überschrift und Datentyp der Spalte, wie sie mit der
    /// Ansicht gespeichert wird.
    /// </summary>
    public class Column
    {
        /// <summary>Horizontale Ausrichtung des Zelleninhalts.</summary>
        public enum Alignments
        {
            Near,
            Center,
            Far,
            Right
        }

        public Column(string key, string caption, DataTypes dataType)
        {
            this.Key = key;
            this.Caption = caption;
            this.DataType = dataType;
        }

        public string Key { get; set; }
        public string Caption { get; set; }
        public DataTypes DataType { get; set; }

        /// <summary>Layout der Spalte in der Ansicht: Position, Breite, ausgeblendet, Filtertext, Format.</summary>
        public int Position { get; set; }
        public int Width { get; set; }
        public bool Hidden { get; set; }
        public string Filter { get; set; } = "";
        public string Format { get; set; }

        /// <summary>Sortierung: Richtung und Stelle unter den sortierten Spalten (-1: unsortiert).</summary>
        public SortIndicator SortIndicator { get; set; }
        public int SortIndex { get; set; } = -1;

        /// <summary>Die bedingten Formatierungen der Spalte, in ihrer Reihenfolge.</summary>
        public ConditionalFormats ConditionalFormats { get; set; } = new ConditionalFormats();

        /// <summary>Die Zusammenfassungen der Spalte als Zusammenfassungstext (SummaryFooter).</summary>
        public string Summaries { get; set; }

        /// <summary>Formel einer berechneten Spalte über [[Spalte]] (null: Spalte der Datenquelle).</summary>
        public string Formula { get; set; }

        /// <summary>True für eine berechnete Spalte (sie hat eine Formel).</summary>
        public bool Calc
        {
            get { return !string.IsNullOrEmpty(this.Formula); }
        }

        /// <summary>True für Zahlen (Int, Double, Currency).</summary>
        public bool IsNumber
        {
            get { return this.DataType == DataTypes.Int || this.DataType == DataTypes.Double || this.DataType == DataTypes.Currency; }
        }
    }

    /// <summary>
    /// Die Spalten einer Ansicht, und die Spalten des Grids, in dem die Ansicht angezeigt wird
    /// (Columns); die Indexer liefern die Spalte des Grids.
    /// </summary>
    public class Columns
    {
        public Columns()
        {
            this.AllColumns = new List<Column>();
        }

        /// <summary>Die Spalten der Ansicht.</summary>
        public List<Column> AllColumns { get; private set; }

        /// <summary>Die Spalten des Grids, in dem die Ansicht angezeigt wird (null, solange keines).</summary>
        public ColumnsCollection GridColumns { get; set; }

        public int Count
        {
            get { return this.AllColumns.Count; }
        }

        public UltraGridColumn this[string key]
        {
            get { return this.GridColumns == null ? null : this.GridColumns[key]; }
        }

        public UltraGridColumn this[int index]
        {
            get { return this.GridColumns == null ? null : this.GridColumns[index]; }
        }

        public void Add(Column column)
        {
            this.AllColumns.Add(column);
        }

        public void Clear()
        {
            this.AllColumns.Clear();
        }

        /// <summary>Setzt die Ansicht auf die Standardspalten zurück: sie hält dann keine eigenen Spalten.</summary>
        public void Reset()
        {
            this.AllColumns.Clear();
        }
    }
}
