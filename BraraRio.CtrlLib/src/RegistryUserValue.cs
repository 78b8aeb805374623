using Microsoft.Win32;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Ein Wert in der Registry des Benutzers (HKEY_CURRENT_USER). Der Pfad endet mit dem Namen des Werts,
    /// z.B. "Software\Firma\Bereich\Wert".
    /// </summary>
    internal class RegistryUserValue
    {
        private readonly string _keyPath;
        private readonly string _valueName;

        public RegistryUserValue(string path)
        {
            int pos = path.LastIndexOf('\\');
            _keyPath = pos < 0 ? string.Empty : path.Substring(0, pos);
            _valueName = pos < 0 ? path : path.Substring(pos + 1);
        }

        /// <summary>
        /// Liefert den gespeicherten Wert oder null, wenn Schlüssel oder Wert fehlen.
        /// </summary>
        public object GetValue()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(_keyPath))
                return key == null ? null : key.GetValue(_valueName);
        }

        /// <summary>
        /// Speichert den Wert; der Schlüssel wird bei Bedarf angelegt.
        /// </summary>
        public void SetValue(object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(_keyPath))
                key.SetValue(_valueName, value);
        }
    }
}
