/*
 * NullTo overloads turn a possibly null object into a typed value. They return replaceWith when
 * val is null or of a type the overload does not accept. The DateTime overload parses the object's
 * text and reports unparsable values through Activations.Warning.
 */
using System;
using System.Runtime.CompilerServices;

namespace System.Linq
{
    public static class ObjectExt
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int NullTo(this object val, int replaceWith)
        {
            // Only a boxed int passes, since a boxed int? is either a boxed int or null; a long 5
            // or the string "5" returns replaceWith.
            return (null == val) ? replaceWith : ((val.GetType() == typeof(int) || val.GetType() == typeof(int?)) ? Convert.ToInt32(val) : replaceWith);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double NullTo(this object val, double replaceWith)
        {
            // Any boxed numeric type is converted, while strings such as "1.5" and bool give
            // replaceWith. The decimal overload below uses the same test, and there
            // Convert.ToDecimal throws OverflowException for a float or double outside decimal's
            // range or NaN.
            return (null == val) ? replaceWith : ((val is byte || val is sbyte || val is short || val is ushort || val is int || val is uint || val is long || val is ulong || val is float || val is double || val is decimal) ? Convert.ToDouble(val) : replaceWith);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal NullTo(this object val, decimal replaceWith)
        {
            return (null == val) ? replaceWith : ((val is byte || val is sbyte || val is short || val is ushort || val is int || val is uint || val is long || val is ulong || val is float || val is double || val is decimal) ? Convert.ToDecimal(val) : replaceWith);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NullTo(this object val, bool replaceWith)
        {
            if (null == val)
                return replaceWith;
            if (val.GetType() != typeof(bool))
                return replaceWith;
            return Convert.ToBoolean(val);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NullTo(this object val, string replaceWith)
        {
            // Every non-null object gives its ToString, so an empty string stays empty and is not
            // replaced.
            return (null == val) ? replaceWith : val.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime NullTo(this object val, DateTime replaceWith)
        {
            if (null != val)
            {
                DateTime dt;
                // Parsing uses the current culture. Text that fails to parse is reported unless it
                // equals sdt exactly, and replaceWith is returned either way.
                string sdt = "0.0.0000 0:00:00";
                if (DateTime.TryParse(val.ToString(), out dt) == true)
                    return dt;
                else if (val.ToString() != sdt)
                    Activations.Warning("Datum ungültig: " + val.ToString());
            }
            return replaceWith;
        }
    }
}
