using System;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
  public class ErrorController
  {
    private Control _ctrl;
    private ErrorExtender _errExt;
    private ErrorTypes _type;
    private string _text;

    public ErrorController(Control ctrl)
      : base()
    {
      this._ctrl = ctrl;
      this._errExt = new ErrorExtender();
    }

    /// <summary>
    /// Validation settings of the checked control.
    /// </summary>
    public class TargetSettings
    {
      public bool Required { get; set; }
      public bool NoErrorColor { get; set; }
      public bool SetLastValidValueOnFailed { get; set; }
    }

    private readonly TargetSettings _target = new TargetSettings();
    private ToolTipHH _toolTip;

    /// <summary>
    /// Set to false by a RegularExpressionValidated handler that has checked the input itself.
    /// </summary>
    internal bool _eventValidateState = true;

    public TargetSettings Target
    {
      get { return this._target; }
    }

    /// <summary>
    /// Tooltip shown for ctrl in place of the error text.
    /// </summary>
    public void SetErrorToolTipText(Control ctrl, string tipText)
    {
      if (this._toolTip == null)
        this._toolTip = new ToolTipHH();
      this._toolTip.SetToolTipText(ctrl, tipText);
    }

    public string Text
    {
      get
      {
        return this._text;
      }
      set
      {
        // Keeps the current type and only replaces the text.
        SetError(value, this.Type);
      }
    }

    public ErrorTypes Type
    {
      get
      {
        return this._type;
      }
      set
      {
        // Keeps the current text and only replaces the type.
        SetError(this.Text, value);
      }
    }

    /// <summary>
    /// Stores the text and type as given, but shows type None while the text is null or empty.
    /// Always returns false.
    /// </summary>
    public bool SetError(string text, ErrorTypes type)
    {
      this._text = text;
      this._type = type;
      if (string.IsNullOrEmpty(text))
        type = ErrorTypes.None;
      this._errExt.SetError(this._ctrl, text, type);
      return false;
    }
  }
}
