using System;

namespace System.ComponentModel
{
    /// <summary>
    /// Specifies the display name for a class member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public sealed class DisplayNameFieldAttribute : DisplayNameAttribute
    {
        /// <summary>Anzeigename des Feldes.</summary>
        public DisplayNameFieldAttribute(string displayName) : base(displayName) { }
    }
}
