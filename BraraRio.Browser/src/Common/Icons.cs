using System.Drawing;

namespace BraraRio.Browser.Common
{
    /// <summary>
    /// Die Symbole der Browser-Dialoge aus der Symbolbibliothek (BraraRio.Res.Icons), nach Name.
    /// </summary>
    internal class Icons
    {
        public const string VIEW_SEARCH = "Suchen";

        private static readonly Icons _instance = new Icons();

        public static Icons GetInstance()
        {
            return _instance;
        }

        /// <summary>Das Symbol mit dem Namen; null, wenn die Bibliothek keines hat.</summary>
        public Icon GetIcon(string name)
        {
            return (Icon)BraraRio.Res.Icons.ResourceManager.GetObject(name, BraraRio.Res.Icons.Culture);
        }
    }
}
