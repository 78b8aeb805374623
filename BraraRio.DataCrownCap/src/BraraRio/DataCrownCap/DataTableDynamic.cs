using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BraraRio.DataAccessLayer;
using BraraRio.SysShared;
using BraraRio.Debug;
using MathParser;
using MathParser.Functions;
using MathParser.HelperFunctions;
using MathParser.Implementations;
using MathParser.InOut;

namespace BraraRio.DataCrownCap
{
    /// <summary>
    /// kapselt eine DataTable mit der Fähigkeit dynamische Spalten zu unterstützen
    /// Sobald die DataTable auf disposed geht wird das Objekt ebenfalls disposed
    /// (wichtig, da sonst Eventhandler, die beim Verändern der DateTable angemeldet wurden, extra wieder abgemeldet werden müssten)
    /// </summary>
    public class DataTableDynamic : IDisposable
    {
        #region attributes
        /// <summary>
        /// _fps holds each column's parsed formula once it is built. Later TestCalculation calls for
        /// that column reuse it.
        /// </summary>
        DataTable _dt;
        DataColumnDynamicList _listDynColumn;
        Dictionary<string, MathParser.FormulaParser> _fps = new Dictionary<string, MathParser.FormulaParser>();
        #endregion attributes


        #region Constructors
        /// <summary>
        /// Standartkonstruktor  
        /// Initialisiert die DynColumns des Objektes
        /// </summary>
        /// <param name="dt">die zu kapselnde DataTable, sie ist dann als dt.ParentDynTable in den einzelnen Dynamic Column vorhanden</param>
        public DataTableDynamic(DataTable dt)
            : this(dt, null)
        { }
        /// <summary>
        /// A null listDynColumn starts an empty list. One column is then added per entry of
        /// Function.AllFunctions, and every row is computed at once.
        /// </summary>
        public DataTableDynamic(DataTable dt, DataColumnDynamicList listDynColumn)
        {
            if (listDynColumn == null)
                _listDynColumn = new DataColumnDynamicList();
            else
                _listDynColumn = listDynColumn;

            _dt = dt;
            // The handlers are attached only when dt is set. DoWork still reads _dt.Rows, so a
            // null dt throws at the end of construction.
            if (_dt != null)
            {
                _listDynColumn.ForEach(AddDataColumn);
                _dt.ColumnChanged += new DataColumnChangeEventHandler(_dt_ColumnChanged);
                _dt.Disposed += new EventHandler(_dt_Disposed);
            }

            this.Init();
        }

        /// <summary>
        /// Konstruktor ohne Tabelle: DataTable und DynamicSettings werden danach gesetzt,
        /// ShowExternColumns übernimmt die Formelspalten einer Tabelle und Init berechnet sie.
        /// </summary>
        public DataTableDynamic()
        {
            _listDynColumn = new DataColumnDynamicList();
        }
        #endregion Constructors        

        /// <summary>
        /// Je Funktion von Function.AllFunctions eine Spalte (einmal), dann werden alle Zeilen berechnet.
        /// </summary>
        public void Init()
        {
            foreach (Function fct in Function.AllFunctions)
            {
                // Each column is named after the equation, with the formula "#" plus that
                // equation. The result type is double and the default is 0.
                if (!_listDynColumn.Exists(c => c.Name == fct.Equation))
                    this.AddDynColumn(fct.Equation, "#" + fct.Equation, typeof(double), 0);
            }
            this.DoWork();
        }

        /// <summary>
        /// Die Formelspalten je Tabelle (Alias), aus denen ShowExternColumns die einer Tabelle übernimmt.
        /// </summary>
        public Dictionary<string, DataColumnDynamicList> DynamicSettings { get; set; }

        /// <summary>
        /// Übernimmt die Formelspalten der Tabelle alias aus DynamicSettings, die noch fehlen, und legt
        /// ihre Spalten in der DataTable an; berechnet werden sie mit Init.
        /// </summary>
        public void ShowExternColumns(string alias)
        {
            DataColumnDynamicList settings;
            if (this.DynamicSettings == null || alias == null || !this.DynamicSettings.TryGetValue(alias, out settings))
                return;
            foreach (DataColumnDynamic col in settings)
                if (!_listDynColumn.Exists(c => c.Name == col.Name))
                    this.AddDynColumn(col.Name, col.Formula, col.ResultType, col.DefaultValue);
        }

        /// <summary>
        /// Diese Funktion berechnet alle möglichen Formeln der DynamicColumn
        /// 
        /// Sie ist wichtig, damit die Formeln wie in Excel abhängig von der aktuellen Reihenfolge berechnet werden
        /// </summary>
        public void DoWork()
        {
            //read all Dynamic Columns
            foreach (DataRow row in _dt.Rows)
            {
                // Columns are computed in list order within each row, so a column sees values
                // already written by columns earlier in the list.
                foreach (DataColumnDynamic col in this.DynamicColumns)
                {
                    int result = this.CalculateDynCol(row, col) ? 1 : -1;
                }
            }
        }


        /// <summary>
        /// ermittelt den neuen Wert und speichert diesen in die entsprechende Spalte einer dataRow
        /// </summary>
        /// <param name="row">die DataRow, in den der Wert gespeichert werden soll</param>
        /// <param name="col">die DynamicColumn, welche die zugehörige Formelangabe enthält</param>
        /// <returns>gibt true zurück wenn der Wert gespeichert wurde, im Fehlerfall false</returns>
        public bool CalculateDynCol(DataRow row, DataColumnDynamic col)
        {
            // The value is written to the DataColumn of the dynamic column's Name (its caption may differ).
            string colName = col.Name;
            double result;
            try
            {

                result = TestCalculation(row, col);
            }
            catch (Exception ex)
            {

                DaLayException newEx = new DaLayException("Exception Occured when Calculating FormulaParserAlgorithm",
                    DalExceptionType.FunctionCallFailed,
                    new ClassNameS(ClassName.DataTableDyn, "CalculateDynCol"), ex);
                throw newEx;
            }
            // The value is stored only when the DataColumn type equals ResultType exactly.
            // Otherwise the row is left untouched and false is returned.
            if (row.Table.Columns[col.Name].DataType == col.ResultType)
            {
                row.SetField(colName, result);
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// errechnet den Wert nach der in der DynamicColumn gespeicherten Formel, es wird allerdings kein Wert in der Tabelle gespeichert
        /// </summary>
        /// <param name="row">die DataRow, in der die Werte der einzelnen Spalten ermittelt werden</param>
        /// <param name="col">die DynamicColumn, welche die zugehörige Formelangabe enthält</param>
        /// <returns>gibt den errechneten Wert zurück</returns>
        public double TestCalculation(DataRow row, DataColumnDynamic col)
        {
            double result;
            MathParser.FormulaParser _fp;
            _fps.TryGetValue(col.Name, out _fp);
            try
            {

                //evaluate each formula only once for overall performance reasons
                if (_fp == null)
                {
                    _fp = new FormulaParserMultiplicative();
                    try
                    {
                        _fp.readFormula(col.Formula, this);
                    }
                    catch (UnknownVariableException uvex)
                    {
                        // An unknown variable is retried only if it names a dynamic column that
                        // depends on this one; otherwise the exception propagates. The parsers are
                        // tried in order: additive, then multiplicative reverse, then additive
                        // reverse. The last one's exception propagates.
                        bool retried = false;
                        foreach (var name in this.DynamicColumns)
                        {
                            if (name.Name == uvex.VarName)
                            {
                                if (DataTableDynamic.GetDepedencies((this.DynamicColumns), col.Name).Contains(name.Name))
                                {
                                    retried = true;
                                    //recursive column dependencies naviating here
                                    _fp = new FormulaParserAdditive();
                                    try
                                    {
                                        _fp.readFormula(col.Formula, this);
                                        break;
                                    }
                                    catch(SecondPassOperatorException)
                                    {
                                        _fp = new FormulaParserOnlyMultiplicativeReverse();
                                        try
                                        {
                                            _fp.readFormula(col.Formula, this);
                                            break;
                                        }
                                        catch (SecondPassOperatorException)
                                        {
                                            _fp = new FormulaParserOnlyAdditiveReverse();
                                            _fp.readFormula(col.Formula, this);
                                        }
                                            
                                    }
                                    
                                }
                            }
                        }
                        if (!retried)
                            throw;

                    }
                    catch (Exception ex)
                    {
                        // Any other read failure is wrapped as recoverable, then wrapped again by
                        // the outer catch below.
                        DynamicModulException newEx = new DynamicModulException(MessageSeverity.RECOVERABLE, ExceptionType.FunctionCallFailed, ClassName.DataTableDyn, "CalculateDynCol", ex);
                        throw newEx;
                    }
                    _fps[col.Name] = _fp;
                }
                //Manipulation of values in datafield needs to be done every run...
                result = _fp.result(row);
            }
            catch (Exception ex)
            {

                DaLayException newEx = new DaLayException("Exception Occured when Calculating FormulaParserAlgorithm",
                    DalExceptionType.FunctionCallFailed,
                    new ClassNameS(ClassName.DataTableDyn, "CalculateDynCol"), ex);
                throw newEx;
            }
            return result;
        }



        #region properties
        /// <summary>
        /// die gekapselte DataTable
        /// </summary>
        public DataTable DataTable
        {
            get { return _dt; }
            set
            {
                // Die Handler der bisherigen Tabelle werden gelöst, die neue bekommt die Spalten der Liste.
                this.Dispose();
                _dt = value;
                if (_dt != null)
                {
                    _listDynColumn.ForEach(AddDataColumn);
                    _dt.ColumnChanged += new DataColumnChangeEventHandler(_dt_ColumnChanged);
                    _dt.Disposed += new EventHandler(_dt_Disposed);
                }
            }
        }
        /// <summary>
        /// ermöglicht den schreibenden und lesenden Zugriff auf die Liste aller DynamicColumns
        /// </summary>
        public DataColumnDynamicList DynamicColumns
        {
            get 
            { 
                return _listDynColumn; 
            }
        }
        #endregion properties

        #region methods

        /// <summary>
        /// erstellt eine neue DynamicColumn und fügt sie an das Ende der Liste ein
        /// </summary>
        /// <param name="name">der Name der neuen Spalte</param>
        /// <param name="formula">die entsprechende Formelangabe</param>
        public void AddDynColumn(string name, string formula)
        {
            DataColumnDynamic DynCol = new DataColumnDynamic(name, formula);
            _listDynColumn.Add(DynCol);
            AddDataColumn(DynCol);
        }
        /// <summary>
        /// erstellt eine neue DynamicColumn und fügt sie an das Ende der Liste ein
        /// </summary>
        /// <param name="name">der Name der neuen Spalte</param>
        /// <param name="formula">die entsprechende Formelangabe</param>
        /// <param name="resultType"> der Datentyp, welcher der Spalte zugewiesen wird</param>
        /// <param name="defaultValue"> der Default-Wert, welcher der Spalte zugewiesen wird</param>
        public void AddDynColumn(string name, string formula, Type resultType, double defaultValue)
        {
            DataColumnDynamic DynCol = new DataColumnDynamic(name, formula, resultType, defaultValue);
            _listDynColumn.Add(DynCol);
            AddDataColumn(DynCol);
        }

        /// <summary>
        /// legt die Spalte der DynamicColumn in der DataTable an, falls sie dort noch fehlt
        /// </summary>
        private void AddDataColumn(DataColumnDynamic col)
        {
            if (!_dt.Columns.Contains(col.Name))
                _dt.Columns.Add(new DataColumn(col.Name, col.ResultType) { DefaultValue = System.Convert.ChangeType(col.DefaultValue, col.ResultType) });
        }



		/// <summary>
        /// ermittelt die Abhängigkeiten der enthaltenen Spalten bezüglich der übergebenen Spalte
        /// </summary>
        /// <param name="name">der Name der Spalte, deren Abhängigkeiten ermittelt werden sollen</param>
        /// <returns>gibt eine Liste aller abhängigen Spalten zurück</returns>
        public List<string> GetDepedencies(string name)
        {
            return GetDepedencies(_listDynColumn, name);
        }

        /// <summary>
        /// ermittelt die Abhängigkeiten der übergebene Liste bezüglich einer Spalten
        /// </summary>
        /// <param name="cols">die Liste, welche durchlaufen werden soll</param>
        /// <param name="name">der Name der Spalte, deren Abhängigkeiten ermittelt werden sollen</param>
        /// <returns>gibt eine Liste aller abhängigen Spalten zurück</returns>
        public static List<string> GetDepedencies(List<DataColumnDynamic> cols, string name)
        {
            // Dependency here is symmetric: a column is listed if its formula contains the named
            // column, or the named column's formula contains it. The named column appears too when
            // its formula refers to itself.
            List<string> allDependedFields = new List<string>();

            var dynCol = from c in cols where c.Name == name select c;
            // An unknown name throws a non-recoverable exception. If names repeat, only the first
            // match is used.
            if (dynCol.Count() == 0)
                throw new DynamicModulException(MessageSeverity.NON_RECOVERABLE, ExceptionType.PreConditionFailed, ClassName.DataTableDyn, "GetDependencies", "the dynamic Column " + name + " doesn't exist");
            DataColumnDynamic col = dynCol.ElementAt(0);
            foreach (DataColumnDynamic dataCol in cols)
            {
                if (dataCol.FormulaContains(col.Name) || col.FormulaContains(dataCol.Name))
                    allDependedFields.Add(dataCol.Name);
            }
            return allDependedFields;
        }
        /// <summary>
        /// Ändert sich ein Wert, der keine DynamicColumn ist, werden die DynamicColumns der Zeile neu berechnet.
        /// </summary>
        private void _dt_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (_listDynColumn.Exists(c => c.Name == e.Column.ColumnName)) return;
            foreach (DataColumnDynamic col in this.DynamicColumns)
                this.CalculateDynCol(e.Row, col);
        }
        /// <summary>
        /// Disposing the wrapped table disposes this wrapper as well.
        /// </summary>
        private void _dt_Disposed(object sender, EventArgs e)
        {
            this.Dispose();
        }
        public void Dispose()
        {
            if (_dt == null) return;
            _dt.ColumnChanged -= _dt_ColumnChanged;
            _dt.Disposed -= _dt_Disposed;
        }
        #endregion methods
    }







        
}
