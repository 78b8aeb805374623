using System.Runtime.CompilerServices;
using System.Security;

using System.IO.Compression;
using static Tool.B.MyDecompressor;

namespace BraraRio.Shared
{    
    public class GZip
    {
        /// <summary>
        /// Always returns true and never writes to fehler; exceptions from the compressor reach the
        /// caller unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DateiKomprimieren(string datei, string zielDatei, ref string fehler)
        {
            MyCompressor.CompressFile(datei, zielDatei);
            return true;
        }
    }
}
