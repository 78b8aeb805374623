using System.Diagnostics;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Ein Verzeichnis, das im Dateimanager des Systems geöffnet werden kann.
    /// </summary>
    public class DirectoryInfo
    {
        private readonly string _path;

        public DirectoryInfo(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Öffnet das Verzeichnis mit der Shell im angegebenen Fensterstil. Ein Verzeichnis, das
        /// nicht besteht, wirft DirectoryNotFoundException.
        /// </summary>
        public void Open(ProcessWindowStyle windowStyle)
        {
            if (!System.IO.Directory.Exists(_path))
                throw new System.IO.DirectoryNotFoundException(_path);
            Process.Start(new ProcessStartInfo(_path) { UseShellExecute = true, WindowStyle = windowStyle });
        }
    }
}
