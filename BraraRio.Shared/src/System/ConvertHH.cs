using System.Globalization;
using System.Runtime.CompilerServices;

namespace System
{
    /// <summary>Konvertierungsmethoden für Zeichenfolgen und Zahlen.</summary>
    public static class ConvertHH
    {
        /// <summary>
        /// "true"/"false", eine Zahl (nicht 0 ist wahr) oder "ja"; alles andere, auch null, ist false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ToBool(string val)
        {
            bool b;
            int i;
            if (bool.TryParse(val, out b))
                return b;
            // VB-Art: jede Zahl außer 0 ist wahr (z.B. "1", "-1"), ebenso "ja".
            return int.TryParse(val, out i) ? i != 0 : string.Equals(val, "ja", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Zahl in der aktuellen Kultur; nicht lesbarer Text gibt 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDouble(string val)
        {
            double d;
            return double.TryParse(val, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal ToDecimal(string val)
        {
            decimal d;
            return decimal.TryParse(val, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0;
        }

        /// <summary>
        /// Ganze Zahl in der aktuellen Kultur; nicht lesbarer Text und null geben 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToInt(string val)
        {
            int i;
            return int.TryParse(val, NumberStyles.Integer, CultureInfo.CurrentCulture, out i) ? i : 0;
        }

        /// <summary>
        /// "True" oder "False"; ToBool liest es zurück.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(bool val)
        {
            return val.ToString();
        }

        /// <summary>
        /// Zahl als Text in der aktuellen Kultur.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(int val)
        {
            return val.ToString(CultureInfo.CurrentCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(decimal val)
        {
            return val.ToString(CultureInfo.CurrentCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToString(double val)
        {
            return val.ToString(CultureInfo.CurrentCulture);
        }
    }
}
