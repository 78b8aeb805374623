using BraraRio.Shared;

namespace BraraRio.Browser
{
    /// <summary>Hilfe der Browser-Dialoge über den HelpProvider der Anwendung.</summary>
    internal static class HelpManager
    {
        /// <summary>
        /// Zeigt die Hilfe zu einem Thema (Stichwort); ohne Thema ihre Startseite.
        /// </summary>
        internal static void ShowSubnavigation(string thema)
        {
            if (string.IsNullOrEmpty(thema))
                new HelpProvider().ShowHelp();
            else
                System.Windows.Forms.Help.ShowHelp(null, HelpProvider.HelpFileGlobal, System.Windows.Forms.HelpNavigator.KeywordIndex, thema);
        }
    }
}
