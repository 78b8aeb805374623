using System;
using System.Collections.Generic;
using System.Linq;

namespace MathParser.Functions
{
    /// <summary>
    /// Eine global vereinbarte Formel. Jede DataTableDynamic bekommt für jede vereinbarte Formel eine
    /// Spalte, die nach ihr heißt und sie berechnet.
    /// </summary>
    public class Function
    {
        private static readonly List<Function> _allFunctions = new List<Function>();

        public static IEnumerable<Function> AllFunctions
        {
            get { return _allFunctions.ToArray(); }
        }

        public string Equation { get; }

        public Function(string equation)
        {
            Equation = equation;
            _allFunctions.Add(this);
        }
    }
}

namespace MathParser.HelperFunctions
{
    /// <summary>
    /// Die Funktionen, die eine Formel aufrufen kann, nach ihrem Namen (Groß-/Kleinschreibung egal).
    /// </summary>
    public static class StandardFunctions
    {
        public static readonly Dictionary<string, FctCaller<double>> All =
            new Dictionary<string, FctCaller<double>>(StringComparer.OrdinalIgnoreCase)
            {
                { "abs", new FctCaller1<double>(Math.Abs) },
                { "sqrt", new FctCaller1<double>(Math.Sqrt) },
                { "exp", new FctCaller1<double>(Math.Exp) },
                { "ln", new FctCaller1<double>(Math.Log) },
                { "floor", new FctCaller1<double>(Math.Floor) },
                { "ceiling", new FctCaller1<double>(Math.Ceiling) },
                { "pow", new FctCaller2<double>(Math.Pow) },
                { "round", new FctCaller2<double>((x, digits) => Math.Round(x, (int) digits, MidpointRounding.AwayFromZero)) },
                { "min", new FctCallerX<double>(x => x.Min()) },
                { "max", new FctCallerX<double>(x => x.Max()) },
                { "sum", new FctCallerX<double>(x => x.Sum()) },
                { "avg", new FctCallerX<double>(x => x.Average()) },
            };
    }
}
