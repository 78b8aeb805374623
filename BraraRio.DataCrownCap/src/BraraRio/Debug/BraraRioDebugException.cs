/*
 * Defines a base exception that records severity, kind, class and method. The public constructor
 * composes a default message, and the protected one lets subclasses pass their own text and inner
 * exception.
 */
using System;
using BraraRio.SysShared;

namespace BraraRio.Debug
{
    public enum BraraRioMessageSeverity
    {
        Info,
        Recoverable,
        Error
    }

    public enum ExceptionType
    {
        NotImplemented,
        FunctionCallFailed,
        PreConditionFailed
    }

    /// <summary>
    /// Fehler mit Schweregrad, Art und Ort (Klasse, Methode), z.B. als InnerException einer DaLayException.
    /// </summary>
    public class BraraRioDebugException : Exception
    {
        public BraraRioMessageSeverity Severity { get; }
        public ExceptionType Type { get; }
        public ClassName ClassName { get; }
        public string MethodName { get; }

        /// <summary>
        /// Produces a message such as "NotImplemented in Cls.Run", with no inner exception.
        /// </summary>
        public BraraRioDebugException(BraraRioMessageSeverity severity, ExceptionType type, ClassName className, string methodName)
            : this(severity, type, className, methodName, type + " in " + className + "." + methodName, null)
        { }

        protected BraraRioDebugException(BraraRioMessageSeverity severity, ExceptionType type, ClassName className, string methodName,
            string message, Exception inner)
            : base(message, inner)
        {
            Severity = severity;
            Type = type;
            ClassName = className;
            MethodName = methodName;
        }
    }
}
