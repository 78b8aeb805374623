/*
 * Static helpers for a Windows Forms program. They map an operating-system version to an OSType
 * value, find the newest framework folder holding msbuild.exe, open links or files, check for
 * printers and e-mail addresses, and compute the Monday of an ISO 8601 week. The printer check
 * caches its answer in two static fields, so PrinterSettings is queried once per process. The
 * e-mail check switches between a simple and a strict test through the static SetEMailCheckToSimle
 * flag. SystemDpiX and SystemDpiY return their static fields, which start at 0.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BraraRio.Shared
{
    public class Helpers
    {
        private static float _dpiX = 0;
        private static float _dpiY = 0;

        [System.Runtime.InteropServices.DllImport("shell32.dll", EntryPoint = "ShellExecuteA", SetLastError = true)]
        private static extern int ShellExecute(IntPtr hwnd, string operation, string file, string parameters, string directory, int showCmd);

        public enum OSType
        {
            Unknown,
            Win_NT_4_0,
            Win_2000,
            Win_XP,
            Win_2003,
            Win_2008,
            Win_Vista,
            Win_7,
            Win_8
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OSType OperatingSystem() => OperatingSystem(Environment.OSVersion);

        /// <summary>Windows-Version zu einer Betriebssystem-Angabe; kein Windows (NT) ist Unknown.</summary>
        internal static OSType OperatingSystem(global::System.OperatingSystem os)
        {
            // Any platform other than Win32NT gives Unknown before the version numbers are read.
            if (os.Platform != PlatformID.Win32NT)
                return OSType.Unknown;
            int version = Convert.ToInt32(os.Version.Major);

            // Major 5 splits into 2000 (minor 0), XP (1) and Win_2003 for any other minor. Major 6
            // splits into Vista (0), 7 (1) and Win_8 for any higher minor, so 6.2 and 6.3 both
            // give Win_8. Major 10 or any other value gives Unknown.
            switch (version)
            {
                case 4: return OSType.Win_NT_4_0;
                case 5:
                    switch (os.Version.Minor)
                    {
                        case 0: return OSType.Win_2000;
                        case 1: return OSType.Win_XP;
                        default: return OSType.Win_2003;
                    }
                case 6:
                    switch (os.Version.Minor)
                    {
                        case 0: return OSType.Win_Vista;
                        case 1: return OSType.Win_7;
                        default: return OSType.Win_8;
                    }
                default: return OSType.Unknown;
            }
        }

        /// <summary>
        /// TrimEnd strips the runtime directory's trailing separator; without it, GetDirectoryName
        /// would return that directory itself instead of its parent. The sibling folders are sorted
        /// by name, descending, and the first one holding msbuild.exe wins. For example,
        /// "v4.0.30319" sorts above "v3.5" and "v2.0.50727". If no folder qualifies, the result is
        /// an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMaxNETFrameworkVersion()
        {
            // The folder above the running framework's own (C:\Windows\Microsoft.NET\Framework on Windows).
            string path = Path.GetDirectoryName(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory().TrimEnd('\\', '/'));
            var di = new DirectoryInfo(path);

            foreach (var d in di.GetDirectories().OrderByDescending(i => i.Name))
            {
                if (d.GetFiles("msbuild.exe").Length != 0)
                    return d.Name;
            }

            return "";
        }

        public static float SystemDpiX
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dpiX; }
        }

        public static float SystemDpiY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dpiY; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DirectoryInfo GetTempPath()
        {
            return new DirectoryInfo(Path.GetTempPath());
        }

        /// <summary>
        /// _printerCheckedState stays null until the first read of IsPrinterInstalled. After that,
        /// the cached _printerInstalled is returned even if printers are added or removed later.
        /// </summary>
        private static object _printerCheckedState = null;
        private static bool _printerInstalled = false;
        public static bool IsPrinterInstalled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_printerCheckedState == null)
                {
                    _printerInstalled = PrinterSettings.InstalledPrinters.Count != 0;
                    _printerCheckedState = true;
                }
                return _printerInstalled;
            }
        }

        /// <summary>
        /// Exchanges the values only when both are non-null and CompareTo reports them unequal;
        /// otherwise both references are left as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Swap<T>(ref T value1, ref T value2) where T : IComparable
        {
            if (value1 != null && value2 != null && value1.CompareTo(value2) != 0)
            {
                T temp = value1;
                value1 = value2;
                value2 = temp;
            }
        }

        /// <summary>
        /// An http or https path is started with Process.Start and gives true. If that throws, the
        /// message is shown when showMessage is set, and the code goes on to the File.Exists test,
        /// which for a URL gives false. Any other path is started only when File.Exists is true. An
        /// exception from starting an existing file is not caught.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ShellExecute(IntPtr handle, string path, bool showMessage = true)
        {
            if (path.IsHTTP())
            {
                try
                {
                    System.Diagnostics.Process.Start(path);
                    return true;
                }
                catch (Exception e)
                {
                    if (showMessage)
                        MessageBox.Show("URL Error" + "\r\n" + e.Message);
                }
            }

            if (File.Exists(path))
            {
                Process.Start(path);
                return true;
            }

            return false;
        }

        /// <summary>
        /// When true, IsEmailValid only checks the length and for an '@'; the default false selects
        /// the MailAddress check.
        /// </summary>
        public static bool SetEMailCheckToSimle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEmailValid(string email)
        {
            if (SetEMailCheckToSimle)
            {
                return email.Length > 2 && email.Contains('@');
            }

            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                if (addr.Address != "x@x.x")
                    return true;
            }
            catch (FormatException)
            {
                // Strings MailAddress rejects are invalid in the strict check.
                return false;
            }

            return false;
        }

        /// <summary>
        /// Finds the Thursday of the week holding 1 January, using Thursday (4) minus that day's
        /// number, which gives an offset from -2 to 4. It adds whole weeks, subtracting one week
        /// when that Thursday is itself week 1, then steps back 3 days to Monday. For 2020, 1
        /// January is a Wednesday, so Thursday is 2 January, week 1; week 1 then gives 2 January
        /// minus 3 days, Monday 30 December 2019. For 2021, Thursday is 31 December 2020, week 53,
        /// so week 1 gives 7 January minus 3, Monday 4 January.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime FirstDateOfWeekISO8601(int kwJahr, int weekOfYear)
        {
            DateTime jan1 = new DateTime(kwJahr, 1, 1);
            int daysOffset = DayOfWeek.Thursday - jan1.DayOfWeek;

            DateTime firstThursday = jan1.AddDays(daysOffset);
            var cal = CultureInfo.CurrentCulture.Calendar;
            int firstWeek = cal.GetWeekOfYear(firstThursday, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            var weekNum = weekOfYear;
            if (firstWeek <= 1)
            {
                weekNum -= 1;
            }
            var result = firstThursday.AddDays(weekNum * 7);
            return result.AddDays(-3);
        }
    }
}
