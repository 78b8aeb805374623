using System.Windows.Forms;

namespace BraraRio.Shared
{
    /// <summary>
    /// Explicit values serve as help topic numbers, so keep existing numbers unchanged when adding
    /// entries.
    /// </summary>
    public enum HelpContextId_Fehler
	{
		FehlerBeimDateiErstellen = 2000001,
		FehlerBeimDateiLöschen = 2000002,
	}

    /// <summary>
    /// Aufzählung der aktuell verfügbaren Anwendungsstile für das Framework
    /// </summary>
    public enum ViewStyles
    {
        /// <summary>
        /// Numbering starts at 1, so default(ViewStyles) is zero and matches no style.
        /// </summary>
        Office2000 = 1,
        OfficeXP = 2,
        Office2003 = 3,
        VisualStudio2005 = 4,
        Office2007 = 5,
        Standard = 6,
        Vista = 7,
        Windows7 = 8,
        Office2010 = 9,
        /// <summary>Seitenweise Anzeige (Dialoge ohne sofortiges Übernehmen).</summary>
        Paging = 10,
    }
}
