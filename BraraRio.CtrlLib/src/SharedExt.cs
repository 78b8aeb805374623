using System.Drawing;

namespace BraraRio.Shared.Ext
{
    /// <summary>
    /// Erweiterungen für Zeichenketten.
    /// </summary>
    internal static class StringExtensions
    {
        /// <summary>
        /// True, wenn der Text weder null noch leer ist.
        /// </summary>
        internal static bool IsNotNothingOrEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }
    }
}

namespace BraraRio.Shared
{
    /// <summary>
    /// Anzeigeformate der Eingabefelder.
    /// </summary>
    internal static class DataFormats
    {
        /// <summary>
        /// Breitestes Zahlenformat; seine Länge begrenzt die Eingabe numerischer Felder.
        /// </summary>
        internal const string NumericField = "-###,###,###,##0.00";
    }
}

namespace BraraRio.CtrlLib
{
    internal static class BitmapExtensions
    {
        /// <summary>
        /// True, wenn das Bild mindestens einen nicht deckenden Bildpunkt hat.
        /// </summary>
        internal static bool IsTransparent(this Bitmap bitmap)
        {
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    if (bitmap.GetPixel(x, y).A < 255)
                        return true;
            return false;
        }
    }
}
