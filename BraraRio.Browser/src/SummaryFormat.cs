using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using BraraRio.Browser.Common;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
    /// <summary>
    /// Kennzeichen der Zusammenfassungen einer Spalte, wie sie im Zusammenfassungstext stehen.
    /// </summary>
    internal static class SummaryOperators
    {
        public const string Count = "COUNT";
        public const string Sum = "SUM";
        public const string Avg = "AVG";
        public const string Min = "MIN";
        public const string Max = "MAX";
        public const string CountDistinct = "COUNTDISTINCT";

        /// <summary>Trennzeichen zwischen mehreren Kennzeichen eines Zusammenfassungstexts.</summary>
        public const string Separator = "; ";
    }

    /// <summary>
    /// Eine wählbare Zusammenfassung: der angezeigte Text und das Kennzeichen, das der
    /// Zusammenfassungstext der Spalte erhält.
    /// </summary>
    internal class SummaryFormat
    {
        public SummaryFormat(string description, string format)
        {
            Description = description;
            Format = format;
        }

        public string Description { get; }

        public string Format { get; }

        /// <summary>Alle Zusammenfassungen in der Reihenfolge von SummaryTypes.</summary>
        public static List<SummaryFormat> FormatListe
        {
            get
            {
                return new List<SummaryFormat>
                {
                    new SummaryFormat("Anzahl", SummaryOperators.Count),
                    new SummaryFormat("Summe", SummaryOperators.Sum),
                    new SummaryFormat("Durchschnitt", SummaryOperators.Avg),
                    new SummaryFormat("Minimum", SummaryOperators.Min),
                    new SummaryFormat("Maximum", SummaryOperators.Max),
                    new SummaryFormat("Anzahl eindeutiger Werte", SummaryOperators.CountDistinct),
                };
            }
        }
    }

    /// <summary>
    /// Die Zusammenfassungen einer Spalte in der Fußzeile ihres Bandes, wie sie der
    /// Zusammenfassungstext (Kennzeichen, getrennt durch Separator) nennt.
    /// </summary>
    internal static class SummaryFooter
    {
        /// <summary>Ersetzt die Zusammenfassungen der Spalte durch die des Textes; unbekannte Kennzeichen zählen nicht.</summary>
        internal static void SetSummaries(UltraGridBand band, UltraGridColumn column, string summarytext)
        {
            foreach (SummarySettings alt in band.Summaries.Where(s => s.SourceColumn == column).ToList())
                band.Summaries.Remove(alt);
            foreach (string kennzeichen in (summarytext ?? "").Split(';').Select(k => k.Trim().ToUpperInvariant()).Distinct())
            {
                SummaryFormat format = SummaryFormat.FormatListe.FirstOrDefault(f => f.Format == kennzeichen);
                if (format == null)
                    continue;
                SummarySettings settings = band.Summaries.Add(WDataResources.KeySummaryFooter + column.Key + "_" + kennzeichen, GetSummaryType(kennzeichen),
                    kennzeichen == SummaryOperators.CountDistinct ? new SummaryCalculatorAnzahlEindeutige() : null, column, SummaryPosition.UseSummaryPositionColumn, column);
                settings.DisplayFormat = format.Description + ": {0}";
                settings.Tag = kennzeichen;
            }
        }

        /// <summary>Der Zusammenfassungstext der Spalte: die Kennzeichen ihrer Zusammenfassungen.</summary>
        internal static string GetSummarytext(UltraGridBand band, UltraGridColumn column)
        {
            return string.Join(SummaryOperators.Separator, band.Summaries.Where(s => s.SourceColumn == column).Select(s => s.Tag));
        }

        private static SummaryType GetSummaryType(string kennzeichen)
        {
            switch (kennzeichen)
            {
                case SummaryOperators.Count: return SummaryType.Count;
                case SummaryOperators.Sum: return SummaryType.Sum;
                case SummaryOperators.Avg: return SummaryType.Average;
                case SummaryOperators.Min: return SummaryType.Minimum;
                case SummaryOperators.Max: return SummaryType.Maximum;
                default: return SummaryType.Custom;
            }
        }
    }

    internal static class SummaryIndicatorExt
    {
        /// <summary>
        /// Alle Zusammenfassungen, die der Datentyp erlaubt, als Zusammenfassungstext: die eigenen
        /// SummaryValues des Typs, sonst alle der FormatListe; "" wenn der Typ keine erlaubt.
        /// </summary>
        internal static string GetSummaryIndicators(this IDataTypeHandler handler)
        {
            if (!handler.SummaryAvailable)
                return "";
            List<string> indicators = new List<string>();
            if (handler.SummaryValues != null)
            {
                foreach (object value in handler.SummaryValues)
                    indicators.Add(Convert.ToString(value));
            }
            else
            {
                foreach (SummaryFormat format in SummaryFormat.FormatListe)
                    indicators.Add(format.Format);
            }
            return string.Join(SummaryOperators.Separator, indicators);
        }
    }

    /// <summary>
    /// Meldet einen Fehler eines Dialogs: in die Trace-Ausgabe und dem Benutzer als Meldung.
    /// </summary>
    internal static class ExceptionHandler
    {
        internal static void HandleException(Control sender, Exception err)
        {
            Trace.TraceError("{0}: {1}", sender == null ? "" : sender.Name, err);
            MessageBoxHH.Show(err.Message, sender == null ? "" : sender.Text, MsgBoxHH.MsgBoxButtons.OK, MsgBoxHH.MsgBoxIcon.Error);
        }
    }
}
