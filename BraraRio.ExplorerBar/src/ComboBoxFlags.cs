/*
 * Combo box options numbered from 1, so a default value of 0 matches no member.
 */
namespace BraraRio.ExplorerBar
{
    public enum ComboBoxFlags
    {
        None = 1,
        ShowButton = 2
    }
}
