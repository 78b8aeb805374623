using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Infragistics.Win;

namespace BraraRio.Browser
{
    /// <summary>
    /// Was die bedingte Formatierung (ConditionalFormatForm) je Datentyp braucht: die Vergleiche,
    /// die Prüfung des Vergleichswerts und seine Anzeige.
    /// </summary>
    internal static class DataTypeHandlerExt
    {
        private static readonly ConditionOperator[] Gleichheit = { ConditionOperator.Equals, ConditionOperator.NotEquals };

        private static readonly ConditionOperator[] Vergleiche =
        {
            ConditionOperator.Equals, ConditionOperator.NotEquals, ConditionOperator.GreaterThan,
            ConditionOperator.GreaterThanOrEqualTo, ConditionOperator.LessThan, ConditionOperator.LessThanOrEqualTo
        };

        private static readonly ConditionOperator[] Textvergleiche =
        {
            ConditionOperator.Equals, ConditionOperator.NotEquals, ConditionOperator.StartsWith,
            ConditionOperator.EndsWith, ConditionOperator.Contains, ConditionOperator.DoesNotContain
        };

        /// <summary>
        /// Die Vergleiche, die für den Datentyp Sinn haben: Text vergleicht auch Anfang, Ende und
        /// Inhalt, Zahlen, Daten und Zeiten auch größer und kleiner, ein unbekannter Typ nur gleich
        /// und ungleich.
        /// </summary>
        internal static ConditionOperator[] GetSupporteOperators(this IDataTypeHandler handler)
        {
            if (handler is DataTypeString)
                return Textvergleiche;
            if (handler is DataTypeUnkown)
                return Gleichheit;
            return Vergleiche;
        }

        /// <summary>
        /// Ob der Vergleichswert der Regel zum Datentyp passt. Zahlen und Daten stehen invariant in der
        /// Regel, Zahlen auch in der Schreibweise der Anzeige; Zeiten als Stunden[:Minuten].
        /// </summary>
        internal static bool ValidateConditionalFormat(this IDataTypeHandler handler, ConditionalFormat format)
        {
            string value = format.Value;
            if (value == null)
                return false;
            if (handler is DataTypeInt)
                return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out _);
            if (handler is DataTypeDouble)
                return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out _)
                    || double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out _);
            if (handler is DataTypeDate)
                return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
            if (handler is DataTypeTimeSpan || handler is DataTypeSingleTimeSpan)
                return Regex.IsMatch(value, @"^-?\d+(:[0-5]?\d)?$") || TimeSpan.TryParse(value, out _);
            return true;
        }

        /// <summary>
        /// Der Vergleichswert, wie er dem Benutzer gezeigt wird: invariant gespeicherte Zahlen und
        /// Daten in der Schreibweise der Anzeige, alles andere unverändert.
        /// </summary>
        internal static object OutputToString(this IDataTypeHandler handler, string value)
        {
            if (value == null)
                return "";
            if (handler is DataTypeInt || handler is DataTypeDouble)
            {
                decimal number;
                if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    return number.ToString(CultureInfo.CurrentCulture);
            }
            else if (handler is DataTypeDate)
            {
                DateTime date;
                if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return date.TimeOfDay == TimeSpan.Zero ? date.ToString("d", CultureInfo.CurrentCulture) : date.ToString("g", CultureInfo.CurrentCulture);
            }
            return value;
        }
    }

    /// <summary>Die Auswahl Ja/Nein für Werte vom Typ Boolean.</summary>
    internal static class DropDownManager
    {
        internal enum DropDownValue
        {
            [DisplayNameField("Ja")]
            Ja,
            [DisplayNameField("Nein")]
            Nein
        }

        internal static DropDownValue BooleanToDropDownValue(bool value)
        {
            return value ? DropDownValue.Ja : DropDownValue.Nein;
        }

        /// <summary>true für den Text von Ja, false für den von Nein, null für anderen Text.</summary>
        internal static bool? GetBoolean(string text)
        {
            foreach (DropDownValue value in Enum.GetValues(typeof(DropDownValue)))
            {
                if (string.Equals(text, value.ToDisplayName(), StringComparison.CurrentCultureIgnoreCase))
                    return value == DropDownValue.Ja;
            }
            return null;
        }

        /// <summary>Der Anzeigetext eines Auswahlwerts.</summary>
        internal static string ToString<T>(this T value) where T : struct, Enum
        {
            return value.ToDisplayName();
        }
    }
}
