/*
 * Draws a radio option with its own check image and text on top of the standard RadioButton
 * painting, and grows to fit its text. OnPaint rebuilds both check bitmaps on each paint and
 * resizes the control from the line count and a measured text width. It then draws hover and
 * pressed frames from _mouseOver and _mouseDown and picks a text colour from the enabled,
 * highlight and hover state. The mouse handlers keep those flags current and repaint neighbouring
 * options. At high DPI the constructor scales the height and stores the starting bounds, which the
 * first OnLayout uses once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    [ToolboxBitmap( typeof( RadioButton ) )]
    public partial class Radiobox : RadioButton
    {
        private System.Drawing.Font _oldFont;
        private bool _settingFont;
        private bool _mouseOver;
        private bool _mouseDown;
        private bool _highDPI;
        private Rectangle _highDPI_DesignerFirstBounds;
        /// <summary>
        /// OnPaint uses this field instead of the base ForeColor; OnEnabledChanged resets it to
        /// WindowText or GrayText.
        /// </summary>
        private Color _foreColor = SystemColors.WindowText;

        public event PaintEventHandler AdditionalPaint;

        public Radiobox()
        {
            // At a scale of 1.5, a height of 17 becomes Convert.ToInt32(25.5) = 26, since ties
            // round to the even number.
            if( base.Height == 17 && Scaling.CurScaleFactor != 1.0f )
            {
                _highDPI_DesignerFirstBounds = new Rectangle( base.Left, base.Top, base.Width, base.Height );
                base.Height = Convert.ToInt32( 17 * Scaling.CurScaleFactor );
                _highDPI = true;
            }
        }

        [DefaultValue( "" )]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Null or empty text is ignored, so the text cannot be cleared through this
                // property.
                if( value == null || value == "" )
                    return;
                base.Text = value;
                // Every change of text resets the height to one line, 17 or its scaled value;
                // OnPaint then makes it taller for text with several lines.
                if( _highDPI )
                    this.Height = Convert.ToInt32( 17 * Scaling.CurScaleFactor );
                else
                    this.Height = 17;
                Invalidate();
            }
        }

        public new Color ForeColor
        {
            get
            {
                return this._foreColor;
            }
            set
            {
                // The colour is only stored, without a repaint; the next paint picks it up.
                this._foreColor = value;
            }
        }

        protected override void OnCheckedChanged( EventArgs e )
        {
            base.OnCheckedChanged( e );
            Invalidate();
        }

        protected override void OnFontChanged( EventArgs e )
        {
            base.OnFontChanged( e );
            // Guards against re-entry while a font change is being handled.
            if( this._settingFont )
                return;
            this._settingFont = true;
            this._oldFont = this.Font;
            Invalidate();
            this._settingFont = false;
        }

        protected override void OnVisibleChanged( EventArgs e )
        {
            base.OnVisibleChanged( e );
        }

        protected override void OnPaint( PaintEventArgs pevent )
        {
            base.OnPaint( pevent );
            // Both bitmaps are created anew on every paint.
            Bitmap checkImage = new Bitmap(BraraRio.Res.Icons.Check.ToBitmap());
            Bitmap disabledCheckImage = new Bitmap(BraraRio.Res.Icons.CheckboxCheckedDisabled);

            pevent.Graphics.TextContrast = 4;

            if( this.Text == null )
                this.Text = "";
            // The test checks only the image for the current enabled state, but both images are
            // then made transparent.
            if( !(!this.Enabled ? disabledCheckImage : checkImage).IsTransparent() )
            {
                checkImage.MakeTransparent();
                disabledCheckImage.MakeTransparent();
            }
            this.ImageAlign = ContentAlignment.MiddleLeft;
            // Runs only when the control is no wider than the check image plus one pixel. It
            // narrows the control to the measured text width plus one when that is smaller, and
            // then turns Visible off and on again.
            if( this.ClientRectangle.Width <= checkImage.Width + 1 && this.Text != "" )
            {
                this.Size = new Size( this.ClientRectangle.Width - 1, this.ClientRectangle.Height );
                int textWidth = this.MeasureText( this.Text, pevent.Graphics, checkImage );
                if( this.Size.Width > textWidth + 1 )
                {
                    this.Width = textWidth + 1;
                    this.Visible = false;
                    this.Visible = true;
                }
                else
                {
                    this.SelectionStart = 1;
                    this.SelectionLength = 1;
                    this.SelectionLength = 0;
                }
            }
            if( this.Text != "" )
            {
                // Line breaks and other characters are counted apart. The height is one
                // check image height per line, so "A\nB" gets twice the image height.
                int otherCharCount = 0;
                int lineBreakCount = 0;
                for( int index = 0; index < this.Text.Length; ++index )
                {
                    if( this.Text[index] == '\n' )
                        ++lineBreakCount;
                    else
                        ++otherCharCount;
                }
                int width = this.Width;
                int height = checkImage.Height * ( lineBreakCount + 1 );
                if( otherCharCount == 0 )
                    width += 2;
                Graphics graphics = this.CreateGraphics();
                // The width grows in steps of 10 until the measured text overshoots it by less
                // than one "x". At width 100, with text measuring 125 and an "x" of 7, it goes to
                // 110 and then 120, where 5 < 7 ends the loop.
                while( TextRenderer.MeasureText( this.Text, this.Font, new Size( width, height ) ).Width - width >= graphics.MeasureString( "x", this.Font ).Width )
                {
                    width += 10;
                    this.Width = width;
                    // The height is reset here only for more than one line break; the final Size
                    // below applies the computed height in every case.
                    if( lineBreakCount > 1 )
                        this.Height = checkImage.Height * ( lineBreakCount + 1 );
                    base.Invalidate();
                    base.Update();
                }
                graphics.Dispose();
                this.Size = new Size( width, height );
            }
            // A positive MouseOverAdder draws the frames outside the client area. A 100×20 client
            // with 2 gives a hover frame at (-4,-4) sized 104×24, and the pressed frame sits two
            // pixels further up and to the left.
            if( this.MouseOverAdder > 0 )
            {
                if( this._mouseOver )
                {
                    Rectangle clientRectangle = this.ClientRectangle;
                    clientRectangle.Offset(-2, -2);
                    clientRectangle.Inflate( this.MouseOverAdder, this.MouseOverAdder );
                    pevent.Graphics.DrawRectangle( System.Drawing.SystemPens.ControlDark, clientRectangle );
                }
                if( this._mouseDown )
                {
                    Rectangle clientRectangle = this.ClientRectangle;
                    clientRectangle.Offset( -4, -4 );
                    clientRectangle.Inflate( this.MouseOverAdder, this.MouseOverAdder );
                    pevent.Graphics.DrawRectangle( System.Drawing.SystemPens.ControlDarkDark, clientRectangle );
                }
            }
            else if( this.MouseOverAdder < 0 )
            {
                // A negative MouseOverAdder shrinks the frames inward: -2 on a 100×20 client gives
                // a hover frame at (3,3) sized 96×16.
                if( this._mouseOver )
                {
                    Rectangle clientRectangle = this.ClientRectangle;
                    clientRectangle.Inflate( this.MouseOverAdder, this.MouseOverAdder );
                    clientRectangle.Offset( 1, 1 );
                    pevent.Graphics.DrawRectangle( System.Drawing.SystemPens.ControlDark, clientRectangle );
                }
                if( this._mouseDown )
                {
                    Rectangle clientRectangle = this.ClientRectangle;
                    clientRectangle.Offset( -1, -1 );
                    clientRectangle.Inflate( this.MouseOverAdder, this.MouseOverAdder );
                    pevent.Graphics.DrawRectangle( System.Drawing.SystemPens.ControlDarkDark, clientRectangle );
                }
            }
            // Empty text draws neither the check image nor any text, leaving only the base
            // painting and the frames.
            if( this.Text == "" )
                return;
            Color color = this.Enabled ? this.ForeColor : System.Drawing.SystemColors.GrayText;
            bool selected = this.Checked;
            // With outward frames, a pressed option is drawn as selected before it is actually
            // checked.
            if( this.MouseOverAdder > 0 )
                selected = this._mouseDown || this.Checked;
            // && binds tighter than ||, so this matches either hover without a press under
            // OppGroupHover, or a press under OppGroupPressed, and in both cases only while the
            // colour is WindowText.
            if( this.OppGroupHover && color == System.Drawing.SystemColors.WindowText && ( this._mouseOver && !this._mouseDown ) || this.OppGroupPressed && color == System.Drawing.SystemColors.WindowText && this._mouseDown )
            {
                if( checkImage.GetPixel( 0, 0 ) == Color.Magenta )
                    checkImage.MakeTransparent( Color.Magenta );
                color = SystemColors.ControlDarkDark;
            }
            else if( this.HighLight && selected && color == System.Drawing.SystemColors.WindowText )
                color = this.ForeColor;
            else if( this.HighLight && !selected && color == System.Drawing.SystemColors.WindowText )
            {
                // A highlighted option that is not selected gets the same darker text colour as
                // the hover case above.
                if( checkImage.GetPixel( 0, 0 ) == Color.Magenta )
                    checkImage.MakeTransparent( Color.Magenta );
                color = SystemColors.ControlDarkDark;
            }
            int imageHeight = checkImage.Height;
            StringFormat format = new StringFormat();
            int imageX = 0;
            int y = 0;
            // The parity of the image height sets the layout. Even: text near-aligned and centred
            // on the middle of the control; one line (16 high) is centred on y = 8, the image's
            // middle. Odd: the image moves right by half the height and the text is centered; 15
            // gives x = 7. The text always starts at x = image height.
            if( imageHeight % 2 == 0 )
            {
                y = this.Height / 2;
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Near;
            }
            else
            {
                imageX = imageHeight / 2;
                format.Alignment = StringAlignment.Center;
            }
            // The disabled image is drawn when the control is disabled; otherwise the check image
            // is drawn.
            pevent.Graphics.DrawImage( this.Enabled ? checkImage : disabledCheckImage, imageX, 0 );
            // The text starts at an x equal to the image height, which places it to the right of a
            // square image.
            pevent.Graphics.DrawString( this.Text, this.Font, new SolidBrush( color ), imageHeight, (float)y, format );
        }

        /// <summary>
        /// Returns the widest measurement found plus the check image width. It measures the whole
        /// text wrapped at the current width first, then each substring from lineStart up to a line
        /// break and up to the end of the text.
        /// </summary>
        private int MeasureText( string text, Graphics g, Bitmap chk )
        {
            int lineStart = 0;
            StringFormat format = new StringFormat();
            format.FormatFlags |= StringFormatFlags.DisplayFormatControl;
            int maxWidth = (int)g.MeasureString( text, this.Font, this.Width, format ).Width + chk.Width;
            for( int index = 0; index < this.Text.Length; ++index )
            {
                if( this.Text[index] == '\n' && (int)g.MeasureString( this.Text.Substring( lineStart, index - lineStart ), this.Font, this.Width, format ).Width + chk.Width > maxWidth )
                    maxWidth = (int)g.MeasureString( this.Text.Substring( lineStart, index - lineStart ), this.Font, this.Width, format ).Width + chk.Width;
                if( index == this.Text.Length - 1 && (int)g.MeasureString( this.Text.Substring( lineStart, index - lineStart + 1 ), this.Font, this.Width, format ).Width + chk.Width > maxWidth )
                    maxWidth = (int)g.MeasureString( this.Text.Substring( lineStart, index - lineStart + 1 ), this.Font, this.Width, format ).Width + chk.Width;
            }
            format.Dispose();
            return maxWidth;
        }

        protected override void OnLayout( LayoutEventArgs e )
        {
            // Runs only once: the flag is cleared after the first layout, so later layouts skip
            // the rescaling.
            if( _highDPI )
            {
                // designer initial value
                int designerTop = _highDPI_DesignerFirstBounds.Top;
                int designerLeft = _highDPI_DesignerFirstBounds.Left;

                // reset size to what it is after form initialized
                base.Height = Convert.ToInt32( base.Height / Scaling.CurScaleFactor );
                // At a scale of 1.5, a height of 26 becomes Convert.ToInt32(17.33) = 17.
                base.Width = Convert.ToInt32( base.Width / Scaling.CurScaleFactor );

                // use old values because InitLayout is executing before we reach OnLayout (and override by designer size)
                this.Top += Convert.ToInt32( designerTop * Scaling.CurScaleFactor );
                // The stored designer position is added after scaling, so a designer Left of 10 at
                // a scale of 1.5 adds 15 to the current Left.
                this.Left += Convert.ToInt32( designerLeft * Scaling.CurScaleFactor );
                _highDPI = false;
            }
            base.OnLayout( e );
        }

        protected override void InitLayout()
        {
            this._oldFont = this.Font;
            if( this.FlatAppearance == null )
                return;
            this.FlatAppearance.CheckedBackColor = Color.Transparent;
        }

        protected override void OnMouseDown( MouseEventArgs mevent )
        {
            base.OnMouseDown( mevent );
            // Only the left button sets the pressed state; other buttons leave it unchanged.
            if( mevent.Button != MouseButtons.Left )
                return;
            this._mouseDown = true;
            Invalidate();
        }

        protected override void OnMouseUp( MouseEventArgs mevent )
        {
            base.OnMouseUp( mevent );
            if( mevent.Button != MouseButtons.Left )
                return;
            this._mouseDown = false;
            Invalidate();
        }

        protected override void OnMouseEnter( EventArgs e )
        {
            base.OnMouseEnter( e );
            this._mouseOver = true;
            // When the parent is not a RadioButton, it is tried as a Panel for the sibling repaint
            // below.
            Panel panel = this.Parent as Panel;
            if( this.Parent is System.Windows.Forms.RadioButton )
            {
                // The parent's full type name is compared as a string. Only on a match is the
                // parent cast to Radiobox and repainted, and only when its OppGroupHover is set.
                if( this.Parent.GetType().ToString() == "ZaldaLorLib.Tools.ctrlRadiobox" )
                {
                    Radiobox ctrlRadiobox = this.Parent as Radiobox;
                    if( ctrlRadiobox.OppGroupHover )
                        ctrlRadiobox.Invalidate();
                }
                else
                {
                    System.Windows.Forms.RadioButton parent = this.Parent as System.Windows.Forms.RadioButton;
                    if( this.OppGroupHover )
                        parent.Invalidate();
                }
            }
            else if( panel != null )
            {
                // Every sibling Radiobox with OppGroupHover set is repainted, including this one,
                // which is also invalidated below.
                foreach( Control control in panel.Controls )
                {
                    Radiobox ctrlRadiobox = control as Radiobox;
                    if( ctrlRadiobox != null && ctrlRadiobox.OppGroupHover )
                        ctrlRadiobox.Invalidate();
                }
            }
            Invalidate();
        }

        protected override void OnMouseLeave( EventArgs e )
        {
            base.OnMouseLeave( e );
            this._mouseOver = false;
            // Leaving also ends the pressed state, so no pressed frame stays after the pointer has
            // left.
            this._mouseDown = false;
            Panel panel = this.Parent as Panel;
            if( this.Parent is System.Windows.Forms.RadioButton )
            {
                if( this.Parent.GetType().ToString() == "ZaldaLorLib.Tools.ctrlRadiobox" )
                {
                    Radiobox ctrlRadiobox = this.Parent as Radiobox;
                    if( ctrlRadiobox.OppGroupHover )
                        ctrlRadiobox.Invalidate();
                }
                else
                {
                    System.Windows.Forms.RadioButton parent = this.Parent as System.Windows.Forms.RadioButton;
                    if( this.OppGroupHover )
                        parent.Invalidate();
                }
            }
            else if( panel != null )
            {
                foreach( Control control in panel.Controls )
                {
                    Radiobox ctrlRadiobox = control as Radiobox;
                    if( ctrlRadiobox != null && ctrlRadiobox.OppGroupHover )
                        ctrlRadiobox.Invalidate();
                }
            }
            Invalidate();
        }

        protected override void OnEnabledChanged( EventArgs e )
        {
            base.OnEnabledChanged( e );
            // This overwrites any ForeColor set earlier, so a custom colour must be set again
            // after Enabled changes.
            this.ForeColor = Enabled ? SystemColors.WindowText : SystemColors.GrayText;
        }
    }
}
