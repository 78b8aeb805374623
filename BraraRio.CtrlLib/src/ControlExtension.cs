using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BraraRio
{
    /// <summary>
    /// Hilfen zum Durchlaufen der Steuerelement-Hierarchie.
    /// </summary>
    public static class ControlExtension
    {
        /// <summary>
        /// Alle Nachfahren von root (Kinder, Kindeskinder ...), die predicate erfüllen, in Tiefensuche.
        /// root selbst gehört nicht dazu.
        /// </summary>
        public static IEnumerable<Control> DescendantsTraverse(Control root, Func<Control, bool> predicate)
        {
            foreach (Control child in root.Controls)
            {
                if (predicate(child))
                    yield return child;
                foreach (Control c in DescendantsTraverse(child, predicate))
                    yield return c;
            }
        }
    }
}
