/*
 * Module1 offers one internal static method, NoOp, whose empty body does nothing.
 */
using System.Runtime.CompilerServices;

internal class Module1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void NoOp()
    {
    }
}
