/*
 * Prepares small buttons for high-DPI screens by giving them an empty 32-bit ImageList with
 * left-aligned images, then fills that list with one transparent image on the first paint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace BraraRio.CtrlLib
{
    [System.Drawing.ToolboxBitmap( typeof( System.Windows.Forms.Button ) )]
    public class Button : System.Windows.Forms.Button
    {
        public Button()
            : base()
        {
            // Only buttons at most 25 high and 150 wide get the list, and only when the scale
            // factor is above 1.0.
            if( BraraRio.Scaling.CurScaleFactor > 1.0f && this.Height <= 25 && this.Width <= 150 )
            {
                ImageList list = new ImageList();
                list.ColorDepth = ColorDepth.Depth32Bit;
                //Is current Dpi setting greater than normal?
                this.ImageList = list;
                this.ImageAlign = ContentAlignment.MiddleLeft;
            }
        }

        protected override void OnPaint( PaintEventArgs pe )
        {
            if( this.ImageList != null && ( this.ImageList.Images.Count == 0 && BraraRio.Scaling.CurScaleFactor > 1.0f ) )
            {
                // The list is empty at this point, so the fallback of 16 always applies; adding 2
                // below gives an 18 by 18 image.
                int iheight = this.ImageList.Images.Count > 0 ? (int)(this.ImageList.Images[0].Height * BraraRio.Scaling.CurScaleFactor) : 16;
                iheight = iheight + 2;
                this.ImageList.Images.Add( BraraRio.Resources.Images.GetTransparentImage( iheight, iheight ) );
            }
            base.OnPaint( pe );
        }
    }
}
