using System.Drawing;

namespace BraraRio
{
    /// <summary>
    /// Skalierung der Bildschirmdarstellung (DPI). CurScaleFactor ist 1.0 bei 96 DPI, 1.25 bei 120 DPI usw.
    /// </summary>
    public static class Scaling
    {
        private static float? _curScaleFactor;

        /// <summary>
        /// Aktueller Skalierungsfaktor des Bildschirms, einmal aus der DPI-Einstellung ermittelt.
        /// </summary>
        public static float CurScaleFactor
        {
            get
            {
                if (_curScaleFactor == null)
                {
                    // DPI des Bildschirms (ein Bitmap hat immer seine eigene Auflösung, nicht die des Bildschirms).
                    using (Graphics g = Graphics.FromHwnd(System.IntPtr.Zero))
                        _curScaleFactor = g.DpiX / 96f;
                }
                return _curScaleFactor.Value;
            }
        }
    }
}
