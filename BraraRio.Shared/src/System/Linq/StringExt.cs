/*
 * String extensions. The IndexOf overloads, Contains and Replace take an optional case flag, and
 * each searches with a Regex built from the escaped search text, so characters such as '.' or '*'
 * match literally. GetSha512 and ToBase64 encode the text as UTF-8 first, and IsHTTP tests for an
 * http or https prefix, ignoring case.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Linq
{
    public static class StringExt
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int IndexOf(this string original, string value, bool caseSensitive = true)
        {
            return original.IndexOf(value, 0, caseSensitive);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int IndexOf(this string original, string value, int startIndex, bool caseSensitive = true)
        {
            return original.IndexOf(value, startIndex, original.Length - startIndex, caseSensitive);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int IndexOf(this string original, string value, int startIndex, int count, bool caseSensitive = true)
        {
            // A negative count or a range past the end gives -1 instead of throwing: length 10,
            // start 8, count 3 gives -1. A startIndex above the length makes count negative in the
            // overloads above, so it also gives -1.
            if (count < 0 || startIndex + count > original.Length)
                return -1;

            var regex = new Regex(Regex.Escape(value), (caseSensitive) ? 0 : RegexOptions.IgnoreCase);
            var match = regex.Match(original, startIndex, count);

            // match.Index counts from the start of the whole string, not from startIndex.
            return match.Success ? match.Index : -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Contains(this string original, string value, bool caseSensitive = true)
        {
            return original.IndexOf(value, 0, caseSensitive) >= 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Replace(this string original, string oldValue, string newValue, bool caseSensitive = true)
        {
            // newValue goes through Regex.Replace, so a '$' in it is read as a substitution: "$0"
            // inserts the matched text.
            var regex = new Regex(Regex.Escape(oldValue), (caseSensitive) ? 0 : RegexOptions.IgnoreCase);
            return regex.Replace(original, newValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSha512(this string me)
        {
            // Returns the Base64 text of the 64-byte SHA-512 digest, which is always 88
            // characters.
            using (SHA512Managed sha512 = new SHA512Managed())
            {
                var hash = sha512.ComputeHash(Encoding.UTF8.GetBytes(me));
                return Convert.ToBase64String(hash);
            }
        }

        /// <summary>Ist die Zeichenfolge eine Web-Adresse (http:// oder https://)?</summary>
        public static bool IsHTTP(this string me)
        {
            return me != null && (me.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || me.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToBase64(this string me)
        {
            byte[] bytesToEncode = Encoding.UTF8.GetBytes(me);
            return Convert.ToBase64String(bytesToEncode);
        }
    }
}
