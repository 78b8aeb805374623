/*
 * Mouse-up event arguments for a grid, passing button, clicks, position and wheel delta unchanged
 * to MouseEventArgs.
 */
using System.Windows.Forms;

namespace BraraRio.Browser {  
    public class GridMouseUpEventArgs : MouseEventArgs {
        public GridMouseUpEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta) {
        }

        /// <summary>
        /// Reads always yield true, and the setter stores nothing.
        /// </summary>
        public bool Handled {
            get { return true; }
            set { }
        }
    }
}
