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
                    using (Bitmap bmp = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(bmp))
                        _curScaleFactor = g.DpiX / 96f;
                }
                return _curScaleFactor.Value;
            }
        }
    }
}
