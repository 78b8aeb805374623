using BraraRio;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace System.Linq
{
    /// <summary>
    /// Diese Erweiterungsklasse für BraraRio.TimeSpanHH-Objekte stellt Prüf- und Formatierungsmethoden bereit.
    /// </summary>
    public static class TimeSpanHHExt
    {
        #region Methods
        /// <summary>Rundet die Sekunden auf die entsprechende Einheit die in der Methode übergeben werden kann (Minuten bzw. 0,25 Std.)  / Löst Warnung VB6-Berechnung aus.</summary>
        /// <param name="value">BraraRio.TimeSpanHH-Objekt des Zeit-Wertes.</param>
        /// <returns>gerundete Zeit (Minuten/Seconds).</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static DateTime NormalizeTime(this TimeSpanHH value)
        {
            // Uhrzeit am 1.1.2000, auf ganze Minuten gerundet (ab 30 Sekunden aufwärts).
            DateTime d = value.ToDate();
            return d.AddTicks(-(d.Ticks % TimeSpan.TicksPerMinute)).AddMinutes(d.Second >= 30 ? 1 : 0);
        }
        #endregion
    }
}
