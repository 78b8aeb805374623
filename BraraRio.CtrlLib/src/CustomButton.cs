using System.ComponentModel;
using System.Drawing;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Frei belegbare Schaltfläche neben einem Eingabefeld (Textbox.CustomButtonVisible).
    /// </summary>
    [ToolboxItem(false)]
    public class CustomButton : System.Windows.Forms.Button, ISupportInitialize
    {
        private bool _initializing;

        public CustomButton()
        {
            Size = new Size(23, 21);
            FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Doppelte Pufferung beim Zeichnen.
        /// </summary>
        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        /// <summary>
        /// Beginn einer Initialisierung: das Layout ruht bis EndInit.
        /// </summary>
        public void BeginInit()
        {
            if (_initializing)
                return;
            _initializing = true;
            SuspendLayout();
        }

        /// <summary>
        /// Schließt die Initialisierung ab: Layout und Darstellung werden erneuert.
        /// </summary>
        public void EndInit()
        {
            if (_initializing)
            {
                _initializing = false;
                ResumeLayout(true);
            }
            Invalidate();
        }
    }
}
