/*
 * Text box options coded 1 to 3, declared without [Flags], so each value is a separate code.
 */
namespace BraraRio.ExplorerBar
{
    public enum TextBoxFlags
    {
        None = 1,
        PasswordChar = 2,
        ShowButton = 3
    }
}
