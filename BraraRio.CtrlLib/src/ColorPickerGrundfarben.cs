/*
 * Shows a set of color swatches as small UltraPanels inside a scrolling panel and lets the user
 * pick one by clicking. PaintColors builds one swatch per entry of the virtual ColorMask, OnResize
 * flows them into rows, and the Color setter finds and borders the swatch whose back color
 * matches. Clicking a swatch sets Color and raises ColorChanged. Arrow keys move the selected
 * swatch within the child order, and Reorder lays the swatches out again. Mouse messages that
 * reach the control itself are passed on to the panel instead of the base handler. Hover and
 * selection are shown only through border color, alpha and thickness.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Grundfarben. Wird auch als Basis für "meine Farben" verwendet.
    /// Wichtig dabei: ColorMask vorher laden. 
    /// </summary>
    internal class ColorPickerGrundfarben : UserControl
    {
        public delegate void ColorChangeDelegate(Color c);
        /// <summary>
        /// Raised by pan_Click after Color has been set, carrying the resulting Color value.
        /// </summary>
        public event ColorChangeDelegate ColorChanged;
        /// <summary>
        /// Raised by Reorder before the panels are re-added, with the back color of the swatch just
        /// moved by the arrow keys.
        /// </summary>
        public event ColorChangeDelegate ColorEnter;
        public event ColorChangeDelegate ColorLeave;

        /// <summary>
        /// Backing list for the base ColorMask; it stays null until the getter first runs and
        /// creates it empty.
        /// </summary>
        BindingList<Color> _colors;
        /// <summary>
        /// Swatch currently drawn as selected, or null. Its border is reset by the Color setter and
        /// by OnLostFocus.
        /// </summary>
        UltraPanel _currentSelected;
        /// <summary>
        /// Selected color; it stays Color.Empty until a matching swatch is chosen.
        /// </summary>
        Color _color;

        // WM_ Messages
        private enum MouseMessages
        {
            /// <summary>
            /// Win32 mouse message ids. WndProc checks m.Msg against these values to decide which
            /// messages skip the base handler.
            /// </summary>
            WM_LBUTTONDOWN = 0x0201,
            WM_LBUTTONUP = 0x0202,
            WM_MBUTTONDOWN = 0x0207,
            WM_MBUTTONUP = 0x0208,
            WM_RBUTTONDOWN = 0x0204,
            WM_RBUTTONUP = 0x0205,
            WM_MOUSEMOVE = 0x0200,
            WM_MOUSEWHEEL = 0x020A,
            WM_MOUSEHWHEEL = 0x020E
        }

        /// <summary>
        /// Konstruktur für Designer
        /// </summary>
        public ColorPickerGrundfarben()
            : base()
        {
            InitializeComponent();
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region ColorMask (laden, muss nicht veraendert werden)
        /// <summary>
        /// Masken-liste der Farben. Nur verdeckt, weil systemabhängig.
        /// 
        /// Die Maske wird zwar nicht editiert, es kann aber vorbelegt werden.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected internal virtual BindingList<Color> ColorMask
        {
            // Lazily creates an empty list, so PaintColors can always enumerate it. PaintColors
            // reads this through the virtual property, so an override such as the one in
            // ColorPickerEigeneFarben decides which colors are drawn.
            get
            {
                if (_colors == null)
                    _colors = new BindingList<Color>();
                return _colors;
            }
            set
            {
                // Only replaces the reference. Nothing is repainted until PaintColors runs again,
                // for example when the control becomes visible or gets focus.
                _colors = value;
            }
        } 
        #endregion

        #region Color
        /// <summary>
        /// Ausgewählte Farbe
        /// </summary>
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                // Clears the old selection border first, so at most one swatch looks selected.
                SetUnselected(_currentSelected);
                if (value.IsEmpty)
                {
                    _currentSelected = null;
                    _color = Color.Empty;
                }
                else
                {
                    // Matching uses Color equality, which in System.Drawing compares the name and
                    // known-color state as well as ARGB. So Color.FromArgb(255, 0, 0) does not
                    // find a swatch built from Color.Red. Before PaintColors has run there are no
                    // swatches to match. If nothing matches, _color and _currentSelected keep
                    // their previous values and only the border was reset.
                    foreach (var p in ultraPanel1.ClientArea.Controls.OfType<UltraPanel>())
                    {
                        if (p.Appearance.BackColor == value)
                        {
                            _currentSelected = p;
                            SetSelected(p);
                            _color = value;
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Events ControlSystem, different color-picker (eigene oder vordefinierte)
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Rebuilds the swatches each time the control is shown, so changes to ColorMask appear
            // then.
            if (Visible)
                PaintColors();
        }

        protected override void OnResize(EventArgs e)
        {
            // Flows the swatches into rows. When a row runs past the usable width (panel width
            // minus scroll bar minus 10), its swatches are resized to share the leftover space.
            // Each pass starts from the size PaintColors gives, so resizing does not add up.
            if (this.ultraPanel1.ClientArea.Controls.Count > 1)
            {
                Size size = new Size(16, 16);
                Point loc = new Point();
                int yScrollWidth = SystemInformation.VerticalScrollBarWidth + 2;
                List<Control> ctrlsperrow = new List<Control>();
                // Worked example: a 300 px panel with a 17 px scroll bar gives 300 - 19 - 10 =
                // 271. Swatches step 21 px (16 plus a 5 px gap), so the 14th one, at X 273,
                // overflows. Then dif = (271 - 14*16 - 14*5) / 14 = -23 / 14 = -1 in integer
                // division. All 14 listed swatches become 15 px, and the 14th starts the next row
                // 20 px lower.
                int xbreitegesamt = this.ultraPanel1.Width - yScrollWidth - 10;
                foreach (Control ctrl in this.ultraPanel1.ClientArea.Controls)
                {
                    ctrl.Size = size;
                    ctrlsperrow.Add(ctrl);
                    // The overflowing swatch is already in ctrlsperrow. It is counted and resized
                    // with the row it is about to leave, then placed at X 0 of the next row.
                    if (loc.X + ctrl.Width > xbreitegesamt)
                    {
                        int dif = Convert.ToInt32((xbreitegesamt - (ctrl.Width * ctrlsperrow.Count) -(ctrlsperrow.Count*5))/ctrlsperrow.Count);
                        foreach (Control c in ctrlsperrow)
                        {
                            var p = dif+ c.Width;
                            c.Size = new Size(p,p);
                        }
                            loc.X = 0;
                        loc.Y = loc.Y + ctrl.Height + 5;
                        // A fresh list starts the next row; the swatch just moved down is not in
                        // it.
                        ctrlsperrow = new List<Control>();
                    }
                    ctrl.Location = loc;
                    loc.X = loc.X + ctrl.Width + 5;
                }
            }
            base.OnResize(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // PaintColors discards all swatches and builds new ones from ColorMask, so an order
            // set with the arrow keys does not survive a focus change.
            PaintColors();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Only removes the borders; _currentSelected and _color stay set.
            SetUnselected(_currentSelected);
            SetHover(null);
            base.OnLostFocus(e);
        }


        protected override bool IsInputKey(Keys keyData)
        {
            // Returning true for the plain arrow keys makes them reach OnKeyDown instead of moving
            // focus to the next control.
            switch (keyData)
            {
                    // Alle Pfeiltasten sollen als Tasten erkannt werden.
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Left:
                    return true;
                default:
                    return false;
            }
        }


        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Arrow keys move the selected swatch within the ClientArea child order, not within
            // ColorMask, and do nothing without a selection. Each case first checks that the
            // target index lies inside the collection. SetChildIndex then moves the swatch and
            // Reorder lays everything out again.
            if (_currentSelected != null)
            {
                switch (e.KeyData)
                {
                    case Keys.Down:
                        // Down moves 13 places forward, or 26 when e.Control is set. It is allowed
                        // only while more than that many swatches follow.
                        if (ultraPanel1.ClientArea.Controls.IndexOf(_currentSelected) < (ultraPanel1.ClientArea.Controls.Count - (e.Control ? 26 : 13)))
                        {
                            var index = ultraPanel1.ClientArea.Controls.IndexOf(_currentSelected);
                            ultraPanel1.ClientArea.Controls.SetChildIndex(_currentSelected, index + (e.Control ? 26 : 13));
                            Reorder();
                            // Setting SuppressKeyPress to true also sets Handled to true, so the
                            // key produces no KeyPress.
                            e.Handled = false;
                            e.SuppressKeyPress = true;
                        }
                        break;
                    case Keys.Left:
                        if (ultraPanel1.ClientArea.Controls.IndexOf(_currentSelected) != 0)
                        {
                            var index = ultraPanel1.ClientArea.Controls.IndexOf(_currentSelected);
                            ultraPanel1.ClientArea.Controls.SetChildIndex(_currentSelected, index - 1);
                            Reorder();
                            e.Handled = false;
                            e.SuppressKeyPress = true;
                        }
                        break;
                    case Keys.Right:
                        if (ultraPanel1.ClientArea.Controls.IndexOf(_currentSelected) < ultraPanel1.ClientArea.Controls.Count - 1)
                        {
                            var index = ultraPanel1.ClientArea.Controls.IndexOf(_currentSelected);
                            ultraPanel1.ClientArea.Controls.SetChildIndex(_currentSelected, index + 1);
                            Reorder();
                            e.Handled = false;
                            e.SuppressKeyPress = true;
                        }
                        break;
                    case Keys.Up:
                        // Up needs an index above 13 (26 with e.Control) before moving back by
                        // that amount.
                        if (ultraPanel1.ClientArea.Controls.IndexOf(_currentSelected) > (e.Control ? 26 : 13))
                        {
                            var index = ultraPanel1.ClientArea.Controls.IndexOf(_currentSelected);
                            ultraPanel1.ClientArea.Controls.SetChildIndex(_currentSelected, index - (e.Control ? 26 : 13));
                            Reorder();
                            e.Handled = false;
                            e.SuppressKeyPress = true;
                        }
                        break;
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Any message listed in MouseMessages goes to the WndProc of the ClientArea's parent
            // when that parent implements IUltraControl, and never to base.WndProc. All other
            // messages take the normal path.
            if (Enum.IsDefined(typeof(MouseMessages), m.Msg))
            {
                if (ultraPanel1.ClientArea.Parent is IUltraControl)
                    (ultraPanel1.ClientArea.Parent as IUltraControl).WndProc(ref m);
            }
            else
                base.WndProc(ref m);
        }

        private void pan_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            if (e.Element is PanelUIElement)
            {
                // Hover borders are drawn only on unselected swatches, so the black selection
                // border is not replaced by the blue one.
                if (e.Element.Control != _currentSelected)
                    SetHover(e.Element.Control as UltraPanel);
            }
        }

        private void pan_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
            if (e.Element is PanelUIElement)
            {
                // Leaving likewise skips the selected swatch, keeping its selection border.
                if (e.Element.Control != _currentSelected)
                    SetUnHover(e.Element.Control as UltraPanel);
            }
        }

        /// <summary>
        /// Klick auf ein Farbfeld: Farbe wählen und ColorChanged auslösen.
        /// </summary>
        private void pan_Click(object sender, EventArgs e)
        {
            // The handler is attached to each swatch's ClientArea, so the sender's Parent is the
            // swatch UltraPanel. The Color setter selects the swatch and stores the color; the
            // event then reports Color as the setter left it.
            Color = ((UltraPanel)((Control)sender).Parent).Appearance.BackColor;
            if (ColorChanged != null)
                ColorChanged(Color);
        }
        #endregion

        #region private methothen für Farben
        /// <summary>
        /// Re-adds all panels in their new child order and lays them out in it. The list is copied
        /// first because removing items while iterating the collection would change it.
        /// </summary>
        private void Reorder()
        {
            if (ColorEnter != null)
                ColorEnter(_currentSelected.Appearance.BackColor);
            // The moved swatch's index is kept because the panel is fetched again by position
            // after the re-add. Re-adding in list order keeps the same order.
            var index = ultraPanel1.ClientArea.Controls.IndexOf(_currentSelected);
            //create local list
            List<UltraPanel> panels = new List<UltraPanel>();
            foreach (UltraPanel ctrl in ultraPanel1.ClientArea.Controls)
            {
                panels.Add(ctrl);
            }
            foreach (UltraPanel panel in panels)
            {
                ultraPanel1.ClientArea.Controls.Remove(panel);
            }
            foreach (UltraPanel panel in panels)
            {
                ultraPanel1.ClientArea.Controls.Add(panel);
            }
            _currentSelected = (UltraPanel)ultraPanel1.ClientArea.Controls[index];
            // The moved swatch gets the blue hover border.
            SetHover(_currentSelected);
            // The swatches flow again in their new order.
            OnResize(EventArgs.Empty);
        }


        /// <summary>
        /// Removes all swatches and creates a new 16 x 16 UltraPanel for each ColorMask entry,
        /// wiring hover and click handlers. Initial X positions step 21 px from 5. From the 20th
        /// swatch on, they sit at Y 43 with 25 px steps: i 19 at (5, 43), i 20 at (30, 43). A later
        /// OnResize or Reorder replaces these positions.
        /// </summary>
        protected void PaintColors()
        {
            Point loc = new Point();
            int i = 0;
            ultraPanel1.ClientArea.Controls.Clear();
            foreach (Color c in ColorMask)
            {
                UltraPanel pan = new UltraPanel();
                pan.SuspendLayout();
                pan.Name = "_uPanel_" + c.ToKnownColor();
                pan.Size = new System.Drawing.Size(16, 16);
                pan.BorderStyle = UIElementBorderStyle.Solid;
                pan.ClientArea.BackColor = Color.Transparent;
                pan.ClientArea.BackColorInternal = Color.Transparent;
                pan.Appearance.BackColor = c;
                pan.ClientArea.DoubleClickAction = PanelDoubleClickAction.MoveToFront;
                pan.MouseEnterElement += pan_MouseEnterElement;
                pan.MouseLeaveElement += pan_MouseLeaveElement;
                pan.ClientArea.Click += pan_Click;
                // Dark known colors get a white ForeColor on the swatch's ClientArea. Colors made
                // with Color.FromArgb are not known colors, so they keep the default.
                if (c.ToKnownColor().ToString() == "DarkBlue" ||
                        c.ToKnownColor().ToString() == "Transparent"  ||
                        c.ToKnownColor().ToString() == "Black" ||
                    c.ToKnownColor().ToString() == "DarkGray" ||
                    c.ToKnownColor().ToString() == "DarkGreen" ||
                    c.ToKnownColor().ToString() == "DarkMagenta" ||
                    c.ToKnownColor().ToString() == "DarkOliveGreen" ||
                    c.ToKnownColor().ToString() == "DarkRed")
                { pan.ClientArea.ForeColor = Color.White; }
                this.ultraPanel1.ClientArea.Controls.Add(pan);
                loc.X = 5 + (i * 21);
                // Count already includes the swatch just added, so the second row starts at i =
                // 19.
                if (this.ultraPanel1.ClientArea.Controls.Count > 19)
                { loc = new Point(5 + ((i - 19) * 25), 43); }

                pan.Location = loc;

                pan.ResumeLayout(false);
                pan.PerformLayout();
                pan.Visible = true;
                i += 1;
            }
            // Invalidate followed by Update forces the repaint now instead of on the next paint
            // cycle.
            ultraPanel1.ClientArea.Invalidate();
            ultraPanel1.Invalidate();
            Invalidate();
            Update();
        }

        #region Mouse ueber einer Color
        private void SetHover(UltraPanel panel)
        {
            if (panel != null)
            {
                // Hover shows an opaque DodgerBlue border; SetUnHover makes the border alpha
                // transparent again.
                panel.Appearance.BorderAlpha = Alpha.Opaque;
                panel.Appearance.BorderColor = Color.DodgerBlue;
                panel.Invalidate();
            }
        }

        private void SetUnHover(UltraPanel panel)
        {
            if (panel != null)
            {
                panel.Appearance.BorderAlpha = Alpha.Transparent;
                panel.Invalidate();
            }
        }

        private void SetSelected(UltraPanel panel)
        {
            if (panel != null)
            {
                // Selection is shown as a 2 px opaque black border.
                panel.Appearance.BorderAlpha = Alpha.Opaque;
                panel.Appearance.BorderColor = Color.Black;
                panel.Appearance.BorderThickness = 2;
                panel.Invalidate();
            }
        }

        private void SetUnselected(UltraPanel panel)
        {
            if (panel != null)
            {
                // Resets the border color and thickness but leaves BorderAlpha as it was.
                panel.Appearance.BorderColor = Color.Transparent;
                panel.Appearance.BorderThickness = 1;
                panel.Invalidate();
            }
        }
        #endregion
        #endregion

        #region Component Designer generierter Code
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;

        /// <summary>
        /// ultraPanel1 fills the control and scrolls; all swatches live in its ClientArea.
        /// </summary>
        private void InitializeComponent()
        {
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.AutoScroll = true;
            this.ultraPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(300, 80);
            this.ultraPanel1.TabIndex = 0;
            // 
            // ColorPickerGrundfarben
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraPanel1);
            this.Name = "ColorPickerGrundfarben";
            this.Size = new System.Drawing.Size(300, 80);
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
