/*
 * Stores five display options named for ellipsis use and corner marking on overflowing or
 * multi-line text; the class itself only holds them. Each setter stores a value only when it
 * differs from the current one, then raises PropertyChanged with the property's name. Listeners
 * are therefore told of real changes only, never of a repeated assignment of the same value.
 */
namespace BraraRio.Browser
{
  using System.ComponentModel;
  using System.Drawing;

  using Infragistics.Win.UltraWinGrid;

  public class TextTrimmingAndMultilineSettings : INotifyPropertyChanged
  {
    /// <summary>
    /// Backs the explicitly declared PropertyChanged event; OnPropertyChanged invokes it only when
    /// at least one handler is attached.
    /// </summary>
    private PropertyChangedEventHandler _propertyChanged;

    public event PropertyChangedEventHandler PropertyChanged
    {
      add { _propertyChanged += value; }
      remove { _propertyChanged -= value; }
    }

    private bool _useEllipsis;
    public bool UseEllipsis
    { 
      get { return _useEllipsis; }
      set
      {
        if (_useEllipsis != value)
        {
          _useEllipsis = value;
          OnPropertyChanged("UseEllipsis");
        }
      }
    }

    private bool _useCornerOnTextOverflow;
    public bool UseCornerOnTextOverflow
    {
      get { return _useCornerOnTextOverflow; }
      set
      {
        if (_useCornerOnTextOverflow != value)
        {
          _useCornerOnTextOverflow = value;
          OnPropertyChanged("UseCornerOnTextOverflow");
        }
      }
    }

    private Color _cornerColorOnTextOverflow;
    public Color CornerColorOnTextOverflow
    {
      get { return _cornerColorOnTextOverflow; }
      set
      {
        // Color equality also compares the color's name, so a named color and an unnamed one with
        // the same ARGB count as different and raise the event.
        if (_cornerColorOnTextOverflow != value)
        {
          _cornerColorOnTextOverflow = value;
          OnPropertyChanged("CornerColorOnTextOverflow");
        }
      }
    }

    private bool _useCornerOnMultilineText;
    public bool UseCornerOnMultilineText
    {
      get { return _useCornerOnMultilineText; }
      set
      {
        if (_useCornerOnMultilineText != value)
        {
          _useCornerOnMultilineText = value;
          OnPropertyChanged("UseCornerOnMultilineText");
        }
      }
    }

    private Color _cornerColorOnMultilineText;
    public Color CornerColorOnMultilineText
    {
      get { return _cornerColorOnMultilineText; }
      set
      {
        if (_cornerColorOnMultilineText != value)
        {
          _cornerColorOnMultilineText = value;
          OnPropertyChanged("CornerColorOnMultilineText");
        }
      }
    }

    private void OnPropertyChanged(string propertyName)
    {
      if (_propertyChanged != null)
      {
        _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
