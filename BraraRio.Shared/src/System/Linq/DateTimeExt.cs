using BraraRio;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace System.Linq
{
    /// <summary>
    /// Diese Erweiterungsklasse für DateTime-Objekte stellt Prüf- und Formatierungsmethoden bereit.
    /// </summary>
    public static class DateTimeExt
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime Add(this DateTime value, TimeSpanHH tsValue)
        {
            return value.AddTicks(tsValue.Ticks);
        }

        #region Methods
        /// <summary>Konvertiert das Jahr und den Monat in eine Zahl vom Typ YYYYMM (201601 für 01/2016).</summary>
        /// <param name="value">Datetime-Objekt.</param>
        /// <returns>Zahl vom Typ YYYYMM.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int YYYYMM(this DateTime value)
        {
            return value.Year * 100 + value.Month;
        }

        /// <summary>Konvertiert das Jahr, den Monat in den Tag in eine Zahl vom Typ YYYYMMDD (20160102 für  02.01.2016).</summary>
        /// <param name="value">Datetime-Objekt.</param>
        /// <returns>Zahl vom Typ YYYYMMDD.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int YYYYMMDD(this DateTime value)
        {
            return value.YYYYMM() * 100 + value.Day;
        }

        /// <summary>Konvertiert das Jahr, den Monat in den Tag in eine Zahl vom Typ YYYYMMDDHH (2016010218 für 02.01.2016 18 Uhr).
        /// Raundet die Uhrzeit nicht auf.</summary>
        /// <param name="value">Datetime-Objekt.</param>
        /// <returns>Zahl vom Typ YYYYMMDDHH.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long YYYYMMDDHH(this DateTime value)
        {
            return value.YYYYMMDD() * 100L + value.Hour;
        }

        /// <summary>Konvertiert das Jahr, den Monat in den Tag in eine Zahl vom Typ YYYYMMDDHHMM (201601021815 für 02.01.2016 18:15 Uhr).
        /// Raundet nicht auf.</summary>
        /// <param name="value">Datetime-Objekt.</param>
        /// <returns>Zahl vom Typ YYYYMMDDHHMM.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long YYYYMMDDHHMM(this DateTime value)
        {
            return value.YYYYMMDDHH() * 100 + value.Minute;
        }

        /// <summary>Konvertiert das Jahr, den Monat in den Tag in eine Zahl vom Typ YYYYMMDDHHMMSS (20160102181520 für 02.01.2016 18:15:20 Uhr).</summary>
        /// <param name="value">Datetime-Objekt.</param>
        /// <returns>Zahl vom Typ YYYYMMDDHHMMSS.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long YYYYMMDDHHMMSS(this DateTime value)
        {
            return value.YYYYMMDDHHMM() * 100 + value.Second;
        }

        /// <summary>Formatiert in der Kombination des Kurzen Datumsformat und des Zeitformat (hh:mm ohne Sekunden).</summary>
        /// <param name="value">Datetime-Objekt.</param>
        /// <returns>Formatierte Zeichenfolge.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToShortDateTimeString(this DateTime value)
        {
            return value.ToShortDateString() + " " + value.ToShortTimeString();
        }

        /// <summary>Formatiert in der Kombination des Langen Datumsformat und des Zeitformat (hh:mm).</summary>
        /// <param name="value">Datetime-Objekt.</param>
        /// <returns>Formatierte Zeichenfolge.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToLongDateTimeString(this DateTime value)
        {
            return value.ToLongDateString() + " " + value.ToShortTimeString();
        }

        /// <summary>Setzt bei Datum mit Uhrzeit h:mm:ss die Sekunden 0.</summary>
        /// <param name="value">Datetime-Objekt.</param>
        /// <returns>neues Datetime-Objekt.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime NormalizeTime(this DateTime value)
        {
            return value.NormalizeTime(false);
        }

        /// <summary>Setzt bei Datum mit Uhrzeit h:mm:ss die Sekunden 0.</summary>
        /// <param name="value">Datetime-Objekt.</param>
        /// <returns>neues Datetime-Objekt.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime NormalizeTime(this DateTime value, bool withSeconds)
        {
            // withSeconds: nur die Millisekunden fallen weg, sonst auch die Sekunden.
            return withSeconds ? value.ResetMilliseconds() : value.ResetSeconds();
        }

        /// <summary>Verwandelt ein datum in ein String (Sortierbarer Wert) von links soriert...</summary>
        /// <param name="val">es kann ein Datum (incl. Uhrzet) übergeben werden oder nur die Zeit von einen Tag.</param>
        /// <param name="mitUhrzeit">true gehört Uhrzeit sonst zur Sorte</param>
        /// <returns>"JJJJ.mm.tt hh:mm:ss"</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DateToUniStr(this DateTime val, bool mitUhrzeit)
        {
            return val.ToString(mitUhrzeit ? "yyyy.MM.dd HH:mm:ss" : "yyyy.MM.dd", CultureInfo.InvariantCulture);
        }
        /// <summary>Erstellt ein Datum oder Zeit(valve) aus einen Universal-String (s.o.)</summary>
        /// <param name="val">"JJJJ.mm.tt hh:mm:ss" or "1.1.0001 hh:mm:ss"</param>
        /// <returns>Datum oder Zeit(valve), je nach Parameter</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime FromUniStr(string val)
        {
            DateTime d;
            DateTime.TryParseExact(val, new[] { "yyyy.MM.dd HH:mm:ss", "yyyy.MM.dd", "d.M.yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
            return d;
        }

        /// <summary>Holt sich von MyDateTime den WochenTag.</summary>
        /// <returns>De WochenTag.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetWeekDay(this DateTime val)
        {
            return val.GetWeekDay(false);
        }
        /// <summary>Holt sich von MyDateTime den WochenTag (auf Wunsch ohne (bzw. nur ein) Punkt).</summary>
        /// <param name="shortName">wenn zugetroffen ist das Ergebnis nur zwei Zeichn lang</param>
        /// <returns>De WochenTag.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetWeekDay(this DateTime val, bool shortName)
        {
            DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
            return shortName ? dtf.GetShortestDayName(val.DayOfWeek) : dtf.GetDayName(val.DayOfWeek);
        }

        /// <summary>Extrahiert aus DateTime-Objekt die Uhrzeit.</summary>
        /// <returns>TimeSpan-Objekt</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeSpanHH ToTimeSpan(this DateTime val)
        {
            return new TimeSpanHH(val.TimeOfDay.Ticks);
        }
        #endregion

        #region Kalenderwochen...
        /// <summary>Erstellt eine Kalenderwochennummer gemäß ISO 8601 (Montag Startwoche).</summary>
        /// <param name="datum">Datum, von dem die Woche ermittelt werden soll.</param>
        /// <returns>Kalenderwoche.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToKW(this DateTime datum) => datum.ToKalenderWoche();

        /// <summary>Erstellt eine Kalenderwochennummer gemäß ISO 8601 (Montag Startwoche).</summary>
        /// <param name="datum">Datum, von dem die Woche ermittelt werden soll.</param>
        /// <returns>Kalenderwoche.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToKalenderWoche(this DateTime datum)
        {
            // Die Woche gehört zu dem Jahr, in dem ihr Donnerstag liegt; KW 1 enthält den 4. Januar.
            DateTime donnerstag = datum.GetMonday().AddDays(3);
            return (donnerstag.DayOfYear - 1) / 7 + 1;
        }

        /// <summary>Erstellt ein Jahr, zu dem die im Datum angegebene KW gehört (Problem, wenn Woche 1 im December anfängt).</summary>
        /// <param name="datum">Datum, zu dem ermittelt werden soll, zu welcher KW es gehört (für die aber ganz</param>
        /// <returns>Jahr, zu dem die KW ganz gehört</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToKWJahr(this DateTime datum)
        {
            return datum.GetMonday().AddDays(3).Year;
        }
        #endregion

        #region Methoden zur Zeitberechnung
        /// <summary>Erstellt die Quartalsnummer anhand des Monats.</summary>
        /// <param name="datum">Datum, von dem das Quartal ermittelt werden soll.</param>
        /// <returns>Quartalsnummer (1-4).</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToQuartal(this DateTime datum)
        {
            return (datum.Month - 1) / 3 + 1;
        }

        /// <summary>Erstellt den hierzugehörenden Montag der passenden Woche.</summary>
        /// <param name="datum">Datum, von dem der Montag bestimmt werden soll.</param>
        /// <returns>Datum des Montages.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetMonday(this DateTime datum)
        {
            return datum.Date.AddDays(-(((int)datum.DayOfWeek + 6) % 7));
        }

        /// <summary>Erstellt den hierzugehörenden Sonntag der passenden Woche.</summary>
        /// <param name="datum">Datum, von dem der Sonntag bestimmt werden soll.</param>
        /// <returns>Datum des Sonntags.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetSunday(this DateTime datum)
        {
            return datum.GetMonday().AddDays(6);
        }

        /// <summary>Ermittelt den ersten Tag des aktuellen Monats.</summary>
        /// <param name="datum">Der Monat um den eingesetzten Tag auszugeben.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetMonthFirst(this DateTime datum)
        {
            return new DateTime(datum.Year, datum.Month, 1);
        }
        /// <summary>Ermittelt den letzten Tag des aktuellen Monats.</summary>
        /// <param name="datum">Der Monat um den eingesetzten Tag auszugeben.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetMonthLast(this DateTime datum)
        {
            return datum.GetMonthFirst().AddMonths(1).AddDays(-1);
        }

        /// <summary>Ermittelt den ersten Tag des Quartals.</summary>
        /// <param name="datum">Das Quartal um den eingesetzten Tag auszugeben.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetQuartalStart(this DateTime datum)
        {
            return new DateTime(datum.Year, (datum.ToQuartal() - 1) * 3 + 1, 1);
        }

        /// <summary>Ermittelt den letzten Tag des Quartals.</summary>
        /// <param name="datum">Das Quartal um den eingesetzten Tag auszugeben.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetQuartalEnde(this DateTime datum)
        {
            return datum.GetQuartalStart().AddMonths(3).AddDays(-1);
        }

        /// <summary>Ermittelt den ersten Tag des aktuellen Jahres.</summary>
        /// <param name="datum">Das Jahr um den eingesetzten Tag auszugeben.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetYearsFirst(this DateTime datum)
        {
            return new DateTime(datum.Year, 1, 1);
        }

        /// <summary>Ermittelt den letzten Tag des aktuellen Jahres.</summary>
        /// <param name="datum">Das Jahr um den eingesetzten Tag auszugeben.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetYearsLast(this DateTime datum)
        {
            return new DateTime(datum.Year, 12, 31);
        }
        #endregion

        /// <summary>Liefert wahr, wenn der Zeit - Faktor des DateTime-Objektes auf 00:00:00 steht.</summary>
        /// <param name="val">Das ist der Zeit-Faktor des DateTime-Objektes.</param>
        /// <returns>wahr / falsch</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsUhrzeit0(this DateTime val)
        {
            return val.TimeOfDay == TimeSpan.Zero;
        }

        /// <summary>Nulle die Sekunden vom aktuellen Wert.</summary>
        /// <param name="value">Der Wert, der vor Ort "wat Neues" bekommt.</param>
        /// <returns>Gepimptes...</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ResetSeconds(this DateTime value)
        {
            return value.AddTicks(-(value.Ticks % TimeSpan.TicksPerMinute));
        }

        /// <summary>
        /// Nulle die Millisekunden vom aktuellen Wert.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ResetMilliseconds(this DateTime value)
        {
            return value.AddTicks(-(value.Ticks % TimeSpan.TicksPerSecond));
        }

        /// <summary>
        /// Erstellt den UnixTimestamp(, also die Zeit in Sekunden seit 01.01.1970 (UTC)).
        /// </summary>
        /// <param name="me">Das aktuelle DateTime-Objekt</param>
        /// <returns>die im Unixtimestamp umgerechnete Zeit</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToUnixTimestamp(this DateTime me)
        {
            return (me.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        /// <summary>Ermittelt die Anzahl der angebrochenen / vollständigen Monate  zwischen zwei Datumsangaben.</summary>
        /// <param name="me">Das aktuelle DateTime-Objekt.</param>
        /// <param name="datumBis">Das Ende-Datum.</param>
        /// <param name="nurVolle">Ist diese Flag gesetzt, brauchen wir immer einen vollen Monat bis zur Verlängerung.</param>
        /// <returns>Anzahl der Monate</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetAnzMonate(this DateTime me, DateTime datumBis, bool nurVolle = false)
        {
            // Monatswechsel zwischen den Daten; ein Rest bis zum Tag im Monat zählt als angebrochener Monat.
            int monate = (datumBis.Year - me.Year) * 12 + datumBis.Month - me.Month;
            if (datumBis.Day < me.Day && nurVolle)
                monate--;
            else if (datumBis.Day > me.Day && !nurVolle)
                monate++;
            return monate;
        }
    }
}
