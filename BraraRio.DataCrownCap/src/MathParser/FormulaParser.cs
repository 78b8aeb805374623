using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using BraraRio.DataCrownCap;
using MathParser.HelperFunctions;
using MathParser.InOut;

namespace MathParser
{
    /// <summary>
    /// Liest eine Formel einmal ein und berechnet sie danach für jede Zeile einer DataTable.
    /// Die Formel kennt Zahlen (mit Dezimalpunkt), + - * / (Punkt vor Strich), Klammern, Spaltennamen
    /// (auch als {Name} oder [Name] für Namen mit Leerzeichen) und die Funktionen aus StandardFunctions,
    /// z.B. "round(Netto * 1.19, 2) - {Rabatt in Euro}". Ein führendes # kennzeichnet eine global
    /// vereinbarte Formel (Function) und wird überlesen. Leere Felder (DBNull) zählen als 0.
    /// Die Art des Parsers bestimmt, was ein Name gilt, der keine Spalte ist: im zweiten Durchgang
    /// bekommt er den neutralen Wert seines Operators, oder die Formel wird abgelehnt.
    /// </summary>
    public abstract class FormulaParser
    {
        private static readonly Regex NamePattern =
            new Regex(@"\{([^}]*)\}|\[([^\]]*)\]|([\p{L}_][\p{L}\p{Nd}_]*)(?!\s*\()");

        private string _text;
        private int _pos;
        private DataTable _table;
        private Func<DataRow, double> _formula;
        private List<Tuple<string, char, char, double[]>> _unknown;

        /// <summary>
        /// Die Spaltennamen, die eine Formel nennt (ohne Funktionsnamen), jeder einmal.
        /// </summary>
        public static List<string> GetPlaceholders(string formula)
        {
            return NamePattern.Matches(formula ?? "").Cast<Match>()
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value)
                .Distinct().ToList();
        }

        public void readFormula(string formula, DataTableDynamic table)
        {
            _text = formula.TrimStart().TrimStart('#');
            _pos = 0;
            _table = table.DataTable;
            _unknown = new List<Tuple<string, char, char, double[]>>();

            Func<DataRow, double> parsed = ParseSum();
            if (Peek() != '\0')
                throw new FormatException("Unerwartetes Zeichen '" + Peek() + "' an Stelle " + _pos + " in " + _text);

            // zweiter Durchgang: nicht auflösbare Namen an ihren Operatoren prüfen
            foreach (var unknown in _unknown)
                unknown.Item4[0] = NeutralValue(unknown.Item1, unknown.Item2, unknown.Item3);
            _formula = parsed;
        }

        public double result(DataRow row)
        {
            if (_formula == null)
                throw new InvalidOperationException("Es wurde keine Formel eingelesen.");
            return _formula(row);
        }

        /// <summary>
        /// Wert eines Namens, der keine Spalte ist; before/after sind die Operatoren links und rechts
        /// ('\0' am Rand oder an einer Klammer).
        /// </summary>
        protected abstract double NeutralValue(string name, char before, char after);

        /// <summary>
        /// Gilt, wenn beide Nachbaroperatoren zu ops gehören oder fehlen; sonst SecondPassOperatorException.
        /// </summary>
        protected static double Neutral(string name, char before, char after, string ops, double value)
        {
            foreach (char op in new[] { before, after })
                if (op != '\0' && ops.IndexOf(op) < 0)
                    throw new SecondPassOperatorException(name, op);
            return value;
        }

        private char Peek()
        {
            while (_pos < _text.Length && Char.IsWhiteSpace(_text[_pos])) _pos++;
            return _pos < _text.Length ? _text[_pos] : '\0';
        }

        private void Expect(char c)
        {
            if (Peek() != c)
                throw new FormatException("'" + c + "' erwartet an Stelle " + _pos + " in " + _text);
            _pos++;
        }

        private Func<DataRow, double> ParseSum()
        {
            var left = ParseProduct('\0');
            for (char op = Peek(); op == '+' || op == '-'; op = Peek())
            {
                _pos++;
                var l = left;
                var r = ParseProduct(op);
                left = op == '+' ? (Func<DataRow, double>) (row => l(row) + r(row)) : row => l(row) - r(row);
            }
            return left;
        }

        private Func<DataRow, double> ParseProduct(char before)
        {
            var left = ParseFactor(before);
            for (char op = Peek(); op == '*' || op == '/'; op = Peek())
            {
                _pos++;
                var l = left;
                var r = ParseFactor(op);
                left = op == '*' ? (Func<DataRow, double>) (row => l(row) * r(row)) : row => l(row) / r(row);
            }
            return left;
        }

        private Func<DataRow, double> ParseFactor(char before)
        {
            char c = Peek();
            if (c == '-' || c == '+')
            {
                _pos++;
                var f = ParseFactor(before);
                return c == '-' ? (Func<DataRow, double>) (row => -f(row)) : f;
            }
            if (c == '(')
            {
                _pos++;
                var inner = ParseSum();
                Expect(')');
                return inner;
            }
            if (Char.IsDigit(c) || c == '.')
            {
                int start = _pos;
                while (_pos < _text.Length && (Char.IsDigit(_text[_pos]) || _text[_pos] == '.')) _pos++;
                double value = Double.Parse(_text.Substring(start, _pos - start), CultureInfo.InvariantCulture);
                return row => value;
            }

            string name = ReadName(c);
            if (Peek() == '(' && c != '{' && c != '[')
                return ParseFunction(name);
            return Variable(name, before, Peek());
        }

        private string ReadName(char c)
        {
            int start;
            if (c == '{' || c == '[')
            {
                char close = c == '{' ? '}' : ']';
                start = ++_pos;
                while (_pos < _text.Length && _text[_pos] != close) _pos++;
                string bracketed = _text.Substring(start, _pos - start);
                Expect(close);
                return bracketed;
            }
            start = _pos;
            while (_pos < _text.Length && (Char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_')) _pos++;
            if (_pos == start)
                throw new FormatException("Zahl, Name oder Klammer erwartet an Stelle " + _pos + " in " + _text);
            return _text.Substring(start, _pos - start);
        }

        private Func<DataRow, double> ParseFunction(string name)
        {
            FctCaller<double> caller;
            if (!StandardFunctions.All.TryGetValue(name, out caller))
                throw new FormatException("Unbekannte Funktion: " + name);

            var args = new List<Func<DataRow, double>>();
            Expect('(');
            if (Peek() != ')')
            {
                args.Add(ParseSum());
                while (Peek() == ',')
                {
                    _pos++;
                    args.Add(ParseSum());
                }
            }
            Expect(')');

            if (caller.ParamCount >= 0 ? args.Count != caller.ParamCount : args.Count == 0)
                throw new FormatException("Falsche Anzahl Argumente für " + name);
            return row => caller.Call(args.Select(a => a(row)).ToArray());
        }

        private Func<DataRow, double> Variable(string name, char before, char after)
        {
            if (after != '+' && after != '-' && after != '*' && after != '/') after = '\0';
            if (!_table.Columns.Contains(name))
            {
                var holder = new double[1];
                _unknown.Add(Tuple.Create(name, before, after, holder));
                return row => holder[0];
            }
            return row =>
            {
                object value = row[name];
                return value == DBNull.Value ? 0 : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            };
        }
    }
}

namespace MathParser.Implementations
{
    using MathParser.InOut;

    /// <summary>
    /// Der übliche Parser: jeder Name muss eine Spalte sein, sonst UnknownVariableException.
    /// </summary>
    public class FormulaParserMultiplicative : FormulaParser
    {
        protected override double NeutralValue(string name, char before, char after)
        {
            throw new UnknownVariableException(name);
        }
    }

    /// <summary>
    /// Ein nicht auflösbarer Name zählt als 0, wenn er nur an + und - steht.
    /// </summary>
    public class FormulaParserAdditive : FormulaParser
    {
        protected override double NeutralValue(string name, char before, char after)
        {
            return Neutral(name, before, after, "+-", 0);
        }
    }

    /// <summary>
    /// Ein nicht auflösbarer Name zählt als 1, wenn er nur an * und / steht.
    /// </summary>
    public class FormulaParserOnlyMultiplicativeReverse : FormulaParser
    {
        protected override double NeutralValue(string name, char before, char after)
        {
            return Neutral(name, before, after, "*/", 1);
        }
    }

    /// <summary>
    /// Letzter Versuch: ein nicht auflösbarer Name zählt überall als 0.
    /// </summary>
    public class FormulaParserOnlyAdditiveReverse : FormulaParser
    {
        protected override double NeutralValue(string name, char before, char after)
        {
            return Neutral(name, before, after, "+-*/", 0);
        }
    }
}
