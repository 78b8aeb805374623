using System.Drawing;
using System.IO;

namespace System
{
    /// <summary>Kleine Hilfsfunktionen für Pfade, Farben und Zahlen.</summary>
    public static class Hl
    {
        /// <summary>Legt das Verzeichnis eines Pfades an, falls es fehlt.</summary>
        /// <param name="path">Pfad eines Verzeichnisses oder einer Datei.</param>
        /// <param name="isFile">true: path ist eine Datei, angelegt wird ihr Verzeichnis.</param>
        /// <returns>Das (jetzt vorhandene) Verzeichnis.</returns>
        public static string EnsureFullPath(string path, bool isFile)
        {
            string dir = isFile ? Path.GetDirectoryName(Path.GetFullPath(path)) : Path.GetFullPath(path);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Graustufe (Helligkeit 0..255) einer Farbe nach den Gewichten 0,299 R + 0,587 G + 0,114 B.</summary>
        public static int FarbtonVonFarbeFindenGrauStufe(Color farbe)
        {
            return (int)Math.Round(0.299 * farbe.R + 0.587 * farbe.G + 0.114 * farbe.B);
        }

        /// <summary>Vorzeichen eines Wertes: -1, 0 oder 1.</summary>
        public static int VectorZeichen(float wert)
        {
            return Math.Sign(wert);
        }
    }
}
