using System.Runtime.CompilerServices;
using System.Security;

using System.IO.Compression;
using static Tool.B.MyDecompressor;

namespace BraraRio.Shared
{    
    public class GZip
    {
        /// <summary>
        /// Komprimiert datei nach zielDatei (.gz); bei einem Fehler steht dessen Text in fehler und
        /// das Ergebnis ist false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DateiKomprimieren(string datei, string zielDatei, ref string fehler)
        {
            try
            {
                MyCompressor.CompressFile(datei, zielDatei);
                return true;
            }
            catch (System.Exception ex)
            {
                fehler = ex.Message;
                return false;
            }
        }
    }
}
