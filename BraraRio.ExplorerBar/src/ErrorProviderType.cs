/*
 * Kinds of error provider message, coded 1 to 4; None is 1, not 0.
 */
namespace BraraRio.ExplorerBar
{
    public enum ErrorProviderType
    {
        None = 1,
        Warning = 2,
        Error = 3,
        Information = 4
    }
}
