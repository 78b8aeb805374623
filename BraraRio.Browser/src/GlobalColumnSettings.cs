using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;


namespace BraraRio.Browser
{
  /// <summary>
  /// Per-column settings, including an optional formula that refers to fields as [[name]].
  /// </summary>
  internal class GlobalColumnSettings : Column
  {
    private GlobalSettings _parent;
    private DataGrid.PermissionLevels _permission;
    private bool _isFormulaField;
    private bool _isUserDefinedField;
    private string _formulaPublicName;
    private DataTypes _formulaResultDataType;

    public GlobalColumnSettings(string column, GlobalSettings parent) : base(column, null, DataTypes.NotSet)
    {
      this.ColName = column;
      this._parent = parent;
    }

    /// <summary>Neue Einstellungen (externe Spalte, noch ohne Namen).</summary>
    public GlobalColumnSettings() : this(null, null)
    {
    }

    /// <summary>
    /// Die Einstellungen einer Spalte der Ansicht oder einer externen Spalte; eine Spalte mit Formel ist
    /// vom Typ Calc, jede andere External.
    /// </summary>
    public GlobalColumnSettings(Column column) : this(column.Key, null)
    {
      this.Source = column;
      this.Caption = column.Caption;
      this.DataType = column.DataType;
      this.Formula = column.Formula;
      this.Type = column.Calc ? ColumnType.Calc : ColumnType.External;
    }

    /// <summary>Art der Spalte in der Ansicht.</summary>
    public enum ColumnType
    {
      External,
      Calc,
      Summary,
      Self,
      Search
    }

    public ColumnType Type { get; set; }

    /// <summary>Die Spalte, aus der die Einstellungen stammen (null bei neuen).</summary>
    public Column Source { get; private set; }

    /// <summary>Berechnete Spalte: gleichbedeutend mit dem Typ Calc.</summary>
    public new bool Calc
    {
      get { return this.Type == ColumnType.Calc; }
      set { this.Type = value ? ColumnType.Calc : (this.Type == ColumnType.Calc ? ColumnType.External : this.Type); }
    }

    /// <summary>Der Anzeigename (interne Name) der Spalte, wenn er vom Alias (Key) abweicht.</summary>
    public string DisplayMember { get; set; }

    /// <summary>Der Name der Spalte im Grid: der Anzeigename, sonst der Alias (Key).</summary>
    public string AliasOrDisplayMember
    {
      get { return this.DisplayMember ?? this.Key; }
      set { this.DisplayMember = value; }
    }

    /// <summary>Der gewählte Eintrag der Berechtigungen im Dialog (-1: keiner).</summary>
    public int PermissionLevelIndex { get; set; } = -1;

    /// <summary>Der Text des gewählten Ausgabeformats der Berechnung.</summary>
    public string OutputFormat { get; set; }

    public string GetFormula()
    {
      return this.Formula ?? "";
    }

    /// <summary>
    /// Eine Überschrift, die noch mit dem Namen der Spalte davor übernommen wurde ("Name.Überschrift"),
    /// verliert diesen Teil.
    /// </summary>
    public void RemoveDetailAliasFromCaption()
    {
      string prefix = this.AliasOrDisplayMember + ".";
      if (this.AliasOrDisplayMember != null && this.Caption != null && this.Caption.StartsWith(prefix))
        this.Caption = this.Caption.Substring(prefix.Length);
    }

    public string ColName
    {
      get
      {
        return this.Key;
      }
      private set
      {
        this.Key = value;
      }
    }

    public DataGrid.PermissionLevels Permission
    {
      get
      {
        return this._permission;
      }
      set
      {
        this._permission = value;
      }
    }

    public bool IsFormulaField
    {
      get
      {
        return this._isFormulaField;
      }
      private set
      {
        this._isFormulaField = value;
      }
    }

    public bool IsUserDefinedField
    {
      get
      {
        return this._isUserDefinedField;
      }
      set
      {
        this._isUserDefinedField = value;
      }
    }

    public string FormulaPublicName
    {
      get
      {
        return this._formulaPublicName;
      }
      set
      {
        this._formulaPublicName = value;
      }
    }

    public DataTypes FormulaResultDataType
    {
      get
      {
        return this._formulaResultDataType;
      }
      set
      {
        this._formulaResultDataType = value;
      }
    }

    /// <summary>Darstellung der Spalte: normal oder als Formelspalte formatiert.</summary>
    public enum eFormat
    {
      normal,
      formula
    }

    public new eFormat Format { get; set; }

    /// <summary>Zahlenformat der Spalte.</summary>
    public System.Globalization.NumberFormatInfo Settings { get; set; }

    public object Clone()
    {
      var clone = (GlobalColumnSettings)this.MemberwiseClone();
      if (this.Settings != null)
        clone.Settings = (System.Globalization.NumberFormatInfo)this.Settings.Clone();
      return clone;
    }

    internal bool FormulaContains(string field)
    {
      return this.FormulaContains(field, new List<string>());
    }

    /// <summary>
    /// Returns true if the formula refers to the field directly, or through other formula fields it
    /// uses. Fields already visited are skipped, so formulas that refer to each other in a cycle do
    /// not recurse forever.
    /// </summary>
    private bool FormulaContains(string field, List<string> allreadyCheckedField)
    {
      if (this.Formula == null)
        return false;
      List<string> stringList = new List<string>();
      foreach (GlobalColumnSettings formulaColumn in this._parent.FormulaColumns)
        stringList.Add(formulaColumn.ColName);
      // Captures the column tokens of the formula; for example "[[A]]+[[B]]" gives A and B, and
      // "[[]]" gives an empty match, which is skipped.
      MatchCollection matchCollection = new Regex("\\[\\[([^\\]]*)\\]\\]").Matches(this.Formula);
      for (int index = 0; index < matchCollection.Count; ++index)
      {
        string group = matchCollection[index].Groups[1].Value;
        if (group != null && !(group == string.Empty))
        {
          if (group == field)
            return true;
          if (stringList.Contains(group))
          {
            if (allreadyCheckedField.Contains(group))
              continue;
            allreadyCheckedField.Add(group);
            if (this._parent.GetColSettings(group).FormulaContains(field, allreadyCheckedField))
              return true;
          }
        }
      }
      return false;
    }
  }
}
