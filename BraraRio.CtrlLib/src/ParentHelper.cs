using System;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Hilfen für übergeordnete Fenster und Container.
    /// </summary>
    internal static class ParentHelper
    {
        /// <summary>
        /// Macht ctrl zum aktiven Steuerelement seines Containers, auch wenn es keinen Fokus annehmen kann.
        /// </summary>
        internal static void SetCurrentControl(Control ctrl)
        {
            if (ctrl == null)
                return;
            ContainerControl container = ctrl.GetContainerControl() as ContainerControl;
            // Ein Container ist nicht sein eigenes aktives Steuerelement; dann gilt der nächste Container darüber.
            if (container == ctrl && ctrl.Parent != null)
                container = ctrl.Parent.GetContainerControl() as ContainerControl;
            if (container != null && container != ctrl)
                container.ActiveControl = ctrl;
        }

        /// <summary>
        /// Bringt das Fenster zum Handle nach vorn.
        /// </summary>
        internal static void BringToTop(IntPtr handle)
        {
            Control ctrl = Control.FromHandle(handle);
            if (ctrl != null)
                ctrl.BringToFront();
        }
    }
}
