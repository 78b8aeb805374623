/*
 * A panel that draws a border on any chosen set of sides and keeps its children clear of that
 * border. The padding set by the user is stored separately. UpdateBorderAndPadding writes that
 * padding to the base padding with the border width added on each bordered side, so layout leaves
 * room for the border. OnPaint picks the border colour: focus first, then hover, then the normal
 * colour. The mouse and focus handlers set the hover flag, take focus or repaint, and each border
 * or padding setter recalculates padding where needed and invalidates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
  public class Panel : System.Windows.Forms.Panel
  {
    /// <summary>
    /// Flags of the sides to draw; left at none (0) until set, so a new panel has no border and no
    /// extra padding.
    /// </summary>
    private Panel.Borders _borderStyle;
    /// <summary>
    /// Padding as set by the user, without the border; base.Padding holds this plus the border
    /// widths.
    /// </summary>
    private Padding _padding;
    private int _borderWidth;
    private Color _borderColor;
    private Color _borderColorHover;
    private Color _borderColorFocused;
    private bool _hover;
    private ErrorController _errControl;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Panel()
    {
      _padding = new Padding(3, 3, 3, 3);
      _borderWidth = 1;
      _borderColor = Color.Black;
      _borderColorHover = SystemColors.Highlight;
      _borderColorFocused = SystemColors.ActiveBorder;
      // Selectable lets the panel take focus on click so the focused colour can show; ResizeRedraw
      // repaints the whole border on resize, not just the newly exposed strip.
      SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw, true);
      // Pushes the initial 3-pixel padding into base.Padding; with no sides set, no border width
      // is added.
      UpdateBorderAndPadding();
    }

    /// <summary>
    /// Zeichnet die gewählten Seiten in der Rahmenfarbe des Zustands (fokussiert, Maus darüber, normal).
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (_borderStyle == Panel.Borders.none || _borderWidth <= 0)
        return;
      // ContainsFocus is also true while a child holds focus, so the focused colour then wins over
      // hover and normal.
      Color color = ContainsFocus ? _borderColorFocused : (_hover ? _borderColorHover : _borderColor);
      using (SolidBrush brush = new SolidBrush(color))
      {
        if ((_borderStyle & Panel.Borders.Left) != 0)
          e.Graphics.FillRectangle(brush, 0, 0, _borderWidth, Height);
        if ((_borderStyle & Panel.Borders.Top) != 0)
          e.Graphics.FillRectangle(brush, 0, 0, Width, _borderWidth);
        if ((_borderStyle & Panel.Borders.Right) != 0)
          e.Graphics.FillRectangle(brush, Width - _borderWidth, 0, _borderWidth, Height);
        if ((_borderStyle & Panel.Borders.Bottom) != 0)
          e.Graphics.FillRectangle(brush, 0, Height - _borderWidth, Width, _borderWidth);
      }
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter(e);
      _hover = true;
      Invalidate();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      _hover = false;
      Invalidate();
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
      base.OnMouseClick(e);
      // Taking focus on click raises OnGotFocus, which repaints in the focused colour.
      Focus();
    }

    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      Invalidate();
    }

    protected override void OnLostFocus(EventArgs e)
    {
      base.OnLostFocus(e);
      Invalidate();
    }

    /// <summary>
    /// Innenabstand = eigener Padding plus die Rahmenbreite auf jeder Seite mit Rahmen.
    /// </summary>
    private void UpdateBorderAndPadding()
    {
      // Example: padding 3 on all sides with border Left|Top of width 2 gives base padding (5, 5,
      // 3, 3).
      base.Padding = new Padding(
        _padding.Left + ((_borderStyle & Panel.Borders.Left) != 0 ? _borderWidth : 0),
        _padding.Top + ((_borderStyle & Panel.Borders.Top) != 0 ? _borderWidth : 0),
        _padding.Right + ((_borderStyle & Panel.Borders.Right) != 0 ? _borderWidth : 0),
        _padding.Bottom + ((_borderStyle & Panel.Borders.Bottom) != 0 ? _borderWidth : 0));
    }

    public ErrorController Error
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _errControl ?? (_errControl = new ErrorController(this));
    }

    [DefaultValue(typeof (Panel.Borders), "none")]
    public Panel.Borders BorderStyle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _borderStyle;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _borderStyle = value;
        // Changing the sides changes the space reserved for the border, so padding is recomputed
        // before repainting.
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
        // A width of zero makes OnPaint draw nothing and adds nothing to the padding.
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
        // Colour changes only repaint; layout is not touched.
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
    /// Shadows the base Padding: reading returns the user's value without the border, while layout
    /// uses base.Padding with the border included.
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
    /// Bit flags combined with |; All is the four sides together, 1|2|4|8 = 15.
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
