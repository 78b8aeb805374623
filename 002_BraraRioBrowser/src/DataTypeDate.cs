using System;
using System.Collections;
using BraraRio.CtrlLib;

namespace BraraRio.Browser
{
  /// <summary>
  /// Class for type Date
  /// </summary>
  internal class DataTypeDate : IDataTypeHandler
  {
    #region Members

    private string _filter;
    private string _lastFilter;
    /// <summary>
    /// Tooltip builder field; the constructor shown does not assign it.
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
    /// Always true, whatever has been entered.
    /// </summary>
    public bool FilterChanged { get { return (true); } }

    /// <summary>
    /// Method to clear the Filter
    /// </summary>
    public void FilterClear()
    {
    }

    /// <summary>
    /// Format-depending filter condition
    /// </summary>
    /// <param name="field">value field</param>
    /// <param name="curFormat">Current format-string</param>
    /// <returns>Filter condition for SQL</returns>
    public string FilterCondition(string field, string curFormat)
    {
      return (null);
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
      return (null);
    }

    /// <summary>
    /// Status formattable
    /// </summary>
    public bool FormatAvailable { get { return (true); } }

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
    public bool FilterSet { get { return (true); } }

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
      return (null);
    }
    #endregion

    #region Methods

    /// <summary>
    /// Standardize input date
    /// </summary>
    /// <param name="inputText">string date</param>
    private string GetInputDate(string inputText)
    {
      return (null);
    }

    /// <summary>
    /// Gets the Filter-Range-String for SPs
    /// </summary>
    /// <param name="field">SQL-Column</param>
    /// <param name="dateStart">Start-Date</param>
    /// <param name="dateEnd">End-Date</param>
    private string GetFilterRange(string field, DateTime dateStart, DateTime dateEnd)
    {
      return (null);
    }

    /// <summary>
    /// Regular expressions
    /// </summary>
    private static string RegEx(string value, string pattern)
    {
      return (null);
    }

    /// <summary>
    /// Turns a date filter expression into a start and end point. Without a "-" it is read as one
    /// date, and the range covers that whole day. DateTime.Parse follows the current culture and
    /// throws on text it cannot read. A null expression throws on Contains.
    /// </summary>
    private static void parseDateExpression(string dateExpression, out DateTime von, out DateTime bis)
    {
      if (!dateExpression.Contains("-"))
      {
        // Es wurde nur ein Datum angegeben. Erstelle einen Bereich von Datum bis Datum + 1 Tag.
        von = DateTime.Parse(dateExpression);
        // The end is the start plus one day. A plain date parses to midnight, so "d" becomes d
        // 00:00 to (d+1) 00:00. This spans exactly one calendar day when the end is used as
        // exclusive.
        bis = von.AddDays(1);
      }
      else
      {
        // The expression is split on each character of the string that RegEx returns, not on the
        // string as a whole. The pattern matches a digit, an optional space, "-", an optional
        // space and another digit, so "-" is what marks a range.
        string[] s1 = dateExpression.Split(RegEx(dateExpression, @"(\d-\d)|(\d\s-\d)|(\d-\s\d)|(\d\s-\s\d)").ToCharArray());

        // Index 1 must hold the keyword "TO", compared after trimming and upper-casing, so "to"
        // and " To " also pass. Fewer than two parts throws IndexOutOfRangeException before this
        // check runs. Any other keyword throws the message below, which quotes the part it
        // received.
        if (s1[1].Trim().ToUpper() != "TO")
          throw new Exception("received string is not valid [" + s1[1] + "]");

        // Part 0 is the start and part 2 is the end. Fewer than three parts throws here. The end
        // is not checked to be later than the start, and it is not shifted by a day the way a
        // single date is.
        von = DateTime.Parse(s1[0]);
        bis = DateTime.Parse(s1[2]);
      }
    }

    /// <summary>
    /// Returns null for every input, whatever filterIsComplete is set to.
    /// </summary>
    private static string cleanDateExpression(string dateExpression, bool filterIsComplete)
    {
      return null;
    }
    #endregion

    #region Constructor
    /// <summary>
    /// constructor
    /// </summary>
    public DataTypeDate(ToolTipHHBuilder ttBuilder)
    {
    }
    #endregion

    /// <summary>
    /// Dates request no help topic.
    /// </summary>
    public  HelpRequestEventArgs.HelpRequests HelpRequestID  { get { return (HelpRequestEventArgs.HelpRequests.None); } }
} // class DataTypeDate

}
