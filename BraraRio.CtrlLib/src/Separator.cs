/*
 * A separator drawn as a dark line with a light line beside it, either horizontally through the
 * middle or vertically through the centre. In horizontal mode a child label holds the caption, and
 * Text, ForeColor and BackColor are passed on to it. DisplayStyle shows that label only when the
 * text is not blank, and OnPaint starts the line just right of it. Resizing, handle creation,
 * padding changes and text changes all reposition the label and repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BraraRio.Shared;

namespace BraraRio.CtrlLib
{
  [ToolboxBitmap(typeof (Separator))]
  public class Separator : Control
  {
    /// <summary>
    /// Light colour, drawn one pixel below or right of the dark line.
    /// </summary>
    private Color _color1;
    /// <summary>
    /// Dark colour, drawn as the first of the two lines.
    /// </summary>
    private Color _color2;
    private Label _lbl;
    private Separator.DisplayStyles _displayStyle;
    /// <summary>
    /// Gap in pixels between the caption's right edge and the start of the horizontal line.
    /// </summary>
    private int _hhSpace;
    private bool _once;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Separator()
    {
      // SupportsTransparentBackColor must be set before BackColor becomes Transparent below,
      // because Control rejects a transparent back colour without it.
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
      // The label has to exist before the colour setters below run, since ForeColor and BackColor
      // write through to it.
      _lbl = new Label();
      _lbl.AutoSize = true;
      _lbl.Visible = false;
      _lbl.Parent = this;
      _hhSpace = 3;
      LightColor = SystemColors.ControlLightLight;
      DarkColor = SystemColors.ControlDark;
      ForeColor = SystemColors.Highlight;
      BackColor = Color.Transparent;
      Padding = new Padding(3);
      // Assigned directly rather than through DisplayStyle, so the label stays hidden until text
      // arrives.
      _displayStyle = Separator.DisplayStyles.Horizontal;
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      base.OnPaintBackground(e);
    }

    /// <summary>
    /// Zeichnet die Linie (dunkel, darunter bzw. rechts daneben hell): waagrecht in der Mitte rechts neben
    /// der Beschriftung, senkrecht in der Mitte.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      using (Pen dark = new Pen(_color2))
      using (Pen light = new Pen(_color1))
      {
        if (_displayStyle == Separator.DisplayStyles.Horizontal)
        {
          // Example: Padding.Left 3 and a 40-pixel label put the label's Right at 43, so the line
          // starts at 46; without a visible caption it starts at 3.
          int x = _lbl.Visible ? _lbl.Right + _hhSpace : Padding.Left;
          // Height 20 puts the dark line at y 9 and the light one at y 10.
          int y = Height / 2 - 1;
          e.Graphics.DrawLine(dark, x, y, Width - Padding.Right - 1, y);
          e.Graphics.DrawLine(light, x, y + 1, Width - Padding.Right - 1, y + 1);
        }
        else
        {
          // Width 10 puts the dark line at x 4 and the light one at x 5.
          int x = Width / 2 - 1;
          e.Graphics.DrawLine(dark, x, Padding.Top, x, Height - Padding.Bottom - 1);
          e.Graphics.DrawLine(light, x + 1, Padding.Top, x + 1, Height - Padding.Bottom - 1);
        }
      }
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      PlaceLabel();
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      PlaceLabel();
    }

    protected override void OnPaddingChanged(EventArgs e)
    {
      base.OnPaddingChanged(e);
      PlaceLabel();
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      // Reassigning the current style reruns its setter, so caption visibility follows the new
      // text.
      DisplayStyle = _displayStyle;
      PlaceLabel();
    }

    /// <summary>
    /// Beschriftung links, senkrecht in der Mitte.
    /// </summary>
    private void PlaceLabel()
    {
      // Integer division centres the label vertically: height 20 with label height 13 gives y 3.
      _lbl.Location = new Point(Padding.Left, (Height - _lbl.Height) / 2);
      Invalidate();
    }

    /// <summary>
    /// Text, ForeColor and BackColor are kept here and handed on to the caption label.
    /// </summary>
    public override string Text
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _lbl.Text;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _lbl.Text = value; OnTextChanged(EventArgs.Empty); }
    }

    [DefaultValue(typeof (Color), "ControlLightLight")]
    public Color LightColor
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _color1;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _color1 = value;
        Invalidate();
      }
    }

    [DefaultValue(typeof (Color), "ControlDark")]
    public Color DarkColor
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _color2;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _color2 = value;
        Invalidate();
      }
    }

    [DefaultValue(typeof (Color), "Highlight")]
    public override Color ForeColor
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => base.ForeColor;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { base.ForeColor = value; _lbl.ForeColor = value; }
    }

    [DefaultValue(typeof (Color), "Transparent")]
    public override Color BackColor
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => base.BackColor;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { base.BackColor = value; _lbl.BackColor = value; }
    }

    [DefaultValue(typeof (Separator.DisplayStyles), "Horizontal")]
    public Separator.DisplayStyles DisplayStyle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _displayStyle;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _displayStyle = value;
        // The caption shows only in horizontal mode with non-blank text; vertical mode hides it in
        // every case.
        if (value == Separator.DisplayStyles.Horizontal)
          _lbl.Visible = !string.IsNullOrWhiteSpace(_lbl.Text);
        else
          _lbl.Visible = false;
        Invalidate();
      }
    }

    public enum DisplayStyles
    {
      Horizontal,
      Vertical,
    }
  }
}
