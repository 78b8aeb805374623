using System;
using System.Collections.Generic;
using System.Linq;
namespace BraraRio.DataCrownCap
{
    /// <summary>
    /// Kapselt die Eigenschaften einer DynamicColumn mit Zugriffsfunktionen
    /// </summary>
    public class DataColumnDynamic
    {
        #region Attributes
		string _name;
		string _formula;
		double _defaultValue;
		Type _resultType;
		List<string> _placeholders;
		//Liste aller DynamicColumns in die diese Spalte eingebunden ist
		//da eine Spalte nur zu einer Liste gehören kann, kann diese Variable NICHt in der ParentList liegen
		DataColumnDynamicList _parentList;
        #endregion attributes

        #region Constructors
        /// <summary>
        /// Standartkonstruktor mit folgenden default-Werten
        /// 
        /// ResultType = typeof(double)
        /// Defaultwert = 0
        /// 
        /// </summary>
        /// <param name="name">der Name der neuen Spalte, er muss eindeutig in der Liste sein</param>
        /// <param name="formula">die zu parsende Formelangabe, die in der Spalte berechnet werden soll</param>
        public DataColumnDynamic(string name, string formula)
            : this(name, formula, typeof(double), 0)
        { }


        /// <summary>
        /// Konstruktor mit frei wählbaren Werten
        /// </summary>
        /// <param name="name">der Name der neuen Spalte, er muss eindeutig in der Liste sein</param>
        /// <param name="formula">die zu parsende Formelangabe, die in der Spalte berechnet werden soll</param>
        /// <param name="resultType">der Typ in dem das Ergebnis des Parsers in die DataColumn geschrieben wird</param>
        /// <param name="defaultValue">der Wert der eingetragen wird, wenn die Formel nicht berechnet simulieren kann (zB Division durch 0)</param>
        public DataColumnDynamic(string name, string formula, Type resultType, double defaultValue)
        {
            this.Name = name;
            this.Formula = formula;
            this.ResultType = resultType;
            this.DefaultValue = defaultValue;
            this.Placeholders = MathParser.FormulaParser.GetPlaceholders(formula);
        }
        #endregion Constructors

        #region Properties
        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public string Formula
        {
            get { return _formula; }
            private set { _formula = value; }
        }

        public double DefaultValue
        {
            get { return _defaultValue; }
            private set { _defaultValue = value; }
        }

        public Type ResultType
        {
            get { return _resultType; }
            private set { _resultType = value; }
        }

        public List<string> Placeholders
        {
            get { return _placeholders; }
            private set { _placeholders = value; }


        }

        public DataColumnDynamicList ParentList
        {
            get { return _parentList; }
            set { _parentList = value; }
        }
        public bool IsCrossConflicted
        {
            // Needs ParentList set, so the column must have been added through
            // DataColumnDynamicList.Add. True when the column appears among its own dependencies.
            get {return DataTableDynamic.GetDepedencies(this.ParentList, this.Name).Contains(this.Name);}
        }
        #endregion properties


        #region Methods
        /// <summary>
        /// testet ob die Spalte die übergebene Spalte als internes Feld enthält
        /// </summary>
        /// <param name="field">das zu überprüfende Feld</param>
        /// <returns>gibt true zurück wenn das Feld enthalten ist, ansonsten false</returns>
        public bool FormulaContains(string field)
        {
            // A fresh visited list is started for every top-level check, so separate calls do not
            // share state.
            return FormulaContains(field, new List<string>(this.Placeholders));
        }
        /// <summary>
        /// Überladene FormulaContains-Methode, die benötigt wird um in Rekursion berechnen im Vorfeld zu erkennen
        /// </summary>
        /// <param name="field">das zu überprüfende Feld</param>
        /// <param name="allreadyCheckedField">bereits durch einen Rekursionsdurchlauf getestete Felder</param>
        /// <returns>gibt true zurück wenn das Feld enthalten ist, ansonsten false</returns>
        protected bool FormulaContains(string field, List<string> allreadyCheckedField)
        {

            // An empty placeholder list is filled once from the parent list's dependencies. After
            // that it is no longer refreshed.
            if (this.Placeholders.Count == 0) //dann keine Updates nötig,
                //so ist aber die dynamische Eigenschaft der Platzhalter nicht mehr gegeben
                //deswegen grillen wir doch mal einfach alle Platzhalter der durchsuchten Spalte
                this.Placeholders = DataTableDynamic.GetDepedencies(this.ParentList, this.Name);
            if (Placeholders.Contains(field))
                return true;


            //Algorithmus
            allreadyCheckedField.Add(this.Name);
            foreach (string str in this.Placeholders)
            {
                //überprüfe nur Spalten ab die nicht bereits überprüft wurden
                if (!allreadyCheckedField.Contains(str))
                {
                    //möglicherweise enthält diese Spalte selbst wieder Plathalter
                    //daher wir ihre Spalte weitere Spalten können eine Compilierung verhindern
                    DataColumnDynamic checkedCol = this.ParentList[this.ParentList.FindIndex(aa => aa.Name == str)];
                    // This goes through the public overload, so each nested check begins with its
                    // own visited list.
                    if (checkedCol.FormulaContains(field))
                        return true;

                    //checkedCol ist bereits abgearbeitet
                    allreadyCheckedField.Add(checkedCol.Name);

                }
                //Algorithmus Ende

            }
           
            return false;
        }
        #endregion methods
    }
}
