/*
 * Draws a small drop-down arrow button in combo box style and tracks the mouse to show normal,
 * hot, pressed and disabled looks. The mouse and enabled handlers only set the two state flags and
 * call Invalidate. OnPaint reads the flags, with disabled taking precedence over pressed and
 * pressed over hot. With visual styles it draws the themed combo box drop-down part; otherwise it
 * draws borders, lines and a filled arrow by hand inside DownRect. Width and height are each kept
 * between 18 and 25 pixels.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Summary description for DropDownButton.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(DropDownButton))]
    public class DropDownButton : System.Windows.Forms.Control
    {
        #region << Declarations / Variables >>
        /// <summary>
        /// Created on the first themed paint and reused; each paint only switches its element to
        /// the current state.
        /// </summary>
        private VisualStyleRenderer _renderer;
        private bool _isHot, _isPressed;
        #endregion

        #region << Constructor >>
        public DropDownButton()
        {
            // UserPaint hands all drawing to OnPaint, ResizeRedraw repaints on every resize, and
            // double buffering avoids flicker from the frequent state repaints.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);

            Width = 20;
            Height = 20;
            _isHot = false;
            _isPressed = false;
        }
        #endregion

        #region << Protected Methods >>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Fills the whole client area with the parent's background first, so any pixels the
            // themed part or the border leave uncovered blend with the parent.
            e.Graphics.Clear(Parent.BackColor);
            if (Application.RenderWithVisualStyles)
            {
                if (_renderer == null)
                    _renderer = new VisualStyleRenderer(VisualStyleElement.ComboBox.DropDownButton.Normal);

                if (Enabled == false)
                    _renderer.SetParameters(VisualStyleElement.ComboBox.DropDownButton.Disabled);
                else if (_isPressed == true)
                    _renderer.SetParameters(VisualStyleElement.ComboBox.DropDownButton.Pressed);
                else if (_isHot == true)
                    _renderer.SetParameters(VisualStyleElement.ComboBox.DropDownButton.Hot);
                else
                    _renderer.SetParameters(VisualStyleElement.ComboBox.DropDownButton.Normal);

                // The themed part fills the full client area, unlike the classic path, which draws
                // inside DownRect.
                _renderer.DrawBackground(e.Graphics, new Rectangle(0, 0, Width, Height));
            }
            else
            {
                //draw background based on button state
                if (Enabled == false)
                    e.Graphics.FillRectangle(SystemBrushes.Control, DownRect);
                else if (_isPressed == true)
                {
                    // Dark outer lines on the left and top edges and lighter inner lines one pixel
                    // further in give the pressed button a sunken look.
                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, DownRect.X, DownRect.Y,
                        DownRect.X, DownRect.Y + DownRect.Height);

                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, DownRect.X, DownRect.Y, DownRect.X + DownRect.Width, DownRect.Y);

                    e.Graphics.DrawLine(SystemPens.ControlDark, (DownRect.X + 1), (DownRect.Y + 1),
                        (DownRect.Width + DownRect.X - 1), (DownRect.Y + 1));

                    e.Graphics.DrawLine(SystemPens.ControlDark, (DownRect.X + 1), (DownRect.Y + 1),
                       (DownRect.X + 1), (DownRect.Height + DownRect.Y - 1));

                    // For a 20 by 20 button, DownRect is 18 high and 2 * 18 / 5 is 7 in integer
                    // division, so this line runs at y = 11 across the width.
                    e.Graphics.DrawLine(SystemPens.ControlDarkDark, 0,
                        DownRect.Height - 2 * DownRect.Height / 5,
                        DownRect.Width, DownRect.Height - 2 * DownRect.Height / 5);
                }
                else if (_isHot == true)
                {
                    ControlPaint.DrawBorder(e.Graphics, DownRect, Color.Black, ButtonBorderStyle.Solid);
                    e.Graphics.FillRectangle(SystemBrushes.Control, DownRect.X + 1, DownRect.Y + 1, DownRect.Width - 2, DownRect.Height - 2);
                }
                else
                    ControlPaint.DrawBorder(e.Graphics, DownRect, Color.Black, ButtonBorderStyle.Solid);

                // Arrow points for a 20 by 20 button: Width / 3 is 6, so x is 10 + (6 - 7) = 9,
                // then 10, then 9; y is 10 - 2 = 8, then 10 + 2 = 12, then 10 + (4 - 2) = 12.
                int[] x = new int[3] { Width / 2 + (Width / 3 - 7), Width / 2, Width / 2 + (Width / 3 - 7) };
                int[] y = new int[3] { (Height / 2 - Height / 10), Height / 2 + (Height / 10), Height / 2 + (Height / 5 - 2) };

                //create the points for the arrow
                Point[] points = new Point[] {
                    new Point (x[0], y[0]),
                    new Point (x[1], y[1]),
                    new Point (x[2], y[2])
                };
                e.Graphics.DrawPolygon(new Pen(Color.Black), points);
                e.Graphics.FillPolygon(new SolidBrush(Color.Black), points);
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Any dimension outside 18 to 25 is reset to 20, so a height of 30 becomes 20; that
        /// assignment raises this handler again, and the new size then passes the check.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            // restrict button size
            if (Height > 25 || Height < 18)
                Height = 20;

            if (Width > 25 || Width < 18)
                Width = 20;

            base.OnSizeChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Clearing the flags on disable makes a later re-enable paint the normal state rather
            // than a stale hot or pressed one.
            if (Enabled == false)
            {
                _isHot = false;
                _isPressed = false;
            }
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _isHot = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _isHot = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _isPressed = true;
            // Hot is cleared so that the pressed look is drawn; OnMouseUp restores it if the
            // pointer is still over the button.
            _isHot = false;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _isPressed = false;
            // Cursor.Position is in screen coordinates and is converted to client coordinates
            // before the hit test.
            if (this.ClientRectangle.Contains(this.PointToClient(Cursor.Position)))
                _isHot = true;

            Invalidate();
            base.OnMouseUp(e);
        }
        #endregion

        #region << Private Properties >>
        /// <summary>
        /// The client area shrunk by one pixel on every side; for a 20 by 20 button it is (1, 1,
        /// 18, 18).
        /// </summary>
        private Rectangle DownRect
        {
            get
            {
                return new Rectangle(1, 1, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
            }
        }
        #endregion
    }
}
