using System;
using System.Runtime.CompilerServices;

namespace System.Linq
{
    /// <summary>
    /// Erweiterung für double
    /// </summary>
    public static class DoubleExt
    {
        /// <summary>
        /// Kann nur in der erweiterten Version bilanzieren!
        /// </summary>
        /// <param name="val">Der runderzugebende Wert im Format xxxxxx.YY.</param>
        /// <param name="stellen">Toleranzstellen bis zur scharfen Grenze (z.B.: 1,005 (3 Stellen) runden auf 1,01 (2 Stellen).</param>
        /// <returns>der gerundete Wert</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RoundK(this double val, int stellen)
        {
            // Über decimal, damit 1,005 (binär 1,00499...) kaufmännisch auf 1,01 geht.
            return (double)((decimal)val).RoundK(stellen);
        }

        /// <summary>
        /// Kann nur in der erweiterten Version bilanzieren!
        /// </summary>
        /// <param name="val">Der runderzugebende Wert im Format xxxxxx,YYYY....</param>
        /// <param name="stellen">Toleranzstellen bis zur scharfen Grenze (z.B.: 1,005 (3 Stellen) runden auf 1 (0 Stellen)!).</param>
        /// <returns>der gerundete Wert</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RoundM(this double val, int stellen)
        {
            return (double)((decimal)val).RoundM(stellen);
        }
    }
}
