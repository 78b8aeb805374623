using System;
using System.IO;
using System.Linq;
using BraraRio.Shared.Profile;

namespace BraraRio.Shared.Cryptographie
{
    /// <summary>
    /// Schlüsselwörter (Systemeinträge) in Sektionen, abgelegt im XML-Profil KeyWord.xml im
    /// Programmverzeichnis. Ein Schlüssel wählt den ersten Eintrag, dessen Name mit ihm beginnt
    /// ("" also den ersten Eintrag der Sektion).
    /// </summary>
    public static class KeyWord
    {
        private static ProfileManager Profil => new ProfileManager(ProfileTypes.XMLFile, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KeyWord.xml"));

        /// <summary>Liest den ersten passenden Eintrag; fehlt er, defaultValue bzw. ein Fehlertext in spitzen Klammern.</summary>
        public static string ReadFirstEntry(string section, string key, string defaultValue = null)
        {
            ProfileManager profil = Profil;
            string entry = FirstEntryName(profil, section, key);
            return entry != null ? profil.GetValue(section, entry, defaultValue) : defaultValue ?? "<" + section + "/" + key + " fehlt>";
        }

        /// <summary>Schreibt den ersten passenden Eintrag (sonst einen neuen namens key).</summary>
        /// <param name="dbObject">Datenbank des Aufrufers, für die der Eintrag gilt.</param>
        public static void SaveString(BraraRio.DataCrownCap.Main dbObject, string section, string key, string value)
        {
            ProfileManager profil = Profil;
            profil.SetValue(section, FirstEntryName(profil, section, key) ?? key, value);
        }

        private static string FirstEntryName(ProfileManager profil, string section, string key)
        {
            return profil.HasSection(section) ? profil.GetEntryNames(section).FirstOrDefault(n => n.StartsWith(key ?? "")) : null;
        }
    }
}
