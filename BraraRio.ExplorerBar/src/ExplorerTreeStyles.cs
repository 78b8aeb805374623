/*
 * Layout styles for the explorer tree, coded 1 to 4; 0 matches none.
 */
namespace BraraRio.ExplorerBar
{
    public enum ExplorerTreeStyles
    {
        TreeView = 1,
        ExplorerBar = 2,
        Outlook = 3,
        Toolbox = 4
    }
}
