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
    public event System.EventHandler ValueChanged;

    /// <summary>
    /// This public field hides the inherited TextChanged event. Handlers attached to it are
    /// separate from the base event, and the attributes keep it out of the designer and
    /// IntelliSense.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public new System.EventHandler TextChanged;

    private System.EventHandler cc;

    #region "Constructor"

    public TimeSpanUpDown()
    {
    }

    #endregion

    #region "Eigenschaften"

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
        // This always reports true, so it disagrees with DefaultValue(false). The designer will
        // therefore see the property as changed from its default.
        return true;
      }
      set
      {
      }
    }

    [Category("NumericUpDown")]
    [Description("Höchste einzugebende Zahl.")]
    public TimeSpanHH MaxValue
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    [Category("NumericUpDown")]
    [Description("Niedrigste einzugebende Zahl.")]
    public TimeSpanHH MinValue
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    [Description("Angezeigter Wert des Controls")]
    [Category("NumericUpDown")]
    public TimeSpanHH Value
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    /// <summary>
    /// Because it is hidden from serialization, this read-only value is never written into designer
    /// code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Description("Angezeigter Wert des Controls als DateTime")]
    [Category("TimeSpanUpDown")]
    public DateTime ValueAsDateTime
    {
      get
      {
        return new DateTime();
      }
    }

    #endregion
    #region "Eigenschaften-Versteckt"

    /// <summary>
    /// The members in this region hide TextBox settings that the control decides for itself. The
    /// attributes keep them out of the designer and out of serialized form code.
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

    /// <summary>
    /// This hides the base Text with a get-only property. Code that goes through a base-class
    /// reference still reaches the base Text.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
    public new String Text
    {
      get
      {
        return null;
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

    /// <summary>
    /// This is public and static, so every instance and any outside code share the same flag.
    /// </summary>
    public static bool _attributeInit = false;
    #endregion

    #region "Ereignisse"

    protected override void OnKeyDown(KeyEventArgs e)
    {
    }

    protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
    {
    }

    protected override void OnTextChanged(EventArgs e)
    {
    }

    protected override void OnGotFocus(EventArgs e)
    {
    }

    protected override void OnLostFocus(EventArgs e)
    {
    }

    protected override void OnDropDown(EventArgs e)
    {
    }

    protected override void OnUpButton(EventArgs e)
    {
    }

    protected override void OnDownButton(EventArgs e)
    {
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
    }

    #endregion
    #region "Methoden"

    /// <summary>
    /// Unlike Value, this is private. No bounds or change-event rules are visible here.
    /// </summary>
    private TimeSpanHH InternalValue
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    private string TimeSeparator
    {
      get
      {
        return null;
      }
    }

    private string NumberGroupSeparator
    {
      get
      {
        return null;
      }
    }

    private string NegativSign
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Returns a bool, which is always true at present.
    /// </summary>
    private bool RefreshDisplayText()
    {
      return true;
    }

    private void SetDecimal()
    {
    }

    private void SetNegative()
    {
    }

    private void SetPositive()
    {
    }

    private void SetMaxError()
    {
    }

    private void SetMinError()
    {
    }

    private void SetMaxInfo()
    {
    }

    private void SetMinInfo()
    {
    }

    private void ResetError()
    {
    }

    private void Beep()
    {
    }
    #endregion
  }


  public class TimeSpanHHTypeEditor : System.Drawing.Design.UITypeEditor
  {
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      // With edit style None, the property grid offers no dropdown or dialog, so it never calls
      // EditValue.
      return System.Drawing.Design.UITypeEditorEditStyle.None;
    }

    /// <summary>
    /// Right now this returns null for any input and does not hand back the value it was given.
    /// </summary>
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      return null;
    }
  }


  public class TimeSpanHHConverter : TypeConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      // This answers true for every destination type, but ConvertTo only produces a result for
      // TimeSpanHH and string.
      return true;
    }

    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      // Both target types get the same result: value.ToString(), whose format is set by TimeSpanHH
      // and not by this converter. A null value throws here, and any other target type gives null.
      if (destinationType == typeof(TimeSpanHH) || destinationType == typeof(string))
      {
        return value.ToString();
      }
      return null;
    }
  }
}
