/*
 * A text box control for editing a signed hours-and-minutes value of type TimeSpanHH. Typed text
 * is read by Parse using the current culture's time separator, group separator and negative sign.
 * Readable text goes through the Value setter, which clamps it to MinValue and MaxValue, sets or
 * clears the error mark, rewrites the text in H_mm form and raises ValueChanged. Arrow keys and
 * the spin buttons change the value through Schritt. The converter and editor at the end let the
 * designer enter values as text through the same Parse.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using BraraRio;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
  /// <summary>
  /// Summary description for TimeSpanUpDown.
  /// </summary>
  [ToolboxBitmapAttribute(typeof(DateTimePicker))]
  public class TimeSpanUpDown : Textbox
  {
    /// <summary>
    /// Raised only by the Value setter, and only when the stored value actually changes. Changing
    /// MinValue or MaxValue never raises it.
    /// </summary>
    public event System.EventHandler ValueChanged;

    /// <summary>
    /// A public delegate field that hides the inherited event, so handlers are attached to this
    /// field directly. Text written through InternalValue does not raise it, because
    /// _avoidChangeEvent is true during that write.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new System.EventHandler TextChanged;

    private System.EventHandler cc;

    #region "Constructor"

    public TimeSpanUpDown()
    {
      // The zero minimum means negative values cannot be entered until MinValue is lowered,
      // because SetNegative checks this bound.
      _minValue = TimeSpanHH.Zero;
      _maxValue = TimeSpanHH.MaxValue;
      _value = TimeSpanHH.Zero;
      InternalValue = _value;
    }

    #endregion

    #region "Eigenschaften"

    /// <summary>
    /// Set to true only for the duration of the text write in the InternalValue setter.
    /// </summary>
    private bool _avoidChangeEvent;

    private TimeSpanHH _minValue;
    private TimeSpanHH _maxValue;
    private TimeSpanHH _value;
    private bool _showZero;

    [Description("Wert 0 anzeigen.")]
    [DefaultValue(false)]
    [Category("NumericUpDown")]
    public bool ShowZero
    {
      get
      {
        return _showZero;
      }
      set
      {
        // Rewriting the text from _value makes the change visible at once: a zero value turns into
        // an empty box or back into text.
        _showZero = value;
        InternalValue = _value;
      }
    }

    [Category("NumericUpDown")]
    [Description("Höchste einzugebende Zahl.")]
    [TypeConverter(typeof(TimeSpanHHConverter)), Editor(typeof(TimeSpanHHTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public TimeSpanHH MaxValue
    {
      get
      {
        return _maxValue;
      }
      set
      {
        // MaxValue is never below MinValue.
        _maxValue = value == null || value < _minValue ? _minValue : value;
      }
    }

    [Category("NumericUpDown")]
    [Description("Niedrigste einzugebende Zahl.")]
    [TypeConverter(typeof(TimeSpanHHConverter)), Editor(typeof(TimeSpanHHTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public TimeSpanHH MinValue
    {
      get
      {
        return _minValue;
      }
      set
      {
        // MinValue is never above MaxValue.
        _minValue = value == null || value > _maxValue ? _maxValue : value;
      }
    }

    [Description("Angezeigter Wert des Controls")]
    [Category("NumericUpDown")]
    [TypeConverter(typeof(TimeSpanHHConverter)), Editor(typeof(TimeSpanHHTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public TimeSpanHH Value
    {
      get
      {
        return _value;
      }
      set
      {
        // Null is treated as zero rather than rejected.
        if (value == null)
          value = TimeSpanHH.Zero;
        // A value outside the bounds is corrected to the bound and marked.
        if (value > _maxValue)
        {
          value = _maxValue;
          SetMaxError();
        }
        else if (value < _minValue)
        {
          value = _minValue;
          SetMinError();
        }
        else
          ResetError();
        // The text is rewritten even when the value is unchanged, so typed text such as "7:5" is
        // normalized to the H_mm form.
        InternalValue = value;
        if (value != _value)
        {
          _value = value;
          ValueChanged?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Description("Angezeigter Wert des Controls als DateTime")]
    [Category("TimeSpanUpDown")]
    public DateTime ValueAsDateTime
    {
      get
      {
        return _value.ToDate();
      }
    }

    #endregion
    #region "Eigenschaften-Versteckt"

    /// <summary>
    /// These members use "new", so they are hidden only for callers that use the TimeSpanUpDown
    /// type; code that holds the control as its base type still reaches the base members.
    /// Assignments to Multiline and MaxLength here are ignored.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
    public new Boolean Multiline
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
    public new Int32 MaxLength
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
    public new String Text
    {
      get
      {
        return base.Text;
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
    public new String ValidChards
    {
      get
      {
        return null;
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
    public new Boolean ValidChardsCaseSensitive
    {
      get
      {
        return true;
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
    public new String RegularExpression
    {
      get
      {
        return null;
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
    public new Textbox.InputTypes InputType
    {
      get
      {
        return Textbox.InputTypes.Text;
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
    public new Boolean WordWrap
    {
      get
      {
        return true;
      }
    }

    public static bool _attributeInit = false;
    #endregion

    #region "Ereignisse"

    protected override void OnKeyDown(KeyEventArgs e)
    {
      // Up/Down step the hours while the caret stands before the separator, else the minutes.
      if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
      {
        // The typed text is taken over first, so the step starts from what is shown rather than
        // from an older Value; if the text is unreadable, the step starts from the last valid
        // value.
        RefreshDisplayText();
        int sep = base.Text.IndexOf(TimeSeparator);
        // Example: with text "5:30" and the caret after the colon, Up adds one minute, giving
        // 5:31; with the caret before the colon it adds one hour, giving 6:30.
        TimeSpanHH step = sep > -1 && SelectionStart > sep ? new TimeSpanHH(0, 1, 0) : new TimeSpanHH(1, 0, 0);
        Schritt(e.KeyCode == Keys.Up ? step : -step);
        e.Handled = true;
        return;
      }
      base.OnKeyDown(e);
    }

    /// <summary>
    /// Enter and leaving an empty box validate: the typed text becomes Value.
    /// </summary>
    protected override void Validate()
    {
      RefreshDisplayText();
    }

    protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
    {
      // The base handler runs before the filtering below, so it sees every key, including keys
      // that are then suppressed.
      base.OnKeyPress(e);
      string key = e.KeyChar.ToString();
      // Dot, comma and the culture's time separator all act as the hours/minutes separator.
      if (key == "." || key == "," || key == TimeSeparator)
      {
        SetDecimal();
        e.Handled = true;
      }
      else if (key == NegativSign || key == "+")
      {
        if (key == NegativSign) SetNegative(); else SetPositive();
        e.Handled = true;
      }
      else if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
        e.Handled = true;
    }

    protected override void OnTextChanged(EventArgs e)
    {
      // As with NumericUpDown, the side buttons stay while a value is shown; the TextChanged field is raised
      // for typed changes only.
      if (!_avoidChangeEvent && TextChanged != null)
        TextChanged(this, e);
    }

    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
    }

    protected override void OnLostFocus(EventArgs e)
    {
      RefreshDisplayText();
      base.OnLostFocus(e);
    }

    protected override void OnDropDown(EventArgs e)
    {
      base.OnDropDown(e);
    }

    protected override void OnUpButton(EventArgs e)
    {
      // The spin buttons step by one minute from the stored value, without reading the typed text
      // first.
      Schritt(new TimeSpanHH(0, 1, 0));
      base.OnUpButton(e);
    }

    protected override void OnDownButton(EventArgs e)
    {
      Schritt(new TimeSpanHH(0, -1, 0));
      base.OnDownButton(e);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
      base.OnMouseClick(e);
    }

    #endregion
    #region "Methoden"

    private TimeSpanHH InternalValue
    {
      get
      {
        // Returns null when the text cannot be read, which RefreshDisplayText checks for.
        return Parse(base.Text);
      }
      set
      {
        _avoidChangeEvent = true;
        // Zero becomes an empty box unless ShowZero is set; Parse reads empty text back as zero,
        // so reading the value back gives the same result.
        base.Text = value.Ticks == 0 && !_showZero ? "" : value.ToString(TimeSpanHH.StringFormat.H_mm);
        _avoidChangeEvent = false;
      }
    }

    /// <summary>
    /// Reads text as [-]hours[:minutes]; hours may carry group separators. Null for unreadable text.
    /// </summary>
    internal static TimeSpanHH Parse(string text)
    {
        // Example with "." as the group separator: "1.234:05" becomes "1234:05", which gives 1234
        // hours and 5 minutes.
        text = text.Trim().Replace(NumberGroupSeparator, "");
        if (text == "")
          return TimeSpanHH.Zero;
        bool negativ = text.StartsWith(NegativSign);
        // TrimStart removes every leading minus character, so "--5" is read the same as "-5".
        string[] parts = text.TrimStart(NegativSign[0]).Split(new string[] { TimeSeparator }, StringSplitOptions.None);
        int hours, minutes = 0;
        // NumberStyles.None rejects signs and spaces inside each part. An empty hours part counts
        // as 0 and an empty minutes part leaves minutes at 0, so "-:30" gives -0:30 and "7:" gives
        // 7:00. The minutes are not range-checked here.
        if (parts.Length > 2 || !int.TryParse(parts[0] == "" ? "0" : parts[0], NumberStyles.None, CultureInfo.CurrentCulture, out hours)
            || (parts.Length == 2 && parts[1] != "" && !int.TryParse(parts[1], NumberStyles.None, CultureInfo.CurrentCulture, out minutes)))
          return null;
        TimeSpanHH result = new TimeSpanHH(hours, minutes, 0);
        return negativ ? -result : result;
    }

    private static string TimeSeparator
    {
      get
      {
        return CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
      }
    }

    private static string NumberGroupSeparator
    {
      get
      {
        return NumberFormatInfo.CurrentInfo.NumberGroupSeparator;
      }
    }

    private static string NegativSign
    {
      get
      {
        return NumberFormatInfo.CurrentInfo.NegativeSign;
      }
    }

    /// <summary>
    /// Takes the typed text over as Value; false (and the error mark) when it cannot be read.
    /// </summary>
    private bool RefreshDisplayText()
    {
      TimeSpanHH value = InternalValue;
      if (value == null)
      {
        // On failure, _value and the typed text are both left unchanged.
        Error.SetError("Eingabe als Stunden:Minuten erwartet.", ErrorTypes.Error);
        return false;
      }
      // Going through the Value setter clamps the value, sets or clears the error mark and
      // reformats the text.
      Value = value;
      return true;
    }

    /// <summary>
    /// Adds step to Value; at a bound the value stops there.
    /// </summary>
    private void Schritt(TimeSpanHH step)
    {
      TimeSpanHH value = _value + step;
      // A step that crosses a bound is refused and leaves the value unchanged. Example: with
      // MaxValue 24:00 and Value 23:59, an hour step to 24:59 beeps and the value stays 23:59.
      if (value > _maxValue || value < _minValue)
      {
        Beep();
        if (value > _maxValue) SetMaxInfo(); else SetMinInfo();
        return;
      }
      Value = value;
    }

    private void SetDecimal()
    {
      // The separator goes in at the caret once; after that the caret jumps behind it.
      int sep = base.Text.IndexOf(TimeSeparator);
      if (sep < 0)
      {
        int pos = SelectionStart;
        // This text write is not guarded by _avoidChangeEvent, so it raises the TextChanged field.
        base.Text = base.Text.Insert(pos, TimeSeparator);
        SelectionStart = pos + TimeSeparator.Length;
      }
      else
        SelectionStart = sep + TimeSeparator.Length;
    }

    private void SetNegative()
    {
      // Flipping the sign can still cross MinValue; the Value setter then clamps it. Example: with
      // MinValue -5:00 and Value 8:00, the result is -5:00 with the minimum error.
      if (_minValue < TimeSpanHH.Zero && RefreshDisplayText() && _value > TimeSpanHH.Zero)
        Value = -_value;
    }

    private void SetPositive()
    {
      // There is no bound check before the flip: the Value setter clamps a result above MaxValue.
      if (RefreshDisplayText() && _value < TimeSpanHH.Zero)
        Value = -_value;
    }

    private void SetMaxError()
    {
      // The Min and Max error messages mark a value that was corrected to a bound. The Info
      // messages in SetMaxInfo and SetMinInfo mark a step that was refused.
      Error.SetError("Höchstwert: " + _maxValue.ToString(TimeSpanHH.StringFormat.H_mm), ErrorTypes.maxTop);
    }

    private void SetMinError()
    {
      Error.SetError("Mindestwert: " + _minValue.ToString(TimeSpanHH.StringFormat.H_mm), ErrorTypes.minBottom);
    }

    private void SetMaxInfo()
    {
      Error.SetError("Höchstwert erreicht: " + _maxValue.ToString(TimeSpanHH.StringFormat.H_mm), ErrorTypes.Information);
    }

    private void SetMinInfo()
    {
      Error.SetError("Mindestwert erreicht: " + _minValue.ToString(TimeSpanHH.StringFormat.H_mm), ErrorTypes.Information);
    }

    private void ResetError()
    {
      Error.SetError(null, ErrorTypes.None);
    }

    private void Beep()
    {
      Console.Beep();
    }
    #endregion
  }


  public class TimeSpanHHTypeEditor : System.Drawing.Design.UITypeEditor
  {
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // None means the property grid offers no drop-down or dialog button, so values are entered
      // only as text through TimeSpanHHConverter.
      return System.Drawing.Design.UITypeEditorEditStyle.None;
    }

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      // Returns the value unchanged.
      return value;
    }
  }


  public class TimeSpanHHConverter : TypeConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      // The TimeSpanHH target is also answered with a string by ConvertTo below.
      return destinationType == typeof(TimeSpanHH) || destinationType == typeof(string);
    }

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
    }

    /// <summary>
    /// Reads text as [-]hours:minutes, like the TimeSpanUpDown input ("7:30", "30:00").
    /// </summary>
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      if (!(value is string))
        return base.ConvertFrom(context, culture, value);
      // Parse uses the current culture's separators, whatever culture is passed in. Empty text
      // gives zero rather than an error.
      TimeSpanHH result = TimeSpanUpDown.Parse((string)value);
      if (result == null)
        throw new FormatException((string)value);
      return result;
    }

    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      // Both target types get the same result: the H:mm text of the TimeSpanUpDown input.
      if (value is TimeSpanHH && (destinationType == typeof(TimeSpanHH) || destinationType == typeof(string)))
      {
        return ((TimeSpanHH)value).ToString(TimeSpanHH.StringFormat.H_mm);
      }
      // Other values or target types give null rather than an exception.
      return null;
    }
  }
}
