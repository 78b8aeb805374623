/*
 * Bitmap and Icon helpers built on System.Drawing. SetOpacity and ToGrayscale redraw an image
 * through a ColorMatrix onto a new bitmap, and the Resize overloads scale to a factor or an exact
 * size. Combine draws a second image, scaled with Resize, over the first, and its Icon and Image
 * overloads both end in the Bitmap one. Get16x16 through Get48x48 all end in Get, which returns an
 * icon of a given pixel size. Resize, Combine and Get can return an input object itself instead of
 * a new one.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace System.Linq
{
    public static class ImageExt
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Bitmap SetOpacity(this Bitmap original, float opacity)
        {
            // Hl's value for the source's top-left pixel, compared later with the same value taken
            // from the redrawn bitmap.
            var fGrey = Hl.FarbtonVonFarbeFindenGrauStufe(original.GetPixel(0, 0));

            Bitmap bmp = new Bitmap(original.Width, original.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // This starting matrix maps each colour c to 0.5 - 0.5c and multiplies alpha by
                // -0.5. It applies only when opacity is above 0.8, because both lower ranges
                // overwrite the same seven cells.
                ColorMatrix cm = new ColorMatrix();
                cm.Matrix00 = -0.5f;
                cm.Matrix11 = -0.5f;
                cm.Matrix22 = -0.5f;
                cm.Matrix33 = -0.5f;
                cm.Matrix40 = 0.5f;
                cm.Matrix41 = 0.5f;
                cm.Matrix42 = 0.5f;

                var vz = Hl.VectorZeichen(opacity);
                var bMit1 = false;
                var bMitHell = false;
                
                // For opacity up to 0.5, colours become 0.1c + 0.1 and alpha is multiplied by 0.6,
                // drawn over white. An opaque black pixel, for example, becomes grey 0.1 at alpha
                // 0.6.
                if (opacity <= 0.5)
                {
                    cm.Matrix00 = 0.1f;
                    cm.Matrix11 = 0.1f;
                    cm.Matrix22 = 0.1f;
                    cm.Matrix33 = 0.6f;
                    cm.Matrix40 = 0.1f;
                    cm.Matrix41 = 0.1f;
                    cm.Matrix42 = 0.1f;
                    bMitHell = true;
                    bMit1 = true;
                }
                else if (opacity <= 0.8)
                {
                    // For opacity above 0.5 up to 0.8, alpha is unchanged and each colour channel
                    // drops by 0.2, drawn over white. White 1.0 becomes 0.8, and channels below
                    // 0.2 clip to 0.
                    cm.Matrix00 = 1;
                    cm.Matrix11 = 1;
                    cm.Matrix22 = 1;
                    cm.Matrix33 = 1;

                    cm.Matrix40 = -0.2f;
                    cm.Matrix41 = -0.2f;
                    cm.Matrix42 = -0.2f;
                    bMitHell = true;
                }

                ImageAttributes ia = new ImageAttributes();
                ia.SetColorMatrix(cm);

                // Only the two lower ranges start from white; above 0.8 the image is drawn over
                // the new bitmap's transparent pixels.
                if (bMitHell)
                    g.Clear(Color.White);

                g.DrawImage(original, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, ia);

                // Redraw step, skipped in the lowest range (bMit1). When Hl.VectorZeichen(opacity)
                // is positive and the redrawn top-left pixel's Hl value is below the source's, the
                // three colour offsets are set to +0.1. They were -0.2 in the middle range or 0.5
                // above 0.8. The bitmap is then cleared to white and drawn again, so colours are
                // raised instead of lowered.
                var b = Hl.FarbtonVonFarbeFindenGrauStufe(bmp.GetPixel(0, 0));
                if (vz > 0)
                {
                    if (bMit1 == false && b < fGrey)
                    {
                        cm.Matrix40 = 0.1f;
                        cm.Matrix41 = 0.1f;
                        cm.Matrix42 = 0.1f;
                        ia.SetColorMatrix(cm);
                        g.Clear(Color.White);
                        g.DrawImage(original, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, ia);
                    }
                }
            }
            return bmp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Bitmap Resize(this Bitmap img, double percentage)
        {
            // percentage is a factor, not 0 to 100: 0.5 on a 200×100 bitmap gives 100×50. The
            // casts truncate, so 0.333 on a width of 100 gives 33. A factor that yields 0 makes
            // the Bitmap constructor throw.
            int width = (int)(img.Width * percentage);
            int height = (int)(img.Height * percentage);

            return Resize(img, width, height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Bitmap Resize(this Bitmap imageToResize, int newWidth, int newHeight)
        {
            // Matching sizes return the input object itself, so a caller that disposes the result
            // also disposes the source.
            if (newHeight == imageToResize.Height && newWidth == imageToResize.Width)
                return imageToResize;

            int sourceWidth = imageToResize.Width;
            int sourceHeight = imageToResize.Height;

            float nPercentW;
            float nPercentH;

            // destWidth and destHeight equal newWidth and newHeight up to float rounding, so the
            // source is stretched to fill the target without keeping its aspect ratio. For
            // example, 200×100 to 50×50 squeezes the width by 4 and the height by 2.
            nPercentW = ((float)newWidth / (float)sourceWidth);
            nPercentH = ((float)newHeight / (float)sourceHeight);

            int destX = 0;
            int destY = 0;

            int destWidth = (int)(sourceWidth * nPercentW);
            int destHeight = (int)(sourceHeight * nPercentH);

            Bitmap bmPhoto = new Bitmap(newWidth, newHeight,
                                     PixelFormat.Format32bppArgb);
            bmPhoto.SetResolution(imageToResize.HorizontalResolution, imageToResize.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;

            grPhoto.DrawImage(imageToResize,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(0, 0, imageToResize.Width, imageToResize.Height),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();
            return bmPhoto;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Bitmap Combine(this Bitmap original, Bitmap smallBmp)
        {
            try
            {
                // A null original returns smallBmp and a null smallBmp returns original; when both
                // are null, the result is null.
                if (original == null)
                    return smallBmp;
                if (smallBmp == null)
                    return original;

                // The scale that fits original into 128×128. For a 256×64 original it is min(0.5,
                // 2) = 0.5, so smallBmp is resized to 128×32 and drawn at (0, 96), with its
                // bottom-right corner at (128, 128) of original.
                var scale = Math.Min(128f / original.Width, 128f / original.Height);
                var width = (int)(original.Width * scale);
                var height = (int)(original.Height * scale);

                // The new Bitmap copies the Resize result, which may be smallBmp itself, so the
                // using disposes only the copy and never the caller's overlay.
                using (Bitmap sm = new Bitmap(smallBmp.Resize(width, height)))
                {
                    // Drawing happens on original itself, so the passed bitmap is changed and
                    // returned. Graphics.FromImage throws for indexed pixel formats; that
                    // exception is shown and rethrown like any other.
                    using (Graphics g = Graphics.FromImage(original))
                    {
                        g.CompositingQuality = CompositingQuality.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.CompositingMode = CompositingMode.SourceOver;
                        g.SmoothingMode = SmoothingMode.HighQuality;

                        g.DrawImage(sm, new PointF(128 - sm.Width, 128 - sm.Height));
                        g.Save();
                    }
                }

                return original;
            }
            catch (ExternalException)
            {
                // Both handlers show a message box and then rethrow the same exception, so the
                // caller still sees the failure.
                MessageBox.Show("ObjectExt.Combine ExternalException", "Fehler");
                throw;
            }
            catch (Exception ex)
            {
                MessageBox.Show("ObjectExt.Combine\r\n\r\n" + ex.Message, "Fehler");
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Bitmap Combine(this Bitmap original, Icon smallBmp)
        {
            return Combine(original, smallBmp.ToBitmap());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Bitmap Combine(this Bitmap original, Image smallBmp)
        {
            // The cast throws InvalidCastException for an Image that is not a Bitmap, such as a
            // Metafile, before the Bitmap overload runs.
            return Combine(original, (Bitmap)smallBmp);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Icon ToIcon(this Bitmap bmp)
        {
            // Icon.FromHandle wraps the handle made by GetHicon without owning it; disposing the
            // Icon does not free that handle.
            return Icon.FromHandle(bmp.GetHicon());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Bitmap ToGrayscale(this Bitmap original, float opacity = 1f)
        {
            // The matrix is the identity except that alpha is multiplied by opacity, so colours
            // stay unchanged and only transparency changes. Opacity 0.5 turns alpha 255 into about
            // 128, and the default 1 gives a plain copy.
            Bitmap higt = new Bitmap(original.Width, original.Height);
            using (Graphics g = Graphics.FromImage(higt))
            {
                ColorMatrix cm = new ColorMatrix(new float[][]{
            new float[]{1, 0, 0, 0, 0},
            new float[]{0, 1, 0, 0, 0},
            new float[]{0, 0, 1, 0, 0},
            new float[]{0, 0, 0, opacity, 0},
            new float[]{0, 0, 0, 0, 1},
            });

                ImageAttributes attributes = new ImageAttributes();
                attributes.SetColorMatrix(cm);
                g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);
            }
            return higt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Icon Get16x16(this Icon original)
        {
            return Get(original, MultiIcon.displayType.ToolbarButton);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Icon Get24x24(this Icon original)
        {
            return Get(original, MultiIcon.displayType.SmallIcon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Icon Get32x32(this Icon original)
        {
            return Get(original, MultiIcon.displayType.MediumIcon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Icon Get48x48(this Icon original)
        {
            return Get(original, MultiIcon.displayType.LargestIcon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Icon Get(this Icon original, MultiIcon.displayType size)
        {
            // The displayType value is used directly as the pixel width and height. An icon
            // already that size is returned as is. Otherwise its bitmap is scaled with
            // GetThumbnailImage and wrapped as a new Icon through GetHicon.
            if (original.Width == (int)size && original.Height == (int)size)
                return original;

            return Icon.FromHandle(((Bitmap)original.ToBitmap().GetThumbnailImage((int)size, (int)size, null, IntPtr.Zero)).GetHicon());
        }
    }
}
