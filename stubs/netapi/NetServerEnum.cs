// Stand-in for the Windows API NetServerEnum / NetApiBufferFree (netapi32.dll), with which frmServer
// lists the computers of the Windows network. There is no such network here: the list holds this
// machine alone (Environment.MachineName, its OS version as version and comment) when the requested
// server types include one that it offers (workstation, server, Windows NT; 0 or SV_TYPE_ALL ask for
// all), and is empty otherwise. Compiled into BraraRio.CtrlLib (003) in place of the DllImports.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BraraRio.CtrlLib
{
    partial class frmServer
    {
        private partial class Computers
        {
            private const uint SV_TYPE_ALL = 0xFFFFFFFF;
            private const uint ThisMachineTypes = (uint)(ServerType.Workstation | ServerType.Server | ServerType.WindowsNTMachine);
            private static readonly Dictionary<IntPtr, int> Buffers = new Dictionary<IntPtr, int>();

            private static int NetServerEnum(string servername, int level, out IntPtr bufptr, int prefmaxlen, out int entriesread,
                out int totalentries, uint servertype, string domain, IntPtr resume_handle)
            {
                bufptr = IntPtr.Zero;
                entriesread = totalentries = 0;
                if (level != 101)
                    return 124; // ERROR_INVALID_LEVEL
                bool match = (servertype == 0 || servertype == SV_TYPE_ALL || (servertype & ThisMachineTypes) != 0)
                    && (domain == null || string.Equals(domain, Environment.UserDomainName, StringComparison.OrdinalIgnoreCase));
                int count = match ? 1 : 0;
                bufptr = Marshal.AllocHGlobal(Math.Max(1, count * Marshal.SizeOf(typeof(SERVER_INFO_101))));
                if (match)
                {
                    Version version = Environment.OSVersion.Version;
                    SERVER_INFO_101 info = new SERVER_INFO_101
                    {
                        sv101_platform_id = 500,
                        sv101_name = Environment.MachineName,
                        sv101_version_major = version.Major,
                        sv101_version_minor = version.Minor,
                        sv101_type = (int)ThisMachineTypes,
                        sv101_comment = Environment.OSVersion.VersionString
                    };
                    Marshal.StructureToPtr(info, bufptr, false);
                }
                lock (Buffers)
                    Buffers[bufptr] = count;
                entriesread = totalentries = count;
                return 0;
            }

            private static int NetApiBufferFree(IntPtr buf)
            {
                int count;
                lock (Buffers)
                {
                    if (!Buffers.TryGetValue(buf, out count))
                        return 87; // ERROR_INVALID_PARAMETER
                    Buffers.Remove(buf);
                }
                for (int i = 0; i < count; i++)
                    Marshal.DestroyStructure(buf + i * Marshal.SizeOf(typeof(SERVER_INFO_101)), typeof(SERVER_INFO_101));
                Marshal.FreeHGlobal(buf);
                return 0;
            }
        }
    }
}
