/*
 * Implements an Infragistics draw filter that hooks the phase before element text is drawn and
 * then lets normal drawing proceed.
 */
using System.Runtime.CompilerServices;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser.Common
{
    /// <summary>
    /// 下部セルの垂直配置調整
    /// </summary>
    class VAlignDrawFilter : IUIElementDrawFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VAlignDrawFilter()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Only this phase reaches DrawElement; all other phases draw without consulting the
            // filter.
            return DrawPhase.BeforeDrawText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // False tells Infragistics the filter drew nothing, so default text drawing still
            // runs.
            return false;
        }
    }
}
