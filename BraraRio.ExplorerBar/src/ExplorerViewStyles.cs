/*
 * Visual theme choices numbered 0 to 8; an enum field left at its default of 0 reads as Default.
 */
namespace BraraRio.ExplorerBar
{
    public enum ExplorerViewStyles
    {
        Default = 0,
        Office2000 = 1,
        Office2003 = 2,
        Office2007 = 3,
        VisualStudio2005 = 4,
        OfficeXP = 5,
        Vista = 6,
        Win7 = 7,
        Office2010 = 8
    }
}
