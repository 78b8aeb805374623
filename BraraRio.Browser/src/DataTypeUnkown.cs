using System;
using System.Collections;
using BraraRio.CtrlLib;

namespace BraraRio.Browser
{
  /// <summary>
  /// Standard values for undefined data-types ("unbound", etc.)
  /// </summary>
  internal class DataTypeUnkown : IDataTypeHandler
  {
    #region Members

    private string _filter;
    /// <summary>
    /// The constructor shown leaves it unassigned, so it stays null.
    /// </summary>
    private ToolTipHHBuilder _ttBuilder;
    #endregion

    #region Properties

    /// <summary>
    /// Gets Default column alignment if value is NOT set via formatstring
    /// </summary>
    public Column.Alignments DefaultAlignment { get { return Column.Alignments.Near; } }

    /// <summary>
    /// Gets Default column formatstring if value is NOT set via formatstring
    /// </summary>
    public string DefaultFormat { get { return null; } }

    /// <summary>
    /// status filterable
    /// </summary>
    public bool FilterAvailable { get { return (true); } }

     /// <summary>
     /// Always reports true, so callers always see the filter as changed.
     /// </summary>
     public bool FilterChanged { get { return (true); } }

    /// <summary>
    /// Method to clear the Filter
    /// </summary>
    public void FilterClear()
    {
      _filter = null;
    }

    /// <summary>
    /// Format-depending filter condition
    /// </summary>
    /// <param name="field">value field</param>
    /// <param name="curFormat">Current format-string</param>
    /// <returns>Filter condition for SQL</returns>
    public string FilterCondition(string field, string curFormat)
    {
      // Ohne bekannten Typ: jedes Segment ist ein Wert (gleich) oder ein Bereich von-bis.
      return string.IsNullOrEmpty(_filter) ? null : FilterHelpers.DataTypeNumericCondition(field, _filter);
    }

    /// <summary>
    /// Gets the Filter Tooltip
    /// </summary>
    public string FilterTooltip
    {
      get
      {
        return (null);
      }
    }

    /// <summary>
    /// Validates the input text on correct format
    /// </summary>
    /// <param name="inputText">input text</param>
    /// <param name="curFormat">Current format-string</param>
    /// <returns>Error message; otherwise NULL</returns>
    public string FilterValidate(string inputText, string curFormat)
    {
      // Null means "no error", so every input text is accepted, without the characters the filter can't take.
      _filter = string.IsNullOrEmpty(inputText) ? null : FilterHelpers.DataTypeFilterValidate(inputText);
      return (null);
    }

    /// <summary>
    /// Status formattable
    /// </summary>
    public bool FormatAvailable { get { return (true); } }

    /// <summary>
    /// Name des Datentyps in Dialogtiteln.
    /// </summary>
    public string Caption { get { return "Unbekannt"; } }

    /// <summary>
    /// Gets Format-String 
    /// </summary>
    public string FormatText { get { return (null); } }

    /// <summary>
    /// Gets Format Tooltip
    /// </summary>
    public string FormatTooltip { get { return (null); } }

    /// <summary>
    /// Gets Value for Format
    /// </summary>
    public object FormatValue { get { return (null); } }

    /// <summary>
    /// Gets the format list
    /// </summary>
    public ArrayList FormatValues { get { return (null); } }

    /// <summary>
    /// Actualy not used
    /// </summary>
    public string GetFormatDisplayText(string formatText, ref string error)
    {
      return (null);
    }

    /// <summary>
    /// Gets the status of sortable
    /// </summary>
    public bool SortAvailable { get { return (true); } }

    /// <summary>
    /// Gets wether the filter is really filled
    /// </summary>
    public bool FilterSet { get { return !string.IsNullOrEmpty(_filter); } }

    /// <summary>
    /// Status Summable
    /// </summary>
    public bool SummaryAvailable { get { return (true); } }

    /// <summary>
    /// Gets the Summary-Text
    /// </summary>
    public string SummaryText
    {
      get
      {
        return (null);
      }
    }

    /// <summary>
    /// Gets the Summary-Examples
    /// </summary>
    public ArrayList SummaryExamples
    {
      get
      {
        return (null);
      }
    }

    /// <summary>
    /// Gets the Summary-Values for display
    /// </summary>
    public ArrayList SummaryValues
    {
      get
      {
        return (null);
      }
    }

    /// <summary>
    /// Actualy not used
    /// </summary>
    public string GetSummaryDisplayText(string summaryText)
    {
      return (null);
    }

    /// <summary>
    /// Gets Format-String 
    /// </summary>
    public string GetSummaryFormatString(string summaryText, string curFormat)
    {
      // Returns null whatever summary text and format are passed in.
      return (null);
    }

    #endregion
   
    #region Constructor
    /// <summary>
    /// constructor
    /// </summary>
    public DataTypeUnkown(ToolTipHHBuilder ttBuilder)
    {
    }
    #endregion

    /// <summary>
    /// No help topic is requested for unknown types.
    /// </summary>
    public HelpRequestEventArgs.HelpRequests HelpRequestID { get { return (HelpRequestEventArgs.HelpRequests.None); } }
  } // class DataTypeUnkown
}
