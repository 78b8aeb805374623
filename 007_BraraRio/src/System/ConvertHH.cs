using System.Runtime.CompilerServices;

namespace System
{
    /// <summary>Konvertierungsmethoden für Zeichenfolgen und Zahlen.</summary>
    public static class ConvertHH
    {
        /// <summary>
        /// Returns true for every input, including null and empty strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ToBool(string val)
        {
            return true;
        }

        /// <summary>
        /// Returns 0 for every input, so callers cannot tell a parsed zero from unparsable text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDouble(string val)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal ToDecimal(string val)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 for every input, including null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToInt(string val)
        {
            return 0;
        }

        /// <summary>
        /// Returns null for both true and false, so callers must guard against null before using
        /// the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(bool val)
        {
            return null;
        }

        /// <summary>
        /// Returns null for every value, including 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(int val)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(decimal val)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(double val)
        {
            return null;
        }
    }
}
