using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;


namespace BraraRio.Browser
{
  /// <summary>
  /// Per-column settings, including an optional formula that refers to fields as {name}.
  /// </summary>
  internal class GlobalColumnSettings
  {
    private string _formula;
    private GlobalSettings _parent;
    private string _colName;
    private DataGrid.PermissionLevels _permission;
    private bool _isFormulaField;
    private bool _isUserDefinedField;
    private string _formulaPublicName;
    private DataTypes _formulaResultDataType;

    public GlobalColumnSettings(string column, GlobalSettings parent)
    {
      this.ColName = column;
      this._parent = parent;
    }

    public string ColName
    {
      get
      {
        return this._colName;
      }
      private set
      {
        this._colName = value;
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

    public string Formula
    {
      get
      {
        return this._formula;
      }
      set
      {
        this._formula = value;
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

    public eFormat Format { get; set; }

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
      if (this._formula == null)
        return false;
      List<string> stringList = new List<string>();
      foreach (GlobalColumnSettings formulaColumn in this._parent.FormulaColumns)
        stringList.Add(formulaColumn.ColName);
      // Captures the text between braces; for example "{A}+{B}" gives A and B, and "{}" gives an
      // empty match, which is skipped.
      MatchCollection matchCollection = new Regex("\\{([^\\}]*)\\}").Matches(this._formula);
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
