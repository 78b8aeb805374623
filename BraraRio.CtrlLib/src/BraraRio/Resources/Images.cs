using System.Drawing;

namespace BraraRio.Resources
{
    /// <summary>
    /// Erzeugte Bilder.
    /// </summary>
    public static class Images
    {
        /// <summary>
        /// Ein vollständig transparentes Bild der angegebenen Größe (Platzhalter, z.B. in einer ImageList).
        /// </summary>
        public static Image GetTransparentImage(int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(Color.Transparent);
            return bmp;
        }
    }
}
