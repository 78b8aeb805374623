/*
 * A fixed table of German program texts keyed by name, read by GetText. AskUser uses it to put a
 * keyed question into an OK/Cancel box captioned with the product name.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BraraRio.ApplicationBasics.Terminology
{
	/// <summary>
	/// Die Texte des Programms nach Schlüssel; ein unbekannter Schlüssel wird selbst geliefert.
	/// </summary>
	public static class Texts
	{
		private static readonly Dictionary<string, string> _texte = new Dictionary<string, string>
		{
			{ "Browser_Toolbar", "Browser" },
			{ "Common_InputError", "Eingabefehler" },
			{ "DataGridContextMenu_NewCalcCol", "Neue berechnete Spalte" },
			{ "UsCo_NoCalcValues", "Vorschau: die Werte der berechneten Spalten über den gefilterten Zeilen" },
			{ "UsCo_NoValidExpr", "Kein gültiger Ausdruck" },
			{ "UsCo_msg_0", "Diesen internen Namen trägt schon eine Spalte der Ansicht." },
			{ "UsCo_msg_1", "Dieser interne Name wird schon als Anzeigename verwendet." },
			{ "UsCo_msg_2", "Zur gewählten Spalte wechseln? Nicht übernommene Änderungen gehen verloren." },
		};

		public static string GetText(string key)
		{
			string text;
			// A null key gives null and a missing key gives the key itself; for example
			// "Common_InputError" yields "Eingabefehler" and "X" yields "X".
			return key != null && _texte.TryGetValue(key, out text) ? text : key;
		}

		/// <summary>Fragt den Benutzer mit dem Text des Schlüssels (OK/Abbrechen).</summary>
		public static DialogResult AskUser(IWin32Window owner, string key)
		{
			// The key is looked up first, so an unknown key is shown as its own text.
			return MessageBoxHH.Show(GetText(key), Application.ProductName, MsgBoxHH.MsgBoxButtons.OK | MsgBoxHH.MsgBoxButtons.Cancel, MsgBoxHH.MsgBoxIcon.Question);
		}
	}
}
