using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using BraraRio.DataCrownCap;

namespace BraraRio.ApplicationBasics.Data
{
	/// <summary>
	/// Prüft die Formeln der berechneten Spalten. Eine Formel nennt Spalten als [[Spalte]] und wird für
	/// DataTableDynamic in dessen Platzhalter {Spalte} übersetzt.
	/// </summary>
	public static class DataUtils
	{
		/// <summary>Ergebnis der Prüfung einer Formel.</summary>
		public enum FormulaResult
		{
			/// <summary>gültig, über Spalten berechnet (Wert der ersten Zeile)</summary>
			Ok,
			/// <summary>gültig, aber ohne Spalte: ein fester Wert</summary>
			Calculated,
			Error,
			Empty,
			/// <summary>die Formel verweist (auch über andere Formelspalten) auf die eigene Spalte</summary>
			DependencyLoop
		}

		private const string PROBE = "#Formelprobe";
		private static readonly Regex _spalte = new Regex(@"\[\[([^\]]*)\]\]");

		/// <summary>Die Spalten, die die Formel nennt.</summary>
		public static List<string> GetFormulaColumns(string formula)
		{
			return _spalte.Matches(formula ?? "").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
		}

		/// <summary>Die Formel in der Schreibweise von DataTableDynamic ([[A]] wird {A}).</summary>
		public static string ToDynamicFormula(string formula)
		{
			return _spalte.Replace(formula ?? "", "{$1}");
		}

		public static FormulaResult CheckFormula(string formula, DataTableDynamic dynamicDT, BraraRio.CtrlLib.Label lblResult, BraraRio.CtrlLib.NumericUpDown numWert)
		{
			return CheckFormula(formula, dynamicDT, null, lblResult, numWert);
		}

		/// <summary>
		/// Rechnet die Formel über der ersten Zeile der Tabelle von dynamicDT (ohne Tabelle: über Nullen)
		/// und zeigt das Ergebnis in lblResult und numWert. alias ist die Spalte, die die Formel erhält.
		/// </summary>
		public static FormulaResult CheckFormula(string formula, DataTableDynamic dynamicDT, string alias, BraraRio.CtrlLib.Label lblResult, BraraRio.CtrlLib.NumericUpDown numWert)
		{
			lblResult.Text = "";
			if (string.IsNullOrWhiteSpace(formula))
			{
				numWert.Value = 0;
				return FormulaResult.Empty;
			}
			List<string> spalten = GetFormulaColumns(formula);
			if (alias != null && (spalten.Contains(alias) || (dynamicDT != null && spalten.Any(s => dynamicDT.DynamicColumns.Exists(c => c.Name == s && c.FormulaContains(alias))))))
				return FormulaResult.DependencyLoop;

			DataTable table = dynamicDT == null ? null : dynamicDT.DataTable;
			DataTable probe = table == null ? new DataTable() : table.Clone();
			probe.PrimaryKey = null;
			if (table == null)
				spalten.ForEach(s => probe.Columns.Add(s, typeof(double)));
			if (spalten.Any(s => !probe.Columns.Contains(s)))
				return FormulaResult.Error;
			if (table != null && table.Rows.Count > 0)
				probe.ImportRow(table.Rows[0]);
			else
				probe.Rows.Add(probe.NewRow());

			double wert;
			try
			{
				using (DataTableDynamic rechner = new DataTableDynamic(probe))
				{
					rechner.AddDynColumn(PROBE, ToDynamicFormula(formula));
					wert = rechner.TestCalculation(probe.Rows[0], rechner.DynamicColumns[rechner.DynamicColumns.Count - 1]);
				}
			}
			catch (Exception)
			{
				return FormulaResult.Error;
			}
			if (double.IsNaN(wert) || double.IsInfinity(wert))
				return FormulaResult.Error;
			lblResult.Text = "= " + wert.ToString("#,##0.####");
			numWert.Value = (decimal)wert;
			return spalten.Count == 0 ? FormulaResult.Calculated : FormulaResult.Ok;
		}

		/// <summary>Eine Überschrift ist gültig, wenn sie nicht leer ist und keine Formelklammern enthält.</summary>
		public static bool CheckCaption(string caption)
		{
			return !string.IsNullOrWhiteSpace(caption) && caption.IndexOfAny(new[] { '[', ']', '{', '}' }) < 0;
		}
	}
}
