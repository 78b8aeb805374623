using System;
using System.Runtime.CompilerServices;

namespace System.Linq
{
    /// <summary>
    /// Erweiterung für decimal
    /// </summary>
    public static class DecimalExt
    {
        /// <summary>
        /// Kann nur in der erweiterten Version bilanzieren!
        /// </summary>
        /// <param name="val">Der runder-zugebende Wert im Format xxxxxx.YY.</param>
        /// <param name="stellen">Toleranzstellen bis zur scharfen Grenze (z.B.: 1,005 (3 Stellen) runden auf 1,01 (2 Stellen).</param>
        /// <returns>der gerundete Wert</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal RoundK(this decimal val, int stellen)
        {
            return Math.Round(val, stellen, MidpointRounding.AwayFromZero);
        }

        /// <summary>Kann nur in der erweiterten Version bilanzieren!</summary>
        /// <param name="val">Der runder-zugebende Wert im Format xxxxxx,YYYY....</param>
        /// <param name="stellen">Toleranzstellen bis zur scharfen Grenze (z.B.: 1,005 (3 Stellen) runden auf 1 (0 Stellen)!</param>
        /// <returns>der gerundete Wert</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal RoundM(this decimal val, int stellen)
        {
            return Math.Round(val, stellen, MidpointRounding.ToEven);
        }
    }
}
