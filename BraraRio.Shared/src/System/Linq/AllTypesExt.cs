using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace System.Linq
{
    /// <summary>
    /// Generic helpers. DebuggerStepThrough makes the debugger step over these methods.
    /// </summary>
    public static class AllTypesExt
    {
        #region Methods
        /// <summary>Gets a value indicating whether this instance is numeric.</summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity">The entity.</param>
        /// <returns>
        ///   <c>true</c> if the specified entity instance is numeric; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static bool IsNumeric<T>(this T entity)
        {
            object o = entity;
            double d;
            return o is byte || o is sbyte || o is short || o is ushort || o is int || o is uint || o is long || o is ulong || o is float || o is double || o is decimal
                || (o is string && double.TryParse((string)o, out d));
        }

        /// <summary>Check whether a value is within a certain range.</summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value">The value.</param>
        /// <param name="low">low value</param>
        /// <param name="high">high value</param>
        /// <returns>true or false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static bool Between<T>(this T value, T low, T high) where T : IComparable
        {
            return value.CompareTo(low) >= 0 && value.CompareTo(high) <= 0;
        }

        /// <summary>
        /// Extends the dictionary add.
        /// </summary>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddOverwrite<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
        #endregion
    }
}
