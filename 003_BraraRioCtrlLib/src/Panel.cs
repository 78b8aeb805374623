using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
  /// <summary>
  /// Panel that draws a border on any combination of sides and keeps its own padding and border
  /// colours for normal, hover and focus states.
  /// </summary>
  public class Panel : System.Windows.Forms.Panel
  {
    private Panel.Borders _borderStyle;
    private Padding _padding;
    private int _borderWidth;
    private Color _borderColor;
    private Color _borderColorHover;
    private Color _borderColorFocused;
    private bool _hover;
    private ErrorController _errControl;

    /// <summary>
    /// Default inner padding of 3 on every side.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Panel() => _padding = new Padding(3, 3, 3, 3);

    protected override void OnPaint(PaintEventArgs e)
    {
    }

    protected override void OnMouseEnter(EventArgs e)
    {
    }

    protected override void OnMouseLeave(EventArgs e)
    {
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
    }

    protected override void OnGotFocus(EventArgs e)
    {
    }

    protected override void OnLostFocus(EventArgs e)
    {
    }

    private void UpdateBorderAndPadding()
    {
    }

    public ErrorController Error
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _errControl;
    }

    /// <summary>
    /// Changing the sides or the width can change the space the border takes, so padding is
    /// recalculated before repainting.
    /// </summary>
    [DefaultValue(typeof (Panel.Borders), "none")]
    public Panel.Borders BorderStyle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _borderStyle;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _borderStyle = value;
        UpdateBorderAndPadding();
        Invalidate();
      }
    }

    [DefaultValue(1)]
    public int Borderwidth
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _borderWidth;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _borderWidth = value;
        UpdateBorderAndPadding();
        Invalidate();
      }
    }

    [DefaultValue(typeof (Color), "Black")]
    public Color BorderColor
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _borderColor;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _borderColor = value;
        Invalidate();
      }
    }

    [DefaultValue(typeof (Color), "Highlight")]
    public Color BorderColorHover
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _borderColorHover;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _borderColorHover = value;
        Invalidate();
      }
    }

    [DefaultValue(typeof (Color), "ActiveBorder")]
    public Color BorderColorFocused
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _borderColorFocused;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _borderColorFocused = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Hides the base Padding and keeps its own value, so the border layout is recalculated
    /// whenever it is set.
    /// </summary>
    public Padding Padding
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _padding;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _padding = value;
        UpdateBorderAndPadding();
        Invalidate();
      }
    }

    /// <summary>
    /// Bit flags that can be combined; All (15) is Left|Top|Right|Bottom.
    /// </summary>
    public enum Borders
    {
      none = 0,
      Left = 1,
      Top = 2,
      Right = 4,
      Bottom = 8,
      All = 15, // 0x0000000F
    }
  }
}
