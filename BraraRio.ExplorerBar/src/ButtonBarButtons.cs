/*
 * Names the button bar's buttons with codes 1 to 5; a value of 0 matches none.
 */
namespace BraraRio.ExplorerBar
{
    public enum ButtonBarButtons
    {
        Help = 1,
        TakeOn = 2,
        Cancel = 3,
        OK = 4,
        Custom = 5
    }
}
