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
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("BraraRio.CtrlLib.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        internal static string ERR_MailCheck {
            get {
                return ResourceManager.GetString("ERR_MailCheck", resourceCulture);
            }
        }
        
        internal static string ERR_Required {
            get {
                return ResourceManager.GetString("ERR_Required", resourceCulture);
            }
        }
        
        internal static string ERR_UrlCheck {
            get {
                return ResourceManager.GetString("ERR_UrlCheck", resourceCulture);
            }
        }
        
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        internal static string SRV_BackupDomaincontroller {
            get {
                return ResourceManager.GetString("SRV_BackupDomaincontroller", resourceCulture);
            }
        }
        
        internal static string SRV_DialInserver {
            get {
                return ResourceManager.GetString("SRV_DialInserver", resourceCulture);
            }
        }
        
        internal static string SRV_Domaincontroller {
            get {
                return ResourceManager.GetString("SRV_Domaincontroller", resourceCulture);
            }
        }
        
        internal static string SRV_LocalList {
            get {
                return ResourceManager.GetString("SRV_LocalList", resourceCulture);
            }
        }
        
        internal static string SRV_NoServers {
            get {
                return ResourceManager.GetString("SRV_NoServers", resourceCulture);
            }
        }
        
        internal static string SRV_Server {
            get {
                return ResourceManager.GetString("SRV_Server", resourceCulture);
            }
        }
        
        internal static string SRV_SqlServer {
            get {
                return ResourceManager.GetString("SRV_SqlServer", resourceCulture);
            }
        }
        
        internal static string SRV_TimeServer {
            get {
                return ResourceManager.GetString("SRV_TimeServer", resourceCulture);
            }
        }
        
        internal static string SRV_Title {
            get {
                return ResourceManager.GetString("SRV_Title", resourceCulture);
            }
        }
        
        internal static string SRV_Wait {
            get {
                return ResourceManager.GetString("SRV_Wait", resourceCulture);
            }
        }
        
        internal static string SRV_Workstation {
            get {
                return ResourceManager.GetString("SRV_Workstation", resourceCulture);
            }
        }
    }
}
