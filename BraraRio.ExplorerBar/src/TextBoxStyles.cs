/*
 * Input kinds for a text box, coded 1 to 11; a default value of 0 matches no member.
 */
namespace BraraRio.ExplorerBar
{
    public enum TextBoxStyles
    {
        TextBox = 1,
        ColorBox = 2,
        NumericBox = 3,
        Mail = 4,
        Url = 5,
        OpenFileDialog = 6,
        SaveFileDialog = 7,
        BrowseFolderDialog = 8,
        BrowseSQL = 9,
        DateBox = 10,
        TimeBox = 11
    }
}
