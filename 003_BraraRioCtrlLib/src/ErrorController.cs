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
