using System.Drawing;
using System.Windows.Forms;
using BraraRio.Shared.Profile;

namespace BraraRio.ApplicationBasics.Settings
{
	/// <summary>Welcher Teil des Layouts eines Fensters gemeint ist.</summary>
	public enum LayoutType
	{
		Size,
		Toolbar
	}

	/// <summary>
	/// Das Layout der Dialoge je Benutzer im Profil des Programms (ProfileManager): Abschnitt "Layout",
	/// Eintrag Name des Fensters und Art des Layouts.
	/// </summary>
	public static class UserLayout
	{
		private const string SECTION = "Layout";

		private static ProfileManager Profil
		{
			get { return new ProfileManager(ProfileTypes.XMLFile, ""); }
		}

		/// <summary>Stellt die gespeicherte Größe des Fensters her (LayoutType.Size); ohne Eintrag bleibt sie.</summary>
		public static void LoadFormLayout(Form form, LayoutType type)
		{
			string[] werte = Profil.GetValue(SECTION, form.Name + "." + type, "").Split(';');
			int breite, hoehe;
			if (type == LayoutType.Size && werte.Length == 2 && int.TryParse(werte[0], out breite) && int.TryParse(werte[1], out hoehe))
				form.Size = new Size(breite, hoehe);
		}

		/// <summary>Speichert die Größe des Fensters (LayoutType.Size).</summary>
		public static void SaveFormLayout(Form form, LayoutType type)
		{
			if (type == LayoutType.Size && form.WindowState == FormWindowState.Normal)
				Profil.SetValue(SECTION, form.Name + "." + type, form.Width + ";" + form.Height);
		}
	}
}
