/*
 * FileInfo extension methods that query the Windows shell through SHGetFileInfo and its SHFILEINFO
 * structure. GetAppName returns a file's type name and GetIcon its small or large icon. Results
 * stay in two static dictionaries that nothing here clears. Type names are keyed by extension.
 * Icons are keyed first by full path plus size, then inside GetIconForFile by icon handle value
 * plus size.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace System.Linq
{
    public static class FileInfoExt
    {
        /// <summary>
        /// These values are passed as the flags argument of SHGetFileInfo; they differ only in the
        /// lowest bit.
        /// </summary>
        public enum ShellIconSize : uint
        {
            SmallIcon = 0x000000101,
            LargeIcon = 0x000000100,
        }

        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public String szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public String szTypeName;
        }

        [DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, ShellIconSize uFlags);

        [DllImport("shell32.dll")]
        public static extern int ExtractIconEx(string libName, int iconIndex, IntPtr[] largeIcon, IntPtr[] smallIcon, uint nIcons);

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static string GetAppName(this FileInfo fileInfo)
        {
            // Caching by extension alone means the type name from the first file seen with, say,
            // ".txt" is returned for every later .txt file without calling the shell.
            if (_cacheAppName.ContainsKey(fileInfo.Extension))
                return _cacheAppName[fileInfo.Extension];

            SHFILEINFO shfi = new SHFILEINFO();
            // The returned pointer is not inspected; whatever szTypeName holds after the call is
            // cached under the extension and returned.
            IntPtr result = SHGetFileInfo(fileInfo.FullName, 0, ref shfi, (uint)Marshal.SizeOf(shfi), (ShellIconSize)((uint)ShellIconSize.SmallIcon | 0x000000400));
            
            var typ = shfi.szTypeName;
            _cacheAppName[fileInfo.Extension] = typ;
            return typ;
        }

        private static Dictionary<string, string> _cacheAppName = new Dictionary<string, string>();
        private static Dictionary<string, Icon> _cache = new Dictionary<string, Icon>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        public static Icon GetIcon(this FileInfo fileInfo, ShellIconSize size)
        {
            var key = fileInfo.FullName + "-" + size.ToString();
            if (_cache.ContainsKey(key))
                return _cache[key];

            var ic = GetIconForFile(fileInfo.FullName, size);
            _cache[key] = ic;
            return ic;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerStepThrough]
        private static Icon GetIconForFile(string filename, ShellIconSize size)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            IntPtr result = SHGetFileInfo(filename, 0, ref shfi, (uint)Marshal.SizeOf(shfi), size);
            // The second key uses the icon handle's numeric value; ToInt32 throws
            // OverflowException if the handle does not fit in 32 bits.
            var iv = shfi.hIcon.ToInt32() + "-" + size.ToString();
            if (_cache.ContainsKey(iv))
                return _cache[iv];

            var ic = Icon.FromHandle(shfi.hIcon);
            _cache[iv] = ic;
            return ic;
        }
    }
}
