namespace BraraRio.Shared.Profile
{
    /// <summary>
    /// Auflistung der Änderungsparameter des Profils.
    /// </summary>
    public enum ProfileChangeType
    {
        /// <summary>
        /// Der Name des Profils bzw. der Sektion wurde umbenannt.
        /// </summary>
        Name = 0,
        /// <summary>
        /// Der Schreibschutz des Profils bzw. der Sektion wurde verändert.
        /// </summary>
        ReadOnly = 1,
        /// <summary>
        /// Der Wert eines Eintrages wurde verändert.
        /// </summary>
        SetValue = 2,
        /// <summary>
        /// Es wurde ein Eintrag gelöscht.
        /// </summary>
        RemoveEntry = 3,
        /// <summary>
        /// Es wurde eine Sektion gelöscht.
        /// </summary>
        RemoveSection = 4,
        /// <summary>
        /// Irgendwelche andere Änderungen.
        /// </summary>
        Other = 5
    }
}
