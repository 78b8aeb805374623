using System.Data;

namespace BraraRio.Shared.Profile
{
    /// <summary>Wird vor einer Änderung des Profils aufgerufen; Cancel verwirft die Änderung.</summary>
    public delegate void ProfileChangingHandler(object sender, ProfileChangingEventArgs e);

    /// <summary>Wird nach einer Änderung des Profils aufgerufen.</summary>
    public delegate void ProfileChangedHandler(object sender, ProfileChangedEventArgs e);

    /// <summary>
    /// Ein Profil: Einstellungen in Sektionen mit benannten Einträgen.
    /// </summary>
    public interface IProfile
    {
        event ProfileChangingHandler Changing;
        event ProfileChangedHandler Changed;

        /// <summary>Name des Profils (bei Dateiprofilen der Dateiname).</summary>
        string Name { get; set; }

        /// <summary>Name, der für "(default)" steht.</summary>
        string DefaultName { get; }

        object GetValue(string section, string entry);
        string GetValue(string section, string entry, string defaultValue);
        int GetValue(string section, string entry, int defaultValue);
        double GetValue(string section, string entry, double defaultValue);
        bool GetValue(string section, string entry, bool defaultValue);
        void SetValue(string section, string entry, object value);
        bool HasEntry(string section, string entry);
        bool HasSection(string section);
        string[] GetEntryNames(string section);
        string[] GetSectionNames();
        void RemoveEntry(string section, string entry);
        void RemoveSection(string section);
        DataSet GetDataSet();
        void SetDataSet(DataSet ds);
    }
}
