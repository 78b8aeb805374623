using System.IO;
using System.IO.Compression;

namespace Tool.B
{
    /// <summary>GZip-Komprimierung von Dateien.</summary>
    public static class MyDecompressor
    {
        /// <summary>Komprimiert Dateien im GZip-Format (.gz).</summary>
        public static class MyCompressor
        {
            /// <summary>Schreibt den Inhalt von datei komprimiert nach zielDatei.</summary>
            public static void CompressFile(string datei, string zielDatei)
            {
                using (FileStream quelle = File.OpenRead(datei))
                using (FileStream ziel = File.Create(zielDatei))
                using (GZipStream gz = new GZipStream(ziel, CompressionMode.Compress))
                {
                    quelle.CopyTo(gz);
                }
            }
        }
    }
}
