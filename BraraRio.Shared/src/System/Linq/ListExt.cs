/*
 * Writes a list of strings to a file, one per line, after Hl.EnsureFullPath(filePath, true). With
 * append, lines are added through File.AppendText; otherwise File.WriteAllLines replaces the file.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace System.Linq
{
    public static class ListExt
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ToFile(this List<string> me, string filePath, bool append = false)
        {
            Hl.EnsureFullPath(filePath, true);
            if (append)
            {
                using (var tw = File.AppendText(filePath))
                {
                    foreach (var s in me)
                        tw.WriteLine(s);
                }
            }
            else
                File.WriteAllLines(filePath, me);
        }
    }
}
