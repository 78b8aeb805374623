/*
 * Defines the exception type of the data access layer and one for the dynamic-column module. Both
 * build their message inside the constructor chain, and DynamicModulException maps its own
 * severity onto the base class's severity scale.
 */
using System;
using BraraRio.Debug;
using BraraRio.SysShared;

namespace BraraRio.DataAccessLayer
{
    public enum DalExceptionType
    {
        Unknown,
        FunctionCallFailed
    }

    /// <summary>
    /// Fehler der Datenzugriffsschicht.
    /// </summary>
    public class DaLayException : Exception
    {
        public DalExceptionType Type { get; }
        public ClassNameS Source2 { get; }

        /// <summary>
        /// Shorthand that records the type as Unknown and no source.
        /// </summary>
        public DaLayException(string message, Exception inner)
            : this(message, DalExceptionType.Unknown, null, inner)
        { }

        /// <summary>
        /// With a source, the source text is appended to the message in parentheses; without one,
        /// the message is used unchanged.
        /// </summary>
        public DaLayException(string message, DalExceptionType type, ClassNameS source, Exception inner)
            : base(source == null ? message : message + " (" + source + ")", inner)
        {
            Type = type;
            Source2 = source;
        }
    }

    /// <summary>
    /// Fehler im Modul der dynamischen Spalten (DataTableDynamic).
    /// </summary>
    public class DynamicModulException : BraraRioDebugException
    {
        public MessageSeverity MessageSeverity { get; }

        /// <summary>
        /// The detail text is read from inner's Message, so inner must not be null here.
        /// </summary>
        public DynamicModulException(MessageSeverity severity, ExceptionType type, ClassName className, string methodName, Exception inner)
            : this(severity, type, className, methodName, inner.Message, inner)
        { }

        public DynamicModulException(MessageSeverity severity, ExceptionType type, ClassName className, string methodName, string detail)
            : this(severity, type, className, methodName, detail, null)
        { }

        /// <summary>
        /// NON_RECOVERABLE maps to Error and every other severity to Recoverable. The message reads
        /// like "FunctionCallFailed in Cls.Load: detail", and the original severity stays in
        /// MessageSeverity.
        /// </summary>
        private DynamicModulException(MessageSeverity severity, ExceptionType type, ClassName className, string methodName, string detail, Exception inner)
            : base(severity == MessageSeverity.NON_RECOVERABLE ? BraraRioMessageSeverity.Error : BraraRioMessageSeverity.Recoverable,
                   type, className, methodName, type + " in " + className + "." + methodName + ": " + detail, inner)
        {
            MessageSeverity = severity;
        }
    }
}
