/*
 * A split container that paints double-buffered and draws an etched 3D border around its splitter
 * bar.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
  public class SplitContainer : System.Windows.Forms.SplitContainer
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      // Trennbalken mit Griffrand zeichnen.
      ControlPaint.DrawBorder3D(e.Graphics, SplitterRectangle, Border3DStyle.Etched);
    }

    /// <summary>
    /// UserPaint routes painting through OnPaint above; the buffering styles reduce flicker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SplitContainer() => SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
  }
}
