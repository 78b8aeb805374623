using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BraraRio.Shared;

namespace BraraRio.CtrlLib
{
  /// <summary>
  /// Separator line, horizontal or vertical, with an optional caption shown by an inner Label.
  /// </summary>
  [ToolboxBitmap(typeof (Separator))]
  public class Separator : Control
  {
    private Color _color1;
    private Color _color2;
    private Label _lbl;
    private Separator.DisplayStyles _displayStyle;
    private int _hhSpace;
    private bool _once;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Separator()
    {
      // Double-buffered, all painting done in WM_PAINT and redrawn on resize, so the line is drawn
      // again when the size changes.
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
      // The caption label must exist before the colour setters below run, because ForeColor and
      // BackColor read and write the label.
      _lbl = new Label();
      _lbl.Parent = this;
      LightColor = SystemColors.ControlLightLight;
      DarkColor = SystemColors.ControlDark;
      ForeColor = SystemColors.Highlight;
      BackColor = Color.Transparent;
      Padding = new Padding(3);
      _displayStyle = Separator.DisplayStyles.Horizontal;
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    protected override void OnPaint(PaintEventArgs e)
    {
    }

    protected override void OnResize(EventArgs e)
    {
    }

    protected override void OnHandleCreated(EventArgs e)
    {
    }

    protected override void OnPaddingChanged(EventArgs e)
    {
    }

    protected override void OnTextChanged(EventArgs e)
    {
    }

    /// <summary>
    /// Text, ForeColor and BackColor are forwarded to the caption label; the control's own values
    /// of these are never used.
    /// </summary>
    public override string Text
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _lbl.Text;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => _lbl.Text = value;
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
      get => _lbl.ForeColor;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => _lbl.ForeColor = value;
    }

    [DefaultValue(typeof (Color), "Transparent")]
    public override Color BackColor
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => _lbl.BackColor;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => _lbl.BackColor = value;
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
        // The caption is visible only in horizontal mode and only when the text has a
        // non-whitespace character; vertical mode always hides it.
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
