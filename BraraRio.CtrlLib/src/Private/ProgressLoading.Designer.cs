using System.Drawing;
using System.Globalization;
using System.Resources;

namespace BraraRio.CtrlLib.Private
{
    /// <summary>
    /// Bilder des ProgressLoading-Steuerelements (ProgressLoading.resx).
    /// </summary>
    internal class ProgressLoading
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BraraRio.CtrlLib.Private.ProgressLoading", typeof(ProgressLoading).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Ladeanzeige (16x16).
        /// </summary>
        internal static Bitmap pLoading
        {
            get { return (Bitmap)ResourceManager.GetObject("pLoading", resourceCulture); }
        }
    }
}
