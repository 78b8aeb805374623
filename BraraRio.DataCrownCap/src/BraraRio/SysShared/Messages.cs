using System;
using System.Diagnostics;

namespace BraraRio.SysShared
{
    /// <summary>
    /// Klassen, die Meldungen und Fehler melden.
    /// </summary>
    public enum ClassName
    {
        Access,
        SQLServer,
        DataTableDyn
    }

    public enum MessageSeverity
    {
        INFO,
        RECOVERABLE,
        NON_RECOVERABLE
    }

    /// <summary>
    /// Ort einer Meldung: Klasse und Methode.
    /// </summary>
    public class ClassNameS
    {
        public ClassName ClassName { get; }
        public string MethodName { get; }

        public ClassNameS(ClassName className, string methodName)
        {
            ClassName = className;
            MethodName = methodName;
        }

        public override string ToString() => ClassName + "." + MethodName;
    }

    /// <summary>
    /// Meldungssystem: schreibt Infos und Fehler mit ihrem Ort in die Trace-Ausgabe.
    /// </summary>
    public static class YaloMessageSystem
    {
        public static void sendInfo(string message, ClassName className, string methodName)
        {
            Trace.WriteLine(message, className + "." + methodName);
        }

        public static void sendException(Exception ex, ClassName className, string methodName)
        {
            Trace.TraceError("{0}.{1}: {2}", className, methodName, ex);
        }
    }
}
