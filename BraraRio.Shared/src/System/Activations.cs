using System.Diagnostics;

namespace System
{
    /// <summary>Meldungen der Anwendung an die Ablaufverfolgung (Trace).</summary>
    public static class Activations
    {
        /// <summary>Schreibt eine Warnung in die Ablaufverfolgung.</summary>
        public static void Warning(string message)
        {
            Trace.TraceWarning(message);
        }
    }
}
