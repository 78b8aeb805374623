/*
 * Custom formatter for TimeSpanHH values. Because GetFormat returns the formatter itself,
 * composite formatting such as String.Format with this provider sends each placeholder through
 * Format.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace BraraRio.Browser
{
  public class SingleTimeSpanHHFormatProvider : IFormatProvider, ICustomFormatter
  {
    #region IFormatProvider Members

    public object GetFormat(Type formatType)
    {
      // Determine whether custom formatting object is requested.
      if (formatType == typeof(ICustomFormatter))
        return this;

      return null;
    }

    #endregion

    #region ICustomFormatter Members

    public string Format(String fmt, Object arg, IFormatProvider formatProvider)
    {
      String result = "";

      // "S0" and "L0" cast the argument to TimeSpanHH, so other types given these codes throw
      // InvalidCastException. Any other code goes to HandleOtherFormats, which uses IFormattable
      // with the current culture, else ToString, else an empty string for null.
      if (fmt == "S0")          result = ((TimeSpanHH)arg).ToString(TimeSpanHH.StringFormat.HH_mm_ss);
      else if (fmt == "L0")     result = ((TimeSpanHH)arg).ToString(TimeSpanHH.StringFormat.HH_mm_ss_bbb);
      else                      result = HandleOtherFormats(fmt, arg);

      return result;
    }

    private string HandleOtherFormats(string format, object arg)
    {
      if (arg is IFormattable)
        return ((IFormattable)arg).ToString(format, CultureInfo.CurrentCulture);
      else if (arg != null)
        return arg.ToString();
      else
        return String.Empty;
    }

    #endregion
  }
}
