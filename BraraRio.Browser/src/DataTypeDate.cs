using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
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
      if (string.IsNullOrEmpty(_filter))
        return (null);
      string special = FilterHelpers.DataTypeNullFilter(field, _filter);
      if (special != null)
        return string.Format(special, field);
      // Segmente (;) mit OR: ein Datum ist der ganze Tag, "von-bis" der Bereich.
      List<string> conditions = new List<string>();
      foreach (string segment in FilterHelpers.DataTypeSegments(_filter, FilterHelpers.DELIMITERSEGMENT))
      {
        DateTime von, bis;
        parseDateExpression(cleanDateExpression(segment, true), out von, out bis);
        conditions.Add(this.GetFilterRange(field, von, bis));
      }
      return conditions.Count == 0 ? null : "(" + string.Join(" OR ", conditions) + ")";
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
      _filter = null;
      if (string.IsNullOrEmpty(inputText))
        return (null);
      if (FilterHelpers.DataTypeNullFilter("", inputText) == null)
      {
        string[] segments = FilterHelpers.DataTypeSegments(inputText, FilterHelpers.DELIMITERSEGMENT);
        if (segments.Length == 0)
          return "Kein Datum: " + inputText;
        foreach (string segment in segments)
        {
          try
          {
            DateTime von, bis;
            parseDateExpression(cleanDateExpression(segment, true), out von, out bis);
          }
          catch (Exception)
          {
            return "Kein Datum: " + segment;
          }
        }
      }
      _filter = inputText;
      return (null);
    }

    /// <summary>
    /// Status formattable
    /// </summary>
    public bool FormatAvailable { get { return (true); } }

    /// <summary>
    /// Name des Datentyps in Dialogtiteln.
    /// </summary>
    public string Caption { get { return "Datum"; } }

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
      // "T" oder "T.M" wird um Monat und Jahr von heute ergänzt.
      string[] parts = inputText.Trim().TrimEnd(FilterHelpers.DELIMITERDATE).Split(FilterHelpers.DELIMITERDATE);
      DateTime today = DateTime.Today;
      if (parts.Length == 1)
        return parts[0] + FilterHelpers.DELIMITERDATE + today.Month + FilterHelpers.DELIMITERDATE + today.Year;
      if (parts.Length == 2)
        return parts[0] + FilterHelpers.DELIMITERDATE + parts[1] + FilterHelpers.DELIMITERDATE + today.Year;
      return string.Join(FilterHelpers.DELIMITERDATE.ToString(), parts);
    }

    /// <summary>
    /// Gets the Filter-Range-String for SPs
    /// </summary>
    /// <param name="field">SQL-Column</param>
    /// <param name="dateStart">Start-Date</param>
    /// <param name="dateEnd">End-Date</param>
    private string GetFilterRange(string field, DateTime dateStart, DateTime dateEnd)
    {
      return "(" + field + " >= " + FilterHelpers.SQLFilterDate(dateStart) + " AND " + field + " < " + FilterHelpers.SQLFilterDate(dateEnd) + ")";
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
        // The "-" between two digits (blanks allowed) marks the range; it must split the
        // expression into exactly a start and an end, or the message below quotes the expression.
        string[] bounds = Regex.Split(dateExpression, @"(?<=\d)\s*-\s*(?=\d)");
        if (bounds.Length != 2)
          throw new Exception("received string is not valid [" + dateExpression + "]");

        // Part 0 is the start and part 1 is the end. The end is not checked to be later than the
        // start; like a single date it is shifted by a day, so its whole day is in the range.
        von = DateTime.Parse(bounds[0]);
        bis = DateTime.Parse(bounds[1]).AddDays(1);
      }
    }

    /// <summary>
    /// Removes the blanks around the range "-"; with filterIsComplete each date is completed by GetInputDate.
    /// </summary>
    private string cleanDateExpression(string dateExpression, bool filterIsComplete)
    {
      string[] dates = Regex.Split(dateExpression.Trim(), @"\s*-\s*");
      if (filterIsComplete)
        for (int i = 0; i < dates.Length; i++)
          dates[i] = GetInputDate(dates[i]);
      return string.Join("-", dates);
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
