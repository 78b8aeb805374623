namespace BraraRio.CtrlLib
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    class Strings {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                return null;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return null;
            }
            set {
            }
        }
        
        internal static string Cancel {
            get {
                return null;
            }
        }
        
        internal static string ERR_MailCheck {
            get {
                return null;
            }
        }
        
        internal static string ERR_Required {
            get {
                return null;
            }
        }
        
        internal static string ERR_UrlCheck {
            get {
                return null;
            }
        }
        
        internal static string OK {
            get {
                return null;
            }
        }
        
        internal static string SRV_BackupDomaincontroller {
            get {
                return null;
            }
        }
        
        internal static string SRV_DialInserver {
            get {
                return null;
            }
        }
        
        internal static string SRV_Domaincontroller {
            get {
                return null;
            }
        }
        
        internal static string SRV_LocalList {
            get {
                return null;
            }
        }
        
        internal static string SRV_NoServers {
            get {
                return null;
            }
        }
        
        internal static string SRV_Server {
            get {
                return null;
            }
        }
        
        internal static string SRV_SqlServer {
            get {
                return null;
            }
        }
        
        internal static string SRV_TimeServer {
            get {
                return null;
            }
        }
        
        internal static string SRV_Title {
            get {
                return null;
            }
        }
        
        internal static string SRV_Wait {
            get {
                return null;
            }
        }
        
        internal static string SRV_Workstation {
            get {
                return null;
            }
        }
    }
}
