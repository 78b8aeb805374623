namespace BraraRio.Shared.Profile
{
    /// <summary>
    /// Auflistung der aktuell unterstützten Profile-Arten.
    /// </summary>
    public enum ProfileTypes
    {
        /// <summary>
        /// Einstellung in einer ini-Datei (Der .Net-Datacontainer wird verwendet)
        /// </summary>
        INIFile = 0,
        /// <summary>
        /// Einstellung in einer XML-Datei, (Der .Net-Datacontainer wird verwendet)
        /// </summary>
        XMLFile = 1,
        /// <summary>
        /// Einstellungen in den Standard-.Net-Konfigurationsdateien (Der .Net-Datacontainer wird verwendet)
        /// </summary>
        ConfigFile = 2,
        /// <summary>
        /// Einstellungen in der WindowsRegistry
        /// </summary>
        Registry = 3
    }
}
