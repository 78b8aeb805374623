using System;

namespace MathParser.InOut
{
    /// <summary>
    /// Die Formel nennt einen Namen, der weder eine Spalte noch eine Funktion ist.
    /// </summary>
    public class UnknownVariableException : Exception
    {
        public string VarName { get; }

        public UnknownVariableException(string varName)
            : base("Unbekannte Variable: " + varName)
        {
            VarName = varName;
        }
    }

    /// <summary>
    /// Im zweiten Durchgang steht ein nicht auflösbarer Name an einem Operator, für den die Parser-Art
    /// keinen neutralen Wert hat.
    /// </summary>
    public class SecondPassOperatorException : Exception
    {
        public string VarName { get; }

        public SecondPassOperatorException(string varName, char op)
            : base("Variable " + varName + " ist am Operator '" + op + "' nicht auflösbar.")
        {
            VarName = varName;
        }
    }
}
