/*
 * Handles time-span columns in the grid: it reports right alignment, the "L0" display format, sum
 * summaries and help texts, and turns the user's filter into a filter expression. FilterValidate
 * accepts a single time span or a "start-end" pair. FilterCondition turns the stored filter text
 * into either an equality test or a millisecond range built by GetFilterRange. Before splitting,
 * cleanTimeExpression rewrites day terms such as "2d" into working hours. FilterChanged compares
 * the current filter with the one seen at its previous read, so each read also records the current
 * value.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Globalization;
using BraraRio.Browser;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace BraraRio.Browser
{
  internal class DataTypeSingleTimeSpan : IDataTypeHandler
  {
    #region Consts

    private string REGEX_VALUE_SPAN = @"([0-9]+:(?:[0-9]+:)?[0-9]+\.?[0-9]*)([-\+\/\*])(.*)"; 
    private string REGEX_VALUE_DBL = @"^(-?([0-9]+\.?[0-9]*))$";
    #endregion

    #region Variables

    private string _filter;
    /// <summary>
    /// Filter text seen at the last FilterChanged read; null after construction and after
    /// FilterClear.
    /// </summary>
    private string _lastFilter;
    private DateTime _lastFormat;
    private BraraRio.CtrlLib.ToolTipHHBuilder _ttBuilder;
    #endregion

    #region CTor

    public DataTypeSingleTimeSpan( BraraRio.CtrlLib.ToolTipHHBuilder ttBuilder)
    {
      _ttBuilder = ttBuilder;
      _lastFormat = DateTime.MinValue;
      _lastFilter = null;
    }

    #endregion

    #region IDataTypeHandler Members

    public Column.Alignments DefaultAlignment
    {
      get { return Column.Alignments.Right; }
    }

    public string DefaultFormat
    {
      // "L0" is one of the two codes that SingleTimeSpanHHFormatProvider.Format handles itself; it
      // selects the HH_mm_ss_bbb layout.
      get { return "L0"; }
    }
    public bool FilterAvailable
    {
      get { return true; }
    }

    public bool FilterChanged
    {
      get 
      {
        // Reading this property has a side effect: the first read after a filter change returns
        // true and stores the new filter, so a second read straight after returns false.
        bool blResult = !string.Equals(_filter, _lastFilter);
        _lastFilter = _filter;
        return blResult;
      }
    }

    public void FilterClear()
    {
      // Once the last filter is forgotten, the next FilterChanged read returns true whenever a
      // filter is set.
      _lastFilter = null;
    }

    public string FilterCondition(string field, string curFormat)
    {
      double timeStart, timeEnd;	
      TimeSpanHH timeCheck, tsValue, tsNext = TimeSpanHH.Zero;
      string filter = "";

      _lastFormat = DateTime.Now;

      // An empty result means no condition. The same "" is also returned when a filter that does
      // not parse fails to split into exactly two pieces.
      if (_filter == null || _filter.Equals("") )
        return "";

      if(!TimeSpanHH.TryParse(_filter , out timeCheck))
      {
        // Text that does not parse as one span is treated as a range: after day terms are
        // expanded, a single '-' splits it. For example, "1:27-2:34" gives two pieces whose
        // milliseconds become the bounds; any other piece count leaves the filter empty.
        string[] pieces = cleanTimeExpression(_filter).Split('-');
        if (pieces.Length == 2)
        {
          tsValue  = TimeSpanHH.Parse(pieces[0]);
          tsNext   = TimeSpanHH.Parse(pieces[1]);
          timeStart= tsValue.TotalMilliseconds;
          timeEnd  = tsNext.TotalMilliseconds;
          filter   = this.GetFilterRange(field, timeStart, timeEnd);
        }
      }
      else
      {
        string[] pieces = cleanTimeExpression(_filter).Split('-');
        if (pieces.Length == 2)
        {
          tsNext  = TimeSpanHH.Parse(pieces[1]);
          tsValue = TimeSpanHH.Parse(pieces[0]);
          timeStart = tsValue.TotalMilliseconds;
          timeEnd = tsNext.TotalMilliseconds;
          filter = this.GetFilterRange(field, timeStart, timeEnd);
        }
        else
        {
          // A single parsed span is compared as quoted text from TimeSpanHH.ToString(true), not as
          // a millisecond range.
          tsValue = TimeSpanHH.Parse(_filter);;
          timeCheck = tsValue;
          filter = field + " = '" + timeCheck.ToString(true)  + "'";
        }
      }

      return filter;
		
    }

    public string FilterTooltip
    {
      get 
      {
        return "(text | arithmeticoperator) text, ex. : *\r\narithmeticoperator = only one operator from '+' '-' '/' '*' \r\n" +
                "text => 1 = 1:00h, 30 = 0:00.30h, 0.5h = 0:30min, 90m = 1:30min...\r\n"+
                "ex. + => 1:27+0:34 = 2:01\r\n\r\n"+
                "you can also filter a range as 1:27-2:34";
      }
    }

    /// <summary>
    /// Returns null for input that is rejected and "" for empty input. Two or one piece is accepted
    /// only when every piece parses.
    /// </summary>
    public string FilterValidate(string inputText, string curFormat)
	{
      if (inputText == null)		return null;

      if (inputText.Equals("") == true)	return "";

		TimeSpanHH timeCheck;
		if(!TimeSpanHH.TryParse( inputText, out timeCheck) )
		{
			// Day terms are expanded before splitting, so "1d-2d" is checked as two hour spans;
			// three or more pieces are rejected.
			string[] pieces = cleanTimeExpression(inputText).Split('-');
			if (pieces.Length == 2 || pieces.Length == 1)
			{
				if (!TimeSpanHH.TryParse( pieces[0], out timeCheck )
					|| (pieces.Length == 2 && !TimeSpanHH.TryParse( pieces[1], out timeCheck )))
					return null;
			}
			else
				return null;
		}

		// Accepted input is returned as typed, with its day terms and spaces still in place.
		return inputText;

	}
    public bool FormatAvailable
    {
      get { return true; }
    }

    /// <summary>
    /// Name des Datentyps in Dialogtiteln.
    /// </summary>
    public string Caption { get { return "Zeitspanne"; } }

    public string FormatText
    {
      get 
      {
        return "Format timespan" ;
      }
    }

    public string FormatTooltip
    {
      get 
      {
        return "TimeSpanHH : \r\n"+
        "Syntax (': + .: [HH:[MM:]]ss.fffffff)'\r\n"+
        "HH, MM i ss are mandatory whole numbers 0+. fffffff is optional, uplimit 9999999. Gaps are not possible. When you enter a new value, the result will be made relative to the assessment basis.\r\n\r\n"+
        "Timetable based: \r\n"+
        " 1 =>0:00:01 \r\n"+
        " 10 =>0:00:10 \r\n"+
        " 60 =>0:01:00 \r\n"+
        " 1:1 =>0:01:01 \r\n"+
        " 1:10 =>0:01:10 \r\n"+
        " 1:10:9:60 =>1:11:10 \r\n"+
        "\r\n"+
        "Decimalbased, the workinghoures by fulldays are fixed to 8h \r\n"+
        " 1d =>8:00:00  \r\n"+
        " 01d =>8:00:00  \r\n"+
        " 10.1 =>0:00:10 \r\n"+
        " 60d =>480:00:00 \r\n"+
        " 1d+2d-3d =>8:00:00 -> Result 1 Day (+24h) 2 Day (+24h) 3 Day (-24h) I the result 0:00:00";
      }

      }

      public Object FormatValue
      {
        // Returns the TimeSpanHH type object itself, not a value of that type.
        get { return typeof(TimeSpanHH); }
      }

      public ArrayList FormatValues
      {
        get { return null; }
      }
    

    public string GetFormatDisplayText(string formatText, ref string error)
    {
      return "";
    }
    public bool SortAvailable
    {
      get { return true; }
    }

    public bool FilterSet
    {
      get { return true;}
    }

    public bool SummaryAvailable
    {
      get { return true; }
    }

    public string SummaryText
    {
      get { return "Add timespans"; }
    }

    public ArrayList SummaryExamples
    {
      get { return null; }
    }

    public ArrayList SummaryValues
    {
      get
      {
        // A new list is built on each read and holds only the sum operator.
        return new ArrayList ( new string[] { SummaryOperators.Sum} );
      }
    }

    public string GetSummaryDisplayText(string summaryText)
    {
      return "";
    }

    public string GetSummaryFormatString(string summaryText, string curFormat)
    {
      // Wraps the current format in a composite placeholder; for example, "L0" gives "{0:L0}".
      return "{0:" + curFormat + "}";
    }
    #endregion

    #region hlp
    
    private string GetInputTime(string inputText)
    {
      string  numVal;
      double  dblVal = 0;
      int     iVal = 0;

      if (Regex.Match( inputText, this.REGEX_VALUE_SPAN).Success)
      {
        string[] pieces = cleanTimeExpression(inputText).Split('+', '-', '*', '/');
        TimeSpanHH time = TimeSpanHH.Parse(pieces[0]);
        switch(pieces[1])
        {
          case "+" :    time += TimeSpanHH.Parse(pieces[2]); break;
          case "-" :    time -= TimeSpanHH.Parse(pieces[2]); break;
          case "/" :	numVal = pieces[2].Replace(".", ",");
                        dblVal = Double.Parse( numVal);
                        iVal   = (int) dblVal;
                        if (iVal == dblVal)	  time /= iVal;
                        else                    time /= dblVal; break;
					
          case "*" :    numVal = pieces[2].Replace(".", ",");
                        dblVal = Double.Parse(numVal);
                        iVal   = (int) dblVal;
                        if (iVal == dblVal)	  time *= iVal; 
                        else                    time *= dblVal; break;
        }
        return time.ToString();
      }
      else
        return inputText;
    }

    private TimeSpanHH GetFilterTime(string time, ref TimeSpanHH timeNext)
    {
      double  dblTime = 0;
      int     iTime = 0;

      if (Regex.Match( time, this.REGEX_VALUE_DBL).Success)
      {
				dblTime = Double.Parse( time );
				iTime   = (int) dblTime ;
				if (iTime == dblTime)		return new TimeSpanHH( iTime * TimeSpanHH.TicksPerDay);
				else						return new TimeSpanHH( (long) (dblTime * TimeSpanHH.TicksPerDay));
      }
      else
      {
          return new TimeSpanHH(time);
      }
    }
    private string GetFilterRange(	string field, double timeStart, double timeEnd)
    {
      // The range is widened by half an epsilon at each end so that values on the bounds are kept:
      // for 1000 and 2000 ms the test becomes >= 999.5 and <= 2000.5.
      double  epsilon = 1;
      string  filter;

      if (timeStart > 0)
        timeStart -= ( epsilon / 2 );
      else
        timeStart += ( epsilon / 2 );

      if (timeEnd > 0)
        timeEnd += ( epsilon / 2 );
      else
        timeEnd -= ( epsilon / 2 );

      // When the widened start is not below the end, the range wraps around; for example, start
      // 5000 and end 1000 give "(field <= 1000.5 or field >= 4999.5)".
      if (timeStart < timeEnd)
      {
        // The invariant culture makes the numbers use a '.' decimal point whatever the user's
        // locale.
        filter = "(" + field + " >= " + timeStart.ToString(CultureInfo.InvariantCulture) + " and " + field + " <= " + timeEnd.ToString(CultureInfo.InvariantCulture) + ")";  
        return filter;
      }
      else
      {
        filter = "(" + field + " <= " + timeEnd.ToString(CultureInfo.InvariantCulture) + " or " + field + " >= " + timeStart.ToString(CultureInfo.InvariantCulture) + ")";    
        return filter;
      }
    }

    /// <summary>
    /// Replaces every day term (a number with optional ':' groups and decimals, followed by 'd')
    /// with its length at eight working hours per day, then removes all spaces. For example, "1.5d
    /// + 2d" becomes 12 hours and 16 hours in TimeSpanHH text, joined by '+'.
    /// </summary>
    private static string cleanTimeExpression(string timeExpression)
    {
      ArrayList	pieces	= new ArrayList();
      Match     dayTerm		= Regex.Match( timeExpression, @"\d+(:\d+)*(\.\d*)?d", RegexOptions.Compiled );
      while (dayTerm.Success)
      {
        // Day values are parsed with the invariant culture, so "0.5d" means half a day, which is
        // four hours.
        double dblVal	= Double.Parse( dayTerm.Value.Replace( "d", "" ), CultureInfo.InvariantCulture ) * 8.0;
        pieces.Add( new TimeSpanHH( (long)( dblVal * TimeSpanHH.TicksPerHour)).ToString() );
        dayTerm = dayTerm.NextMatch();
      }	
      int i = 0;
      // The Match object keeps scanning the original text even though timeExpression is reassigned
      // below, so the i-th match lines up with the i-th value converted above.
      dayTerm = Regex.Match( timeExpression, @"\d+(:\d+)*(\.\d*)?d", RegexOptions.Compiled );
		while ( dayTerm.Success )
		{
			timeExpression = timeExpression.Replace( dayTerm.Value, pieces[i++].ToString() );
			dayTerm = dayTerm.NextMatch();
		}
      timeExpression = timeExpression.Replace(" ", "");
      return timeExpression;
    }

    public HelpRequestEventArgs.HelpRequests HelpRequestID
    {
      get { return HelpRequestEventArgs.HelpRequests.Datatype_SingleTimeSpan; }
    }
    #endregion
  }
}
