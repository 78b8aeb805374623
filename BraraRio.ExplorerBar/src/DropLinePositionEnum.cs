/*
 * Bit flags for where a drop line may sit around a node; All is 1|2|4, every position at once.
 */
using System;

namespace BraraRio.ExplorerBar
{
    [Flags]
    public enum DropLinePositionEnum
    {
        None = 0,
        OnNode = 1,
        AboveNode = 2,
        BelowNode = 4,
        All = 7
    }
}
