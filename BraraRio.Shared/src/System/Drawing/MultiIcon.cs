namespace System.Drawing
{
    /// <summary>Symbol in mehreren Größen.</summary>
    public class MultiIcon
    {
        /// <summary>Anzeigegrößen eines Symbols; der Wert ist die Kantenlänge in Pixel.</summary>
        public enum displayType
        {
            ToolbarButton = 16,
            SmallIcon = 24,
            MediumIcon = 32,
            LargestIcon = 48
        }
    }
}
