/*
 * Enumerations shared across the control library: error severities, label placements, button-bar
 * buttons and server roles as bit flags.
 */
using System;

namespace BraraRio.CtrlLib
{
	/// <summary>
	/// Warning gets 2 implicitly; after Error = 4, maxTop, minBottom and locked continue at 5, 6
	/// and 7.
	/// </summary>
	public enum ErrorTypes
	{
        None = 0,
        Information = 1,
        Warning,
        Error = 4,
        maxTop,
        minBottom,
        locked
	}

    /// <summary>
    /// Each value is a separate bit (1, 2, 4, 8), though the enum has no Flags attribute.
    /// </summary>
    public enum LabelPositions
    {
        Top = 1,
        Left = 2,
        Right = 4,
        Bottom = 8
    }

    /// <summary>
    /// Numbered consecutively: Help 1, TakeOn 2, Cancel 3, OK 4, Custom 5.
    /// </summary>
    public enum ButtonBarButtons
    {
        Help = 1,
        TakeOn,
        Cancel,
        OK,
        Custom
    }


    /// <summary>
    /// The uint base lets bit 31, 2147483648 (0x80000000), fit; every member is one bit, so roles
    /// combine with OR.
    /// </summary>
    [Flags]
    public enum ServerType : uint
    {
        Workstation = 1,
        Server = 2,
        SqlServer = 4,
        Domaincontroller = 8,
        BakupDomaincontroller = 0x10,
        Timeserver = 0x20,
        AppleFileProtocol = 0x40,
        Novellserver = 0x80,
        LanManager2Member = 0x100,
        PrintQueueserver = 0x200,
        DialInserver = 0x400,
        Xenixserver = 0x800,
        WindowsNTMachine = 0x1000,
        WindowsForWorkgroups = 0x2000,
        MicrosoftFilePrintNetware = 0x4000,
        NoDomainControllerserver = 0x8000,
        PotentialBrowserserver = 0x10000,
        BrowserBackupserver = 0x20000,
        BrowserMasterserver = 0x40000,
        DomainBrowserMasterserver = 0x80000,
        VMSserver = 0x200000,
        Win95orLater = 0x400000,
        DFSTreeRoot = 0x800000,
        TerminalServer = 0x2000000,
        ClusterServer = 0x1000000,
        SV_TYPE_CLUSTER_VS_NT = 0x4000000,
        SV_TYPE_DCE = 0x10000000,
        SV_TYPE_ALTERNATE_XPORT = 0x20000000,
        LocalList = 0x40000000,
        SV_TYPE_DOMAIN_ENUM = 2147483648
    }

}
